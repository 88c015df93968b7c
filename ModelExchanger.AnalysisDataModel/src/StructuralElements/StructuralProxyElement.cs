using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>
    /// A solid of the model that takes no part in the analysis.
    /// </summary>
    public class StructuralProxyElement : StructuralAnalysisObjectBase, IHasColor
    {
        public StructuralMaterial Material { get; set; }

        public string Layer { get; set; }

        public uint? Color { get; set; }

        public BoundaryRepresentationGeometry Geometry { get; set; }
    }
}
