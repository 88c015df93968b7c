/*
 * Shows how a long-term stress is assembled for an EC23 concrete or reinforcement check, as
 * short-term total − short-term long-term part + long-term part. The left side is the stored Sigma
 * of the line. The three terms come from shortLongTermValues and are only displayed, not summed
 * here.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    class StressLimitationShortLongSumEquationEC23 : HtmlEquation
    {
        public StressLimitationShortLongSumEquationEC23(StressLimitationResultsLineEC23VM resultLine, ShortLongTermValues shortLongTermValues, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Only the base concrete types match; the ShortTot, ShortLong and Long variants and
            // all tendon checks add no equation. A null resultLine throws NullReferenceException
            // here.
            if (resultLine.CheckType == EStressLimitCheckTypeEC23.eConcrete_table_9_2 || resultLine.CheckType == EStressLimitCheckTypeEC23.eConcrete_9_1_4_qpStressCreep)
            {
                var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.sigmaTot_LT), resultLine.Sigma),
                    new DocumentLaTeXPlus(new DocumentLaTeXMinus(new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.sigmaSt_Tot), shortLongTermValues.sigmaStTot),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.sigmaSt_LT), shortLongTermValues.sigmaStLt)),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.sigmaLt_LT), shortLongTermValues.sigmaLtLt)));

                AddEquation(equation);
            }
            else if (resultLine.CheckType == EStressLimitCheckTypeEC23.eReinf_table_9_1)
            {
                // Same arithmetic with reinforcement symbols; e.g. terms 10, 4 and 6 read as 10 −
                // 4 + 6 = 12.
                var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.sigmar_LT), resultLine.Sigma),
                    new DocumentLaTeXPlus(new DocumentLaTeXMinus(new DocumentDoubleValue(
                        Variables.Variable(EnumVariable.sigmar_StTot), shortLongTermValues.sigmaStTot),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.sigmar_StLT), shortLongTermValues.sigmaStLt)),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.sigmar_LT_Tot), shortLongTermValues.sigmaLtLt)));

                AddEquation(equation);
            }
        }
    }
}
