/*
 * Specialises the EC stress-limitation table for DIN by labelling each
 * StressLimitationResultsLineEC_DIN_VM row as tendon material; constructor arguments go straight
 * to StressLimitationInternalResultsECTable.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class StressLimitationInternalResultsEC_DIN_Table : StressLimitationInternalResultsECTable
    {
        public StressLimitationInternalResultsEC_DIN_Table(DocumentSettings documentSettings, Variables variables, string tableId, List<Results.StressLimitationResultsLineVM> resultTable, bool noncSLSCheckStressLimitationNoTendons, VALTETIAString title)
            : base(documentSettings, variables, tableId, resultTable, noncSLSCheckStressLimitationNoTendons, title)
        {

        }


        protected override VALTETIAString GetComponentMaterialName(Results.StressLimitationResultsLineVM resultTableLine, bool noncSLSCheckStressLimitationNoTendons)
        {
            // The DIN case is tested first, so a DIN row gets the tendon label whatever the base
            // class would give; every other row is handled by the base override.
            switch (resultTableLine)
            {
                case StressLimitationResultsLineEC_DIN_VM resCasLineEcDIN:
                    return new VALTETIAStringTranslate("GUI_TendonMaterial");
                default:
                    return base.GetComponentMaterialName(resultTableLine, noncSLSCheckStressLimitationNoTendons);
            }
        }
    }
}
