using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Libraries;

namespace ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape
{
    /// <summary>
    /// A cross-section outline made of polygons, each of its own material.
    /// </summary>
    public class CompositeProfileDefinition
    {
        public string Name { get; set; }

        public IReadOnlyList<PolygonDefinition> PolygonDefinitions { get; set; }
    }

    /// <summary>
    /// A polygon of a composite outline; where polygons overlap, the higher Overlap wins.
    /// </summary>
    public class PolygonDefinition
    {
        public StructuralMaterial Material { get; set; }

        public int Overlap { get; set; }

        public IReadOnlyList<Point2D> Points { get; set; }
    }
}
