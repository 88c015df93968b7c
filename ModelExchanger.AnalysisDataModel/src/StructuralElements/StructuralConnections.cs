/*
 * Plain data classes for the supports, hinges and rigid links that tie members of the analysis
 * model together, each a StructuralAnalysisObjectBase. Each carries six constraints, three
 * translations and three rotations. The stiffness type of a constraint follows where the
 * connection acts. At a point it is ForcePerLength and RotationalStiffness. Along a length it is
 * Pressure and RotationalStiffnessPerLength, that is, the point stiffness spread per metre.
 * RelConnectsRigidCross also adds a capacity to each constraint. The classes hold references to
 * other model objects rather than their Ids.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.StructuralElements
{
    /// <summary>
    /// A support along a part of a beam or rib.
    /// </summary>
    public class StructuralCurveConnection : StructuralAnalysisObjectBase, IHasCoordinateDefinition, IHasTranslationConstraints<Pressure?>, IHasRotationalConstraints<RotationalStiffnessPerLength?>
    {
        /// <summary>
        /// The supported object is either a beam in Member or a rib in MemberRib. Both types derive
        /// from StructuralCurveMemberBase.
        /// </summary>
        public StructuralCurveMember Member { get; set; }

        public StructuralCurveMemberRib MemberRib { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// The part of the member that is supported is described by CoordinateDefinition and Origin
        /// together with the two start/end pairs below. One pair is a Length and the other a plain
        /// double, matching the 0-to-1 positions that Curve.GetPointOnPosition takes.
        /// </summary>
        public CoordinateDefinition CoordinateDefinition { get; set; }

        public Origin Origin { get; set; }

        public Length? StartPointAbsolute { get; set; }

        public Length? EndPointAbsolute { get; set; }

        public double? StartPointRelative { get; set; }

        public double? EndPointRelative { get; set; }

        /// <summary>
        /// A line support spreads its stiffness along the length. For example, 1000 kN/m of
        /// translational stiffness for each metre of support is 1000 kN/m², which is why the type
        /// is Pressure.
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
    /// A hinge at the start or end of a beam.
    /// </summary>
    public class RelConnectsStructuralMember : StructuralAnalysisObjectBase, IHasTranslationConstraints<ForcePerLength?>, IHasRotationalConstraints<RotationalStiffness?>
    {
        public StructuralCurveMember Member { get; set; }

        /// <summary>
        /// Position says at which end of Member the hinge sits.
        /// </summary>
        public Position Position { get; set; }

        /// <summary>
        /// A point hinge uses point units: force per metre of displacement, and moment per radian
        /// of rotation.
        /// </summary>
        public Constraint<ForcePerLength?> TranslationX { get; set; }

        public Constraint<ForcePerLength?> TranslationY { get; set; }

        public Constraint<ForcePerLength?> TranslationZ { get; set; }

        public Constraint<RotationalStiffness?> RotationX { get; set; }

        public Constraint<RotationalStiffness?> RotationY { get; set; }

        public Constraint<RotationalStiffness?> RotationZ { get; set; }
    }

    /// <summary>
    /// A hinge along a part of an edge of a surface member.
    /// </summary>
    public class RelConnectsSurfaceEdge : StructuralAnalysisObjectBase, IHasCoordinateDefinition, IHasEdgeIndex, IHasTranslationConstraints<Pressure?>, IHasRotationalConstraints<RotationalStiffnessPerLength?>
    {
        public StructuralSurfaceMember Member2D { get; set; }

        /// <summary>
        /// Edge is a nullable index of an edge of Member2D, from IHasEdgeIndex.
        /// </summary>
        public int? Edge { get; set; }

        public CoordinateDefinition CoordinateDefinition { get; set; }

        public Origin Origin { get; set; }

        public Length? StartPointAbsolute { get; set; }

        public Length? EndPointAbsolute { get; set; }

        public double? StartPointRelative { get; set; }

        public double? EndPointRelative { get; set; }

        public Constraint<Pressure?> TranslationX { get; set; }

        public Constraint<Pressure?> TranslationY { get; set; }

        public Constraint<Pressure?> TranslationZ { get; set; }

        public Constraint<RotationalStiffnessPerLength?> RotationX { get; set; }

        public Constraint<RotationalStiffnessPerLength?> RotationY { get; set; }

        public Constraint<RotationalStiffnessPerLength?> RotationZ { get; set; }
    }

    /// <summary>
    /// A link between two crossing beams.
    /// </summary>
    public class RelConnectsRigidCross : StructuralAnalysisObjectBase
    {
        public StructuralCurveMember Member1DMaster { get; set; }

        public StructuralCurveMember Member1DSlave { get; set; }

        public BoundaryNodeCondition Type { get; set; }

        /// <summary>
        /// Constraint&lt;ForcePerLength?, Force?&gt; derives from
        /// Constraint&lt;ForcePerLength?&gt;, so its Type and Stiffness read the same way as
        /// elsewhere, with Capacity on top. This class implements neither constraint interface, so
        /// code written against IHasTranslationConstraints or IHasRotationalConstraints does not
        /// reach these properties.
        /// </summary>
        public Constraint<ForcePerLength?, Force?> TranslationX { get; set; }

        public Constraint<ForcePerLength?, Force?> TranslationY { get; set; }

        public Constraint<ForcePerLength?, Force?> TranslationZ { get; set; }

        public Constraint<RotationalStiffness?, Torque?> RotationX { get; set; }

        public Constraint<RotationalStiffness?, Torque?> RotationY { get; set; }

        public Constraint<RotationalStiffness?, Torque?> RotationZ { get; set; }
    }

    /// <summary>
    /// A rigid link between two nodes.
    /// </summary>
    public class RelConnectsRigidLink : StructuralAnalysisObjectBase, IHasTranslationConstraints<ForcePerLength?>, IHasRotationalConstraints<RotationalStiffness?>
    {
        /// <summary>
        /// A list of nodes, not two named properties, so the number of nodes is not fixed by this
        /// class.
        /// </summary>
        public IReadOnlyList<StructuralPointConnection> Nodes { get; set; }

        public HingesPosition Type { get; set; }

        public Constraint<ForcePerLength?> TranslationX { get; set; }

        public Constraint<ForcePerLength?> TranslationY { get; set; }

        public Constraint<ForcePerLength?> TranslationZ { get; set; }

        public Constraint<RotationalStiffness?> RotationX { get; set; }

        public Constraint<RotationalStiffness?> RotationY { get; set; }

        public Constraint<RotationalStiffness?> RotationZ { get; set; }
    }

    /// <summary>
    /// A rigid member that joins a node to members or edges of surfaces.
    /// </summary>
    public class RelConnectsRigidMember : StructuralAnalysisObjectBase, IHasTranslationConstraints<ForcePerLength?>, IHasRotationalConstraints<RotationalStiffness?>
    {
        public HingesPosition Type { get; set; }

        public Constraint<ForcePerLength?> TranslationX { get; set; }

        public Constraint<ForcePerLength?> TranslationY { get; set; }

        public Constraint<ForcePerLength?> TranslationZ { get; set; }

        public Constraint<RotationalStiffness?> RotationX { get; set; }

        public Constraint<RotationalStiffness?> RotationY { get; set; }

        public Constraint<RotationalStiffness?> RotationZ { get; set; }

        /// <summary>
        /// The First and Second properties come in pairs: two curve members, two surface members,
        /// two internal edges and two nullable edge indexes. Each pair is matched by name, and Node
        /// is the single point they are joined to.
        /// </summary>
        public StructuralPointConnection Node { get; set; }

        public StructuralCurveMember Member1DFirst { get; set; }

        public StructuralCurveMember Member1DSecond { get; set; }

        public StructuralSurfaceMember Member2DFirst { get; set; }

        public StructuralSurfaceMember Member2DSecond { get; set; }

        public StructuralCurveEdge InternalEdgeFirst { get; set; }

        public StructuralCurveEdge InternalEdgeSecond { get; set; }

        public int? EdgeFirst { get; set; }

        public int? EdgeSecond { get; set; }
    }
}
