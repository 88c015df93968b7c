/*
 * Loss values for one section id and load case id, held as six read-write doubles plus an IsValid
 * flag.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdTendonLossesData:IXEP_EmdElemConvertor
    {
        int SectionID { get; set; }
        int LcID { get; set; }
        double Frictional_loss { get; set; }
        double Anchorage_loss { get; set; }
        double Short_term_relax { get; set; }
        double SAT { get; set; }
        double Relaxation_passed { get; set; }
        double Relax_to_be_passed { get; set; }
        bool IsValid { get; set; }

    }
}
