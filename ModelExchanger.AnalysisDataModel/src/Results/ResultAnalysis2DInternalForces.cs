using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Results
{
    /// <summary>
    /// Internal forces of a surface member at one section of one of its edges.
    /// </summary>
    public class ResultAnalysis2DInternalForces : StructuralAnalysisObjectBase, IResultAnalysisObject
    {
        public ResultAnalysis2DInternalForces()
        {
        }

        public ResultAnalysis2DInternalForces(StructuralSurfaceMember member2D, int edge, StructuralLoadCase loadCase, int index, Length section)
            : this(member2D, edge, index, section)
        {
            LoadCase = loadCase;
        }

        public ResultAnalysis2DInternalForces(StructuralSurfaceMember member2D, int edge, StructuralLoadCombination loadCombination, int index, Length section)
            : this(member2D, edge, index, section)
        {
            LoadCombination = loadCombination;
        }

        private ResultAnalysis2DInternalForces(StructuralSurfaceMember member2D, int edge, int index, Length section)
        {
            Member2D = member2D;
            Edge = edge;
            Index = index;
            Section = section;
            Name = $"{member2D?.Name}-{edge}-{index}";
        }

        public StructuralSurfaceMember Member2D { get; set; }

        /// <summary>
        /// Index of the edge of the member.
        /// </summary>
        public int Edge { get; set; }

        public StructuralLoadCase LoadCase { get; set; }

        public StructuralLoadCombination LoadCombination { get; set; }

        public string CombinationKey { get; set; }

        /// <summary>
        /// Number of the section along the edge.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Distance of the section from the start of the edge.
        /// </summary>
        public Length Section { get; set; }

        public ForcePerLength Nx { get; set; }

        public ForcePerLength Ny { get; set; }

        public ForcePerLength Nxy { get; set; }

        public ForcePerLength Vx { get; set; }

        public ForcePerLength Vy { get; set; }

        public TorquePerLength Mx { get; set; }

        public TorquePerLength My { get; set; }

        public TorquePerLength Mxy { get; set; }
    }
}
