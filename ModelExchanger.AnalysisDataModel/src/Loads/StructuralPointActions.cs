using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Loads
{
    /// <summary>
    /// A point force in a node or on a beam (StructuralReference; on a beam the reference tells where).
    /// </summary>
    public class StructuralPointAction<TPointStructuralReference> : StructuralAnalysisObjectBase, ILoadAnalysisObject, IHasLoadDirectionVector<Force>
        where TPointStructuralReference : class, IPointStructuralReference
    {
        public StructuralLoadCase LoadCase { get; set; }

        public TPointStructuralReference StructuralReference { get; set; }

        public PointForceAction ForceAction { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public ActionDirection Direction { get; set; }

        public Force Value { get; set; }

        public Force? DirectionVectorX { get; set; }

        public Force? DirectionVectorY { get; set; }

        public Force? DirectionVectorZ { get; set; }
    }

    /// <summary>
    /// A point moment in a node or on a beam.
    /// </summary>
    public class StructuralPointMoment<TPointStructuralReference> : StructuralAnalysisObjectBase, ILoadAnalysisObject
        where TPointStructuralReference : class, IPointStructuralReference
    {
        public StructuralLoadCase LoadCase { get; set; }

        public TPointStructuralReference StructuralReference { get; set; }

        public PointForceAction ForceAction { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public MomentDirection Direction { get; set; }

        public Torque Value { get; set; }
    }

    /// <summary>
    /// A point force at a place in space, on no member.
    /// </summary>
    public class StructuralPointActionFree : StructuralAnalysisObjectBase, ILoadAnalysisObject, IHasLoadDirectionVector<Force>
    {
        public StructuralLoadCase LoadCase { get; set; }

        public CoordinateSystem CoordinateSystem { get; set; }

        public ActionDirection Direction { get; set; }

        public Force Value { get; set; }

        public Force? DirectionVectorX { get; set; }

        public Force? DirectionVectorY { get; set; }

        public Force? DirectionVectorZ { get; set; }

        public Length X { get; set; }

        public Length Y { get; set; }

        public Length Z { get; set; }
    }
}
