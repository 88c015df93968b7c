using System.Collections.Generic;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape
{
    using GarveNor.CodeContracts;

    /// <summary>
    /// Definition of a composite profile given by its name and its polygon definitions.
    /// </summary>
    public sealed class NordevanCompositeProfileDefinition
    {
        /// <summary>
        /// PolygonDefinitions stays null until it is set.
        /// </summary>
        public NordevanCompositeProfileDefinition()
        {
        }

        /// <summary>
        /// Name of the profile.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Polygon definitions.
        /// </summary>
        public IReadOnlyList<NordevanPolygonDefinition> PolygonDefinitions { get; set; }
    }
}
