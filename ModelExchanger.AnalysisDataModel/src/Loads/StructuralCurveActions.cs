/*
 * Defines the line loads of the analysis model. StructuralCurveActionAbstract holds what force and
 * moment loads on a member share: the load case, a value at the start (Value1), an optional one at
 * the end (Value2), and the part of the curve they cover through IHasCoordinateDefinition.
 * StructuralCurveAction and StructuralCurveMoment fix the direction and value types and add the
 * member they stand on. StructuralCurveActionFree follows its own list of curves instead of a
 * member, and StructuralCurveActionThermal carries temperatures rather than forces.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Loads
{
    /// <summary>
    /// A line load from Value1 at its start to Value2 at its end, on a part of a curve.
    /// </summary>
    public abstract class StructuralCurveActionAbstract<TDirection, TValue> : StructuralAnalysisObjectBase, ILoadAnalysisObject, IHasCoordinateDefinition
        where TValue : struct
    {
        public StructuralLoadCase LoadCase { get; set; }

        public CurveForceAction ForceAction { get; set; }

        public TDirection Direction { get; set; }

        public CurveDistribution Distribution { get; set; }

        /// <summary>
        /// The struct constraint on TValue is what lets Value2 be a nullable TValue; Value1 is a
        /// plain value and so always present.
        /// </summary>
        public TValue Value1 { get; set; }

        public TValue? Value2 { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public Location Location { get; set; }

        /// <summary>
        /// Tells which pair of the range properties below holds the covered part: the Absolute
        /// lengths or the Relative ratios of the curve length.
        /// </summary>
        public CoordinateDefinition CoordinateDefinition { get; set; }

        public Origin Origin { get; set; }

        public Length? StartPointAbsolute { get; set; }

        public Length? EndPointAbsolute { get; set; }

        public double? StartPointRelative { get; set; }

        public double? EndPointRelative { get; set; }
    }

    /// <summary>
    /// A line force on a beam, rib or edge (StructuralReference).
    /// </summary>
    public class StructuralCurveAction<TCurveStructuralReference> : StructuralCurveActionAbstract<ActionDirection, ForcePerLength>, IHasTwoLoadDirectionVectors<ForcePerLength>
        where TCurveStructuralReference : class, ICurveStructuralReference
    {
        /// <summary>
        /// Any class implementing ICurveStructuralReference fits, so one load type serves each kind
        /// of curve reference; it is null until set.
        /// </summary>
        public TCurveStructuralReference StructuralReference { get; set; }

        /// <summary>
        /// Read when Direction is ActionDirection.XYZ: X, Y and Z give the vector at the start, and
        /// the properties ending in 2 give the vector at the end.
        /// </summary>
        public ForcePerLength? DirectionVectorX { get; set; }

        public ForcePerLength? DirectionVectorY { get; set; }

        public ForcePerLength? DirectionVectorZ { get; set; }

        public ForcePerLength? DirectionVectorX2 { get; set; }

        public ForcePerLength? DirectionVectorY2 { get; set; }

        public ForcePerLength? DirectionVectorZ2 { get; set; }
    }

    /// <summary>
    /// A line moment on a beam, rib or edge (StructuralReference).
    /// </summary>
    public class StructuralCurveMoment<TCurveStructuralReference> : StructuralCurveActionAbstract<MomentDirection, TorquePerLength>
        where TCurveStructuralReference : class, ICurveStructuralReference
    {
        /// <summary>
        /// Same reference rule as the force load: any class implementing ICurveStructuralReference,
        /// null until set.
        /// </summary>
        public TCurveStructuralReference StructuralReference { get; set; }
    }

    /// <summary>
    /// A line force along its own curves, on no member.
    /// </summary>
    public class StructuralCurveActionFree : StructuralAnalysisObjectBase, ILoadAnalysisObject, IHasTwoLoadDirectionVectors<ForcePerLength>
    {
        public StructuralLoadCase LoadCase { get; set; }

        /// <summary>
        /// The curves the load runs along, in place of a member reference; it has no initial value,
        /// so it is null until set.
        /// </summary>
        public IReadOnlyList<Curve<Coordinate>> Curves { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public Location Location { get; set; }

        public CurveDistribution Distribution { get; set; }

        public ActionDirection Direction { get; set; }

        /// <summary>
        /// Value at the start of the curves; Value2, when set, is the value at their end.
        /// </summary>
        public ForcePerLength Value1 { get; set; }

        public ForcePerLength? Value2 { get; set; }

        /// <summary>
        /// With ActionDirection.XYZ these give the start vector and the properties ending in 2 the
        /// end vector, as in StructuralCurveAction.
        /// </summary>
        public ForcePerLength? DirectionVectorX { get; set; }

        public ForcePerLength? DirectionVectorY { get; set; }

        public ForcePerLength? DirectionVectorZ { get; set; }

        public ForcePerLength? DirectionVectorX2 { get; set; }

        public ForcePerLength? DirectionVectorY2 { get; set; }

        public ForcePerLength? DirectionVectorZ2 { get; set; }
    }

    /// <summary>
    /// A temperature load on a beam or a rib.
    /// </summary>
    public class StructuralCurveActionThermal : StructuralAnalysisObjectBase, ILoadAnalysisObject, IHasCoordinateDefinition
    {
        public StructuralLoadCase LoadCase { get; set; }

        /// <summary>
        /// A beam is referenced through Member and a rib through MemberRib, each in its own
        /// property.
        /// </summary>
        public StructuralCurveMember Member { get; set; }

        public StructuralCurveMemberRib MemberRib { get; set; }

        public TemperatureVariation Variation { get; set; }

        /// <summary>
        /// The temperatures are nullable, so a load sets only those it needs; Variation says
        /// whether they are constant or linear.
        /// </summary>
        public Temperature? DeltaT { get; set; }

        public Temperature? TempL { get; set; }

        public Temperature? TempR { get; set; }

        public Temperature? TempT { get; set; }

        public Temperature? TempB { get; set; }

        /// <summary>
        /// Selects whether the Absolute lengths or the Relative ratios below give the part of the
        /// member that is heated.
        /// </summary>
        public CoordinateDefinition CoordinateDefinition { get; set; }

        public Origin Origin { get; set; }

        public Length? StartPointAbsolute { get; set; }

        public Length? EndPointAbsolute { get; set; }

        public double? StartPointRelative { get; set; }

        public double? EndPointRelative { get; set; }
    }
}
