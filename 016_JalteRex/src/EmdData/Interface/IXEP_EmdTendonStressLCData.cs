/*
 * One load case id paired with a single stress value.
 */
namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdTendonStressLCData:IXEP_EmdElemConvertor
    {
        int LcID { get; set; }
        double Stress { get; set; }
    }
}
