/*
 * Holds the lengths at one end of a tendon: the transfer length type as a raw int, the debond
 * length, the crack position on the member and the overhang length. TendonStressDiagramLengths
 * takes one per end, and TendonStressDiagramsVm later casts the int to TendonAnchorageType.
 */
namespace MelnoVex.Results
{
    public class TendonStressDiagramLength
    {
        public TendonStressDiagramLength(int transLengthType, double debondLength, double crackPosOnMember, double overhangLength)
        {
            TransLengthType = transLengthType;
            DebondLength = debondLength;
            CrackPosOnMember = crackPosOnMember;
            OverhangLength = overhangLength;
        }

        #region Properties
        public int TransLengthType { get; private set; }
        public double DebondLength { get; private set; }
        public double CrackPosOnMember { get; private set; } 
        public double OverhangLength { get; private set; } 
        #endregion
    }
}
