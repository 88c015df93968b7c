/*
 * One tendon entry: section id, X and Y, a string link, a tendon section id, a debonding flag with
 * begin and end lengths, a transmission length and an overhang.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdTendonData:IXEP_EmdElemConvertor
    {
        int SectionID { get; set; }
        double X { get; set; } 
        double Y { get; set; } 
        string TendonLink { get; set; } 
        int TendonSectionID { get; set; } 
        bool Debonding { get; set; } 
        double DebondingLengthBeg { get; set; } 
        double DebondingLengthEnd { get; set; } 
        double TransmissionLength { get; set; } 
        double Overhang { get; set; } 
    }
}
