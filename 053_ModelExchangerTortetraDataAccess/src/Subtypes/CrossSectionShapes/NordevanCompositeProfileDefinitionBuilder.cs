/*
 * Builds composite profile definitions from a list of polygon definitions. The default list comes
 * from QuickCreate(3) on NordevanPolygonDefinitionBuilder when the builder is constructed.
 * WithPolygonDefinitions replaces that list with the argument as given. The model receives only
 * the builder's Name and the list.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes.CrossSectionShapes
{
    using System.Collections.Generic;
    using GarveNor.DataBuilders;

    using Models.Libraries;
    using Models.Subtypes.CrossSectionShape;

    using AnalysisDataModel.Subtypes.CrossSectionShape;

    using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;

    public class NordevanCompositeProfileDefinitionBuilder : BuilderBase<NordevanCompositeProfileDefinition,
        NordevanCompositeProfileDefinitionBuilder>
    {
        /// <summary>
        /// The same list reference goes into every model built, so models from one builder share
        /// it.
        /// </summary>
        private IReadOnlyList<NordevanPolygonDefinition> polygonDefinitions =
            BuilderBase<NordevanPolygonDefinition, NordevanPolygonDefinitionBuilder>.QuickCreate(3);

        protected override string NamePrefix
        {
            get => "GEN";
        }

        protected override NordevanCompositeProfileDefinition CreateModel()
        {
            return new NordevanCompositeProfileDefinition
            {
                Name = Name,
                PolygonDefinitions = polygonDefinitions
            };
        }

        public NordevanCompositeProfileDefinitionBuilder WithPolygonDefinitions(IReadOnlyList<NordevanPolygonDefinition> value)
        {
            this.polygonDefinitions = value;
            return this;
        }
    }
}
