using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// A load in a direction; for ActionDirection.XYZ the vector gives it.
    /// </summary>
    public interface IHasLoadDirectionVector<T> where T : struct
    {
        ActionDirection Direction { get; set; }

        T? DirectionVectorX { get; set; }

        T? DirectionVectorY { get; set; }

        T? DirectionVectorZ { get; set; }
    }

    /// <summary>
    /// A load with values at two ends; for ActionDirection.XYZ the two vectors give them.
    /// </summary>
    public interface IHasTwoLoadDirectionVectors<T> : IHasLoadDirectionVector<T> where T : struct
    {
        T? DirectionVectorX2 { get; set; }

        T? DirectionVectorY2 { get; set; }

        T? DirectionVectorZ2 { get; set; }
    }
}
