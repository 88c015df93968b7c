using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// A named point that is no object of the model, e.g. a node of a free load's curve.
    /// </summary>
    public class Coordinate : ICoordinate
    {
        public Coordinate()
        {
        }

        public Coordinate(string name, Length x, Length y, Length z)
        {
            Name = name;
            X = x;
            Y = y;
            Z = z;
        }

        public string Name { get; set; }

        public Length X { get; set; }

        public Length Y { get; set; }

        public Length Z { get; set; }
    }
}
