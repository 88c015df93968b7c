/*
 * Stress entry for a section and load case id with an IsValid flag. GetLoadCases returns further
 * per-load-case stress entries.
 */
using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    public interface IXEP_EmdTendonStressData:IXEP_EmdElemConvertor
    {
        int SectionID { get; set; }
        int LcID { get; set; }
        double FinalStress { get; set; }
        double SAT { get; set; }
        double LED { get; set; }
        bool IsValid { get; set; }
        List<IXEP_EmdTendonStressLCData> GetLoadCases();
    }
}
