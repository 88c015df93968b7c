/*
 * Describes 1D members. An abstract base holds what beams and ribs share: the curves through their
 * StructuralPointConnection nodes, the cross-section, layer, colour, internal nodes, results and a
 * length filled in later. StructuralCurveMember adds the local axis setting, system line and
 * eccentricities, and can refer to a StructuralCurveMemberVarying for a varying section.
 * StructuralCurveMemberRib adds its surface member and effective widths. The collections start
 * empty rather than null, so code reading a newly built member can enumerate them at once.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>
    /// Shared part of the 1D members: the curves between their nodes and their cross-section.
    /// </summary>
    public abstract class StructuralCurveMemberBase : StructuralAnalysisObjectBase, IHasColor, IHasInternalNodes
    {
        /// <summary>
        /// Each Curve requires at least two nodes through its own Nodes setter, so every entry here
        /// has a NodeStart and a NodeEnd.
        /// </summary>
        public IReadOnlyList<Curve<StructuralPointConnection>> Curves { get; set; }

        public StructuralCrossSection CrossSection { get; set; }

        public Member1DType Type { get; set; }

        public CurveBehaviour Behaviour { get; set; }

        public string Layer { get; set; }

        public uint? Color { get; set; }

        /// <summary>
        /// The length of the member, once calculated (ILengthCalculationService).
        /// </summary>
        public Length? Length { get; set; }

        /// <summary>
        /// Starts as an empty array, so a member with no internal nodes needs no null check.
        /// </summary>
        public IReadOnlyList<StructuralPointConnection> InternalNodes { get; set; } = new StructuralPointConnection[0];

        /// <summary>
        /// The property type offers no Add, so results are supplied by assigning a whole
        /// collection.
        /// </summary>
        public IReadOnlyCollection<Result1DBase> Results { get; set; } = new List<Result1DBase>();
    }

    /// <summary>
    /// A beam or column.
    /// </summary>
    public class StructuralCurveMember : StructuralCurveMemberBase
    {
        public LCSAdjustment<CurveLCSType> LCSAdjustment { get; set; }

        public CurveAlignment SystemLine { get; set; }

        /// <summary>
        /// The eight eccentricities are non-nullable Lengths, given separately for analysis and for
        /// structure, for Y and Z, at begin and end.
        /// </summary>
        public Length AnalysisEccentricityYBegin { get; set; }

        public Length AnalysisEccentricityYEnd { get; set; }

        public Length AnalysisEccentricityZBegin { get; set; }

        public Length AnalysisEccentricityZEnd { get; set; }

        public Length StructuralEccentricityYBegin { get; set; }

        public Length StructuralEccentricityYEnd { get; set; }

        public Length StructuralEccentricityZBegin { get; set; }

        public Length StructuralEccentricityZEnd { get; set; }

        /// <summary>
        /// Refers to a separate model object with its own Id that holds the segments of the varying
        /// section.
        /// </summary>
        public StructuralCurveMemberVarying ArbitraryDefinition { get; set; }
    }

    /// <summary>
    /// A rib of a surface member.
    /// </summary>
    public class StructuralCurveMemberRib : StructuralCurveMemberBase, IHasRibWidth
    {
        public StructuralSurfaceMember Member2D { get; set; }

        public TypeOfConnection TypeOfConnection { get; set; }

        public RibShape Position { get; set; }

        /// <summary>
        /// A rib built without these values gets OneAndHalf and Middle.
        /// </summary>
        public RibWidth EffectiveWidth { get; set; } = RibWidth.OneAndHalf;

        public RibAlignment Alignment { get; set; } = RibAlignment.Middle;

        public Length EccentricityEz { get; set; }

        /// <summary>
        /// Each of the four widths comes both as a plain double and as a Length. Nothing here ties
        /// one form to the other, so whoever fills a rib decides which of the two to set.
        /// </summary>
        public double? WidthLeftForForces { get; set; }

        public double? WidthLeftForCheck { get; set; }

        public double? WidthRightForForces { get; set; }

        public double? WidthRightForCheck { get; set; }

        public Length? WidthLeftForForcesLength { get; set; }

        public Length? WidthLeftForCheckLength { get; set; }

        public Length? WidthRightForForcesLength { get; set; }

        public Length? WidthRightForCheckLength { get; set; }
    }

    /// <summary>
    /// The cross-sections along a member whose section varies.
    /// </summary>
    public class StructuralCurveMemberVarying : StructuralAnalysisObjectBase
    {
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public IReadOnlyList<ArbitraryDefinitionSegment> Segments { get; set; } = new List<ArbitraryDefinitionSegment>();
    }
}
