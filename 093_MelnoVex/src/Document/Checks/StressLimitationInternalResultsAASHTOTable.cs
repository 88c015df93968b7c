/*
 * Builds the AASHTO stress-limitation results table. Each result line becomes one row holding a
 * translated check-type label, the acting stress σ, the limit σlim and the utilization UC. Lines
 * whose check type maps to no label are left out. GetCheckTypeName chooses the label from the
 * line's check type and, for tendon lines after anchoring, also from their stress-type flags.
 */
using System.Collections.Generic;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class StressLimitationInternalResultsAASHTOTable : HtmlTable
    {
        /// <summary>
        /// title defaults to null and is passed on to HtmlTable together with the TableResults
        /// type.
        /// </summary>
        public StressLimitationInternalResultsAASHTOTable(DocumentSettings documentSettings,
            Variables variables,
            List<StressLimitationResultsLineVM> resultTable,
            VALTETIAString title = null) : base(documentSettings, variables,
            title, TableType.TableResults)
        {
            // Rows keep the order of resultTable.
            foreach (var resultTableLine in resultTable)
            {
                var resultTableLineAASHTO = resultTableLine as
                    StressLimitationResultsLineAASHTOVM;
                var checkType = GetCheckTypeName(resultTableLineAASHTO);
                // A null label means the check type is not among the listed cases, or an
                // after-anchoring tendon line has none of the three tested flags. Such lines
                // produce no row.
                if (checkType == null)
                    continue;

                // The cells are, in order: label, Sigma, Sigma_lim, and UC under the Percent
                // variable.
                AddRow(new Row(new Cells(new List<IDocumentValue>
                {
                    new DocumentStringValue(variables.Variable(EnumVariable.CheckType),
                        checkType), 
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaCIq),
                        resultTableLineAASHTO.Sigma), 
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaCLimIq),
                        resultTableLineAASHTO.Sigma_lim), 
                    new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.Percent),
                        resultTableLineAASHTO.UC), 
                })));
            }
        }

        /// <summary>
        /// Maps each listed check type to a fixed translation key wrapped in
        /// VALTETIAStringTranslate. Each case returns at once, so nothing falls through to the next
        /// case.
        /// </summary>
        private VALTETIAString GetCheckTypeName(
            StressLimitationResultsLineAASHTOVM resultTableLineAASHTO)
        {
            switch (resultTableLineAASHTO.CheckType)
            {
                case EStressLimitCheckTypeAAs.e5_9_2_3_2a_Perm:
                    return new VALTETIAStringTranslate(
                        "GUI_ConcreteCompressionAfterLossesPerm");
                case EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total:
                    return new VALTETIAStringTranslate(
                        "GUI_ConcreteCompressionAfterLosses");
                case EStressLimitCheckTypeAAs.e5_9_2_3_2b:
                    return new VALTETIAStringTranslate(
                        "GUI_ConcreteTensionAfterLosses");
                case EStressLimitCheckTypeAAs.e5_9_2_3_1a:
                    return new VALTETIAStringTranslate(
                        "GUI_ConcreteCompressionBeforeLosses");
                case EStressLimitCheckTypeAAs.e5_9_2_3_1b:
                    return new VALTETIAStringTranslate(
                        "GUI_ConcreteTensionBeforeLosses");
                case EStressLimitCheckTypeAAs.e5_9_2_2_2_PriorAnchoring:
                    return new VALTETIAStringTranslate(
                        "GUI_TendonPostPriorSeating");
                case EStressLimitCheckTypeAAs.e5_9_2_2_2_AfterAnchoring:
                    // After-anchoring lines are read as tendon lines to reach StressType, a
                    // bit-flag value tested one flag at a time.
                    var stressLimitationTendonResultsLineAASHTO = resultTableLineAASHTO
                        as StressLimitationTendonResultsLineAASHTOVM;

                    // The tests run in order and the first set flag wins. For example, a
                    // StressType with both AtAnchorageImmed and AfterLosses set gets the anchorage
                    // label.
                    if ((stressLimitationTendonResultsLineAASHTO.StressType &
                                ETendonStressLimitTypeAAs.AtAnchorageImmed) != 0)
                    {
                        return new VALTETIAStringTranslate(
                            "GUI_TendonPostAtAnchorages");
                    }

                    if ((stressLimitationTendonResultsLineAASHTO.StressType & (
                                ETendonStressLimitTypeAAs.AtSpanImmed)) != 0)
                    {
                        return new VALTETIAStringTranslate(
                            "GUI_TendonPostAtMember");
                    }

                    if ((stressLimitationTendonResultsLineAASHTO.StressType & (
                                ETendonStressLimitTypeAAs.AfterLosses)) != 0)
                    {
                        return new VALTETIAStringTranslate(
                            "GUI_TendonPostAfterLosses");
                    }

                    // With none of the three flags set there is no label, so the row is skipped.
                    return null;
                case EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonPt:
                    return new VALTETIAStringTranslate(
                        "GUI_TendonPrePriorToTransfer");
                case EStressLimitCheckTypeAAs.e5_9_2_2_2_PreTendonAtSls:
                    return new VALTETIAStringTranslate(
                        "GUI_TendonPreAfterAllLosses");
                // Any other check type also yields null and no row.
                default:
                    return null;
            }
        }
    }
}
