using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape
{
    /// <summary>
    /// Polygon definition given by its material, overlap and points.
    /// </summary>
    public sealed class NordevanPolygonDefinition
    {
        /// <summary>
        /// Overlap defaults to 0; Points stays null until it is set.
        /// </summary>
        public NordevanPolygonDefinition()
        {
        }

        /// <summary>
        /// Material of the polygon.
        /// </summary>
        public NordevanStructuralMaterial Material { get; set; }

        /// <summary>
        /// Overlap of the polygon.
        /// </summary>
        public int Overlap { get; set; } = 0;

        /// <summary>
        /// Points of the polygon.
        /// </summary>
        public IReadOnlyList<Point2D> Points { get; set; }
    }
}
