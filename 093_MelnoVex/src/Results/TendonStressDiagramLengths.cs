/*
 * Merges the begin and end TendonStressDiagramLength values and one Lpt into flat Beg and End
 * properties. Each value is copied, so no reference to the two inputs is kept.
 */
namespace MelnoVex.Results
{
    public class TendonStressDiagramLengths
    {
        #region Constructor
        public TendonStressDiagramLengths(TendonStressDiagramLength begTendonStressDiagramLength, TendonStressDiagramLength endTendonStressDiagramLength, double lpt)
        {
            // Beg values come only from the first argument and End values only from the second, so
            // swapping the arguments swaps the ends. A null argument throws NullReferenceException
            // here.
            TransLengthTypeBeg = begTendonStressDiagramLength.TransLengthType;
            DebondLengthBeg = begTendonStressDiagramLength.DebondLength;
            CrackPosOnMemberBeg = begTendonStressDiagramLength.CrackPosOnMember;
            OverhangLengthBeg = begTendonStressDiagramLength.OverhangLength;
            // One Lpt serves both ends, and unlike the other lengths it has no begin or end form.
            Lpt = lpt;
            TransLengthTypeEnd = endTendonStressDiagramLength.TransLengthType;
            DebondLengthEnd = endTendonStressDiagramLength.DebondLength;
            CrackPosOnMemberEnd = endTendonStressDiagramLength.CrackPosOnMember;
            OverhangLengthEnd = endTendonStressDiagramLength.OverhangLength;
        } 
        #endregion

        #region Properties
        public int TransLengthTypeBeg { get; private set; }
        public int TransLengthTypeEnd { get; private set; }

        public double Lpt { get; private set; }
        public double DebondLengthBeg { get; private set; }
        public double DebondLengthEnd { get; private set; }
        public double CrackPosOnMemberBeg { get; private set; }
        public double CrackPosOnMemberEnd { get; private set; }
        public double OverhangLengthBeg { get; private set; }
        public double OverhangLengthEnd { get; private set; }
        #endregion
    }
}
