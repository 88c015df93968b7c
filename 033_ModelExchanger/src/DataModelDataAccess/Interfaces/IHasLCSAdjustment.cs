/*
 * Local coordinate system settings: a type of the struct, IConvertible parameter T, a rotation,
 * and a vector given as X, Y and Z.
 */
using GarveNor.CodeContracts;

namespace DataModelDataAccess.Interfaces
{
    public interface IHasLCSAdjustment<T> where T : struct, System.IConvertible
    {
        T LCSType { get; set; }

        double LCSRotation { get; set; }

        double LCSVectX { get; set; }

        double LCSVectY { get; set; }

        double LCSVectZ { get; set; }
    }

}
