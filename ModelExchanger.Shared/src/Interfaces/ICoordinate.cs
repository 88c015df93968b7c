using UnitsNet;

namespace ModelExchanger.Shared.Models.Interfaces
{
    /// <summary>
    /// A point in space given by three lengths.
    /// </summary>
    public interface ICoordinate
    {
        Length X { get; }

        Length Y { get; }

        Length Z { get; }
    }
}
