/*
 * Holds the transmission lengths Lpt, Lpt1 and Lpt2 together with the optional begin and end
 * overhangs. A null overhang means there is none, which is what the overhang checks and tables
 * test for.
 */
namespace MelnoVex.Document
{
    public class TransmitionLengths
    {
        public TransmitionLengths(double lpt, double lpt1, double lpt2, OverhangData overhangBegin, OverhangData overhangEnd)
        {
            Lpt = lpt;
            Lpt1 = lpt1;
            Lpt2 = lpt2;
            OverhangBegin = overhangBegin;
            OverhangEnd = overhangEnd;
        }

        public double Lpt { get; private set; }

        public double Lpt1 { get; private set; }

        public double Lpt2 { get; private set; }

        /// <summary>
        /// Unlike the three lengths, the overhangs have public setters, so they can be replaced
        /// after construction.
        /// </summary>
        public OverhangData OverhangBegin { get; set; }

        public OverhangData OverhangEnd { get; set; }
    }
}
