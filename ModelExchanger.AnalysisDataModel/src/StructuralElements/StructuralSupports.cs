/*
 * Data classes that hold the model to the ground and mark levels. A point support uses point
 * stiffness units. An edge support acts along a length, so it takes Pressure and
 * RotationalStiffnessPerLength. A surface support refers to a Subsoil instead of carrying
 * constraints. A storey only records a height level.
 */
using System;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>
    /// A support in a node.
    /// </summary>
    public class StructuralPointSupport : StructuralAnalysisObjectBase, IHasTranslationConstraints<ForcePerLength?>, IHasRotationalConstraints<RotationalStiffness?>
    {
        public StructuralPointConnection Node { get; set; }

        public Constraint<ForcePerLength?> TranslationX { get; set; }

        public Constraint<ForcePerLength?> TranslationY { get; set; }

        public Constraint<ForcePerLength?> TranslationZ { get; set; }

        public Constraint<RotationalStiffness?> RotationX { get; set; }

        public Constraint<RotationalStiffness?> RotationY { get; set; }

        public Constraint<RotationalStiffness?> RotationZ { get; set; }
    }

    /// <summary>
    /// A support along an edge of a surface member, of its opening or of its region.
    /// </summary>
    public class StructuralEdgeConnection : StructuralAnalysisObjectBase, IHasCoordinateDefinition, IHasEdgeIndex, IHasTranslationConstraints<Pressure?>, IHasRotationalConstraints<RotationalStiffnessPerLength?>
    {
        /// <summary>
        /// The supported edge can belong to a surface member, its opening, its region, or an
        /// internal edge. Edge gives the index of the edge.
        /// </summary>
        public StructuralSurfaceMember Member2D { get; set; }

        public StructuralSurfaceMemberOpening Member2DOpening { get; set; }

        public StructuralSurfaceMemberRegion Member2DRegion { get; set; }

        public StructuralCurveEdge InternalEdge { get; set; }

        public int? Edge { get; set; }

        /// <summary>
        /// BoundaryCondition is a StructuralEdgeConnectionType, kept apart from the six constraints
        /// below.
        /// </summary>
        public StructuralEdgeConnectionType BoundaryCondition { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public CoordinateDefinition CoordinateDefinition { get; set; }

        public Origin Origin { get; set; }

        public Length? StartPointAbsolute { get; set; }

        public Length? EndPointAbsolute { get; set; }

        public double? StartPointRelative { get; set; }

        public double? EndPointRelative { get; set; }

        /// <summary>
        /// These are line units: a stiffness per metre of edge, as in StructuralCurveConnection.
        /// </summary>
        public Constraint<Pressure?> TranslationX { get; set; }

        public Constraint<Pressure?> TranslationY { get; set; }

        public Constraint<Pressure?> TranslationZ { get; set; }

        public Constraint<RotationalStiffnessPerLength?> RotationX { get; set; }

        public Constraint<RotationalStiffnessPerLength?> RotationY { get; set; }

        public Constraint<RotationalStiffnessPerLength?> RotationZ { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// A support under a surface member (or its region) on a subsoil.
    /// </summary>
    public class StructuralSurfaceConnection : StructuralAnalysisObjectBase
    {
        public StructuralSurfaceMember Member2D { get; set; }

        public StructuralSurfaceMemberRegion Member2DRegion { get; set; }

        /// <summary>
        /// A Subsoil's UniqueName returns its Name, so two subsoils with the same Name share that
        /// key.
        /// </summary>
        public Subsoil Subsoil { get; set; }

        public Guid? ParentId { get; set; }
    }

    /// <summary>
    /// A storey at a height level.
    /// </summary>
    public class StructuralStorey : StructuralAnalysisObjectBase
    {
        public Length HeightLevel { get; set; }
    }
}
