using GarveNor;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;
using UnitsNet.Units;

namespace DataModelDataAccess.Subtypes
{
    /// <summary>
    /// Named point that keeps its coordinates as UnitsNet lengths. The public double X, Y and Z
    /// read and write meters, and the explicit ICoordinate members return the stored Length values,
    /// so setting X to 2 gives 2 meters through either view.
    /// </summary>
    public class NordevanCoordinate : INordevanPoint, IHasName, ICoordinate
    {
        private Length coordianteX;
        private Length coordianteY;
        private Length coordianteZ;

        public string Name { get; set; }

        public double X { get => coordianteX.Meters; set => coordianteX = new Length(value, LengthUnit.Meter); }
        public double Y { get => coordianteY.Meters; set => coordianteY = new Length(value, LengthUnit.Meter); }
        public double Z { get => coordianteZ.Meters; set => coordianteZ = new Length(value, LengthUnit.Meter); }
        Length ICoordinate.X { get => coordianteX; }
        Length ICoordinate.Y { get => coordianteY; }
        Length ICoordinate.Z { get => coordianteZ; }
    }
}
