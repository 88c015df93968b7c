/*
 * Holds the lengths and coefficients of a member: its length, Lpt, two Lpt coefficients and the
 * debonded lengths at each end.
 */
namespace MelnoVex
{
    internal class Lengths
    {
        public double MemberLength { get; private set;}
        public double Lpt { get; private set; }
        public double CoeffLpt1 { get; private set; }
        public double CoeffLpt2 { get; private set; }
        public double DebondLengthBeg { get; private set; }
        public double DebondLengthEnd { get; private set; }

        /// <summary>
        /// Values are set only here because every setter is private, so an instance does not change
        /// after it is built.
        /// </summary>
        public Lengths(double memberLength,double lpt, double coeffLpt1, double coeffLpt2, double debondLengthBeg, double debondLengthEnd)
        {
            MemberLength = memberLength;
            Lpt = lpt;
            CoeffLpt1 = coeffLpt1;
            CoeffLpt2 = coeffLpt2;
            DebondLengthBeg = debondLengthBeg;
            DebondLengthEnd = debondLengthEnd;
        }
    }
}
