/*
 * Immutable overhang lengths L1 and L2, with a multiplier stored from the constructor's alpha
 * argument.
 */
namespace MelnoVex.Document
{
    public class OverhangData
    {
        public OverhangData(double l1, double l2, double alpha)
        {
            L1 = l1;
            L2 = l2;
            Multiplier = alpha;
        }

        /// <summary>
        /// Gives 0.0 when Numeric.IsZero treats Multiplier as zero with tolerance 1e-06, so the
        /// division is never by zero. For example, L1 2, L2 1 and Multiplier 1.5 give 2.
        /// </summary>
        public double LbDivAlpha => Numeric.IsZero(Multiplier, 1e-06) ? 0.0 : (L1 + L2) / Multiplier;

        public double L1 { get; }

        public double L2 { get; }

        public double Multiplier { get; }

    }
}
