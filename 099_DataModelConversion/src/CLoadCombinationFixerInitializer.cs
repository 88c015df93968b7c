/*
 * Fills a LoadCombinationFixer with fixed lookup entries and returns it. Numeric codes are paired
 * with combination standards through AddCombinationStandardEc and AddCombinationStandardIbc, and
 * further codes are paired with limit states through AddLimitState. The method reads nothing from
 * its input except the null check, so every call adds the same entries.
 */
using GarveNor.CodeContracts;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Enums;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion
{
    public class CLoadCombinationFixerInitializer
    {
        public LoadCombinationFixer Initialize(LoadCombinationFixer fixer)
        {
            // Guards against a null fixer before any entry is added, so none of the Add calls
            // below runs on a null reference.
            GarveNor.CodeContracts.Guard.IsNotNull(fixer, "Fixer can not be null");

            // EC codes run from 4 through 11 without a gap, one standard each.
            fixer.AddCombinationStandardEc(4, LoadCaseCombinationStandard.ECEN);
            fixer.AddCombinationStandardEc(5, LoadCaseCombinationStandard.ECEF);
            fixer.AddCombinationStandardEc(6, LoadCaseCombinationStandard.ECAN);
            fixer.AddCombinationStandardEc(7, LoadCaseCombinationStandard.ECAF);
            fixer.AddCombinationStandardEc(8, LoadCaseCombinationStandard.ECEX);
            fixer.AddCombinationStandardEc(9, LoadCaseCombinationStandard.ECEA);
            fixer.AddCombinationStandardEc(10, LoadCaseCombinationStandard.ECEFEQ);
            fixer.AddCombinationStandardEc(11, LoadCaseCombinationStandard.ECEAEQ);

            // IBC codes reuse the EC numbers but skip 5 and 8, so those two codes get only an EC
            // entry here.
            fixer.AddCombinationStandardIbc(4, LoadCaseCombinationStandard.IBC_Eng_1605_3_1);
            fixer.AddCombinationStandardIbc(6, LoadCaseCombinationStandard.IBC_Eng_1605_3_2);
            fixer.AddCombinationStandardIbc(7, LoadCaseCombinationStandard.IBC_Eng_1605_4);
            fixer.AddCombinationStandardIbc(9, LoadCaseCombinationStandard.IBC_Wood_1605_3_1);
            fixer.AddCombinationStandardIbc(10, LoadCaseCombinationStandard.IBC_Wood_1605_3_2);

            // Limit-state codes 2 and 3 are written relative to this constant: ULSAcc gets 2 and
            // SLS gets 2 + 1 = 3.
            const int combinationGunIn_ECEF = 2;

            fixer.AddLimitState(0, CombinationLimitState.ULSUnf);
            fixer.AddLimitState(1, CombinationLimitState.ULSPrm);
            fixer.AddLimitState(combinationGunIn_ECEF, CombinationLimitState.ULSAcc);
            fixer.AddLimitState(combinationGunIn_ECEF + 1, CombinationLimitState.SLS);

            // Returns the same fixer that was passed in, now holding all entries.
            return fixer;
        }
    }
}
