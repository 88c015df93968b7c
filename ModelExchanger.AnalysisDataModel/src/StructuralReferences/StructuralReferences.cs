/*
 * Two interfaces without members mark what a load can stand on. A point reference stands on a node
 * or a beam. A curve reference stands on a beam, a rib, an outer or internal edge of a surface
 * member, or an edge of an opening or region. Each reference class has a parameterless constructor
 * that leaves its target unset and another that sets the target. The point reference on a beam is
 * the one class that computes anything: its position and its DeltaX.
 */
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// What a point load stands on.
    /// </summary>
    public interface IPointStructuralReference
    {
    }

    /// <summary>
    /// What a line load stands on.
    /// </summary>
    public interface ICurveStructuralReference
    {
    }
}

namespace ModelExchanger.AnalysisDataModel.StructuralReferences.Points
{
    using ModelExchanger.AnalysisDataModel.Enums;
    using ModelExchanger.AnalysisDataModel.Interfaces;
    using UnitsNet;

    /// <summary>
    /// A point load in a node.
    /// </summary>
    public class PointStructuralReferenceOnPoint : IPointStructuralReference
    {
        /// <summary>
        /// Leaves ReferenceNode null until the property is set.
        /// </summary>
        public PointStructuralReferenceOnPoint()
        {
        }

        public PointStructuralReferenceOnPoint(StructuralPointConnection referenceNode)
        {
            ReferenceNode = referenceNode;
        }

        public StructuralPointConnection ReferenceNode { get; set; }
    }

    /// <summary>
    /// A point load on a beam.
    /// </summary>
    public class PointStructuralReferenceOnBeam : IPointStructuralReference, IHasPointStructuralActionOnBeam
    {
        public PointStructuralReferenceOnBeam()
        {
        }

        public PointStructuralReferenceOnBeam(StructuralCurveMember referenceMember)
        {
            ReferenceMember = referenceMember;
        }

        public StructuralCurveMember ReferenceMember { get; set; }

        public Origin Origin { get; set; }

        public ExtentOfForceOnBeam Extent { get; set; }

        public CoordinateDefinition CoordinateDefinition { get; set; }

        public int Repeat { get; set; }

        /// <summary>
        /// GetPosition reads this only when CoordinateDefinition is Absolute and reads
        /// RelativePositionX in every other case, so only the value matching the definition counts.
        /// </summary>
        public Length? AbsolutePositionX { get; set; }

        public double? RelativePositionX { get; set; }

        public Length? AbsoluteDeltaX { get; set; }

        public double? RelativeDeltaX { get; set; }

        /// <summary>
        /// Returns meters for an Absolute definition and the relative value otherwise, so callers
        /// must check CoordinateDefinition to know the unit; a missing value gives 0. For example,
        /// Absolute with AbsolutePositionX of 2.5 m gives 2.5, while Relative with
        /// RelativePositionX null gives 0 even if AbsolutePositionX is set.
        /// </summary>
        public double GetPosition() => CoordinateDefinition == CoordinateDefinition.Absolute ? AbsolutePositionX?.Meters ?? 0 : RelativePositionX ?? 0;

        /// <summary>
        /// Chooses between AbsoluteDeltaX in meters and RelativeDeltaX by the same rule as
        /// GetPosition, with 0 for a missing value.
        /// </summary>
        public double GetDeltaX() => CoordinateDefinition == CoordinateDefinition.Absolute ? AbsoluteDeltaX?.Meters ?? 0 : RelativeDeltaX ?? 0;
    }
}

namespace ModelExchanger.AnalysisDataModel.StructuralReferences.Curves
{
    using ModelExchanger.AnalysisDataModel.Interfaces;

    /// <summary>
    /// A line load on a beam.
    /// </summary>
    public class CurveStructuralReferenceOnBeam : ICurveStructuralReference
    {
        public CurveStructuralReferenceOnBeam()
        {
        }

        public CurveStructuralReferenceOnBeam(StructuralCurveMember referenceMember)
        {
            ReferenceMember = referenceMember;
        }

        public StructuralCurveMember ReferenceMember { get; set; }
    }

    /// <summary>
    /// A line load on a rib.
    /// </summary>
    public class CurveStructuralReferenceOnRib : ICurveStructuralReference
    {
        public CurveStructuralReferenceOnRib()
        {
        }

        public CurveStructuralReferenceOnRib(StructuralCurveMemberRib referenceMember)
        {
            ReferenceMember = referenceMember;
        }

        public StructuralCurveMemberRib ReferenceMember { get; set; }
    }

    /// <summary>
    /// A line load on an edge of a surface member: an outer edge by its index, or an internal edge.
    /// </summary>
    public class CurveStructuralReferenceOnEdge : ICurveStructuralReference, IHasEdgeIndex
    {
        public CurveStructuralReferenceOnEdge()
        {
        }

        /// <summary>
        /// References an outer edge by index; InternalEdge stays null.
        /// </summary>
        public CurveStructuralReferenceOnEdge(StructuralSurfaceMember member2D, int edge)
        {
            Member2D = member2D;
            Edge = edge;
        }

        /// <summary>
        /// References an internal edge; Edge stays null, which tells this case apart from the index
        /// case.
        /// </summary>
        public CurveStructuralReferenceOnEdge(StructuralSurfaceMember member2D, StructuralCurveEdge internalEdge)
        {
            Member2D = member2D;
            InternalEdge = internalEdge;
        }

        public StructuralSurfaceMember Member2D { get; set; }

        public int? Edge { get; set; }

        public StructuralCurveEdge InternalEdge { get; set; }
    }

    /// <summary>
    /// A line load on an edge of an opening.
    /// </summary>
    public class CurveStructuralReferenceOnOpeningEdge : ICurveStructuralReference
    {
        public CurveStructuralReferenceOnOpeningEdge()
        {
        }

        public CurveStructuralReferenceOnOpeningEdge(StructuralSurfaceMemberOpening opening, int edge)
        {
            Opening = opening;
            Edge = edge;
        }

        public StructuralSurfaceMemberOpening Opening { get; set; }

        /// <summary>
        /// Not nullable, so the parameterless constructor leaves it at 0, which cannot be told
        /// apart from an explicit 0.
        /// </summary>
        public int Edge { get; set; }
    }

    /// <summary>
    /// A line load on an edge of a region.
    /// </summary>
    public class CurveStructuralReferenceOnSubregionEdge : ICurveStructuralReference
    {
        public CurveStructuralReferenceOnSubregionEdge()
        {
        }

        public CurveStructuralReferenceOnSubregionEdge(StructuralSurfaceMemberRegion subregion, int edge)
        {
            Subregion = subregion;
            Edge = edge;
        }

        public StructuralSurfaceMemberRegion Subregion { get; set; }

        /// <summary>
        /// Like the opening's Edge, this is 0 until it is set.
        /// </summary>
        public int Edge { get; set; }
    }
}
