using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// How the local coordinate system of a member is set: its kind, a rotation, and for the kinds set by a
    /// point or vector its X, Y, Z.
    /// </summary>
    public class LCSAdjustment<T>
    {
        public T LCS { get; set; }

        public Angle Rotation { get; set; }

        public Length? X { get; set; }

        public Length? Y { get; set; }

        public Length? Z { get; set; }
    }
}
