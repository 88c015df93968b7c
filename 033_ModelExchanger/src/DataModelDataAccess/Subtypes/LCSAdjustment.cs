/*
 * Pairs a generic LCS value with a Rotation and three offsets X, Y and Z, which stay null unless
 * set.
 */
namespace DataModelDataAccess.Subtypes
{
    public class LCSAdjustment<T>
    {
        public T LCS { get; set; }

        public double Rotation { get; set; }

        public double? X { get; set; }

        public double? Y { get; set; }

        public double? Z { get; set; }
    }
}
