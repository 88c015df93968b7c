using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Shared.Models.Loads
{
    /// <summary>
    /// The value of a varying surface load at one point.
    /// </summary>
    public class LoadInPointShared<TCoordinate> where TCoordinate : ICoordinate
    {
        public LoadInPointShared()
        {
        }

        public LoadInPointShared(TCoordinate location, Pressure value)
        {
            Location = location;
            Value = value;
        }

        public TCoordinate Location { get; set; }

        public Pressure Value { get; set; }
    }
}
