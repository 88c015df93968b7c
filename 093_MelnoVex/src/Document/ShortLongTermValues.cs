/*
 * Holds three double values that the constructor sets to NaN, so a value never assigned is
 * distinct from zero.
 */
namespace MelnoVex.Document
{
    public class ShortLongTermValues
    {
        public ShortLongTermValues()
        {
            sigmaStTot = double.NaN;
            sigmaStLt = double.NaN;
            sigmaLtLt = double.NaN;
        }

        public double sigmaStTot { get; set; }
        public double sigmaStLt { get; set; }
        public double sigmaLtLt { get; set; }
    }
}
