/*
 * Supplies the EC23 stress-limitation results table with the clause and the material label for
 * each row, chosen from the row's EC23 check type. All other behaviour comes from
 * StressLimitationInternalResultsBaseTable, which hands result lines to these two overrides. Rows
 * that are not StressLimitationResultsLineEC23VM get null from both. EC23 rows whose check type is
 * not listed throw NotImplementedException.
 */
using MelnoVex.Results;
using System;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class StressLimitationInternalResultsEC23Table : StressLimitationInternalResultsBaseTable
    {
        /// <summary>
        /// Every argument goes unchanged to the base table; title may be omitted and is then null.
        /// </summary>
        public StressLimitationInternalResultsEC23Table(DocumentSettings documentSettings, Variables variables, string tableId, List<Results.StressLimitationResultsLineVM> resultTable, bool noncSLSCheckStressLimitationNoTendons, VALTETIAString title = null)
            : base(documentSettings, variables, tableId, resultTable, noncSLSCheckStressLimitationNoTendons, title)
        {

        }

       

        /// <summary>
        /// Maps a row to its clause text. Clauses are wrapped in VALTETIAStringDoesNotTranslate,
        /// while the material labels further down go through VALTETIAStringTranslate.
        /// </summary>
        protected override VALTETIAString GetArticle(Results.StressLimitationResultsLineVM resultTableLine)
        {
            if(resultTableLine is StressLimitationResultsLineEC23VM resLine)
            {
                switch (resLine.CheckType)
                {
                    // All concrete and reinforcement table checks, in each of their total, short
                    // and long variants, share clause 9.2.1 (6) with the tendon table 9.1 check.
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2:
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortTot:
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortLong:
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2_Long:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortTot:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortLong:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1_Long:
                    case EStressLimitCheckTypeEC23.eTendon_table_9_1:
                        return new VALTETIAStringDoesNotTranslate("9.2.1 (6)");

                    // Both table 7.1 tendon checks, at stressing and after transfer, cite 7.6.2
                    // (2).
                    case EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressing:
                    case EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressAfterTransfer:
                        return new VALTETIAStringDoesNotTranslate("7.6.2 (2)");
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortTot:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortLong:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_Long:
                        return new VALTETIAStringDoesNotTranslate("9.1 (4)");
                    // eNotDefined is not listed here, so a row with that type throws, whereas
                    // GetComponentMaterialName returns null for it.
                    default:
                        throw new NotImplementedException();
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a row to the label of the material it checks: concrete for table 9.2 and the 9.1
        /// (4) creep checks, reinforcement for the reinforcement table 9.1 checks, and tendon
        /// material for all three tendon checks.
        /// </summary>
        protected override VALTETIAString GetComponentMaterialName(Results.StressLimitationResultsLineVM resultTableLine, bool noncSLSCheckStressLimitationNoTendons)
        {
            if (resultTableLine is StressLimitationResultsLineEC23VM resLine)
            {
                switch (resLine.CheckType)
                {
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2:
                    case EStressLimitCheckTypeEC23. eConcrete_table_9_2_ShortTot:
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2_ShortLong:
                    case EStressLimitCheckTypeEC23.eConcrete_table_9_2_Long:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortTot:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_ShortLong:
                    case EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep_Long:
                        return new VALTETIAStringTranslate("GUI_ConcreteMaterial");

                    case EStressLimitCheckTypeEC23.eReinf_table_9_1:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortTot:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1_ShortLong:
                    case EStressLimitCheckTypeEC23.eReinf_table_9_1_Long:
                        return new VALTETIAStringTranslate("GUI_Reinforcement");

                    case EStressLimitCheckTypeEC23.eTendon_table_9_1:
                    case EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressing:
                    case EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressAfterTransfer:
                        return new VALTETIAStringTranslate("GUI_TendonMaterial");
                    // An undefined check type gives no label instead of an exception.
                    case EStressLimitCheckTypeEC23.eNotDefined:
                        return null;
                    default:
                        throw new NotImplementedException();
                }
            }

            return null;
        }
    }
}
