/*
 * Contract exposing results ordered by combination and by check. It also clears their values,
 * returns the largest check value, and takes calculation results with any number of calculation
 * IDs.
 */
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_CheckManager.Model.Interfaces
{
    public interface IXEP_CheckResultManager
    {
        double MaxCheckValue();

        void ClearCheckValues();

        IXEP_CombiResults ResultsCombi { get; }

        IXEP_CheckResults ResultsChecks { get; }

        void SubcscribeOneCheckEnd(IXEP_SDFCalcResults results, params int[] selectedClcID);
    }
}
