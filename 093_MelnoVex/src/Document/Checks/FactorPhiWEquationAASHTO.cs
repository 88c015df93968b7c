/*
 * Builds the report equation for the AASHTO factor φw from the total concrete compression line of
 * the result table. When that line exists and its UC is below 10, a λw between 15 and 25 is shown
 * as φw = 1 − 0.025(λw − 15). Any other λw shows only the stored φw. A clause reference chosen
 * from λw is attached in both cases.
 */
using System.Collections.Generic;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class FactorPhiWEquationAASHTO : HtmlEquation
    {
        public FactorPhiWEquationAASHTO(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            List<StressLimitationResultsLineVM> resultTable,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //Выбираем результат для проверки при сжатии
            var resultVMAASHTOLine = resultTable.Find(x =>
                    x is StressLimitationConcretePressResultsLineAASHTOVM && (x as
                        StressLimitationResultsLineAASHTOVM).CheckType ==
                    EStressLimitCheckTypeAAs.e5_9_2_3_2a_Total) as
                StressLimitationConcretePressResultsLineAASHTOVM;

            //В случае, если с сжатием все в порядке этой формулы не отображется
            if (resultVMAASHTOLine == null ||
                Numeric.IsMoreOrEqual(resultVMAASHTOLine.UC, 10, 1e-6))
                return;

            var docLambdaW = new DocumentDoubleValue(Variables.Variable(EnumVariable.LambdaW),
                resultVMAASHTOLine.Lambda);
            var docPhiWValue = new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiW),
                resultVMAASHTOLine.PhiW);

            var strRef = "5.6.4.7.2c";

            // The formula is displayed, not evaluated, with the stored φw on the left: λw = 20
            // shows 1 − 0.025(20 − 15), which is 0.875. λw = 15 takes the else branch because the
            // lower bound is strict.
            if (Numeric.IsMore(resultVMAASHTOLine.Lambda, 15) &&
                Numeric.IsLessOrEqual(resultVMAASHTOLine.Lambda, 25))
            {
                var docInline = new DocumentEquationInLine(docPhiWValue,
                    new DocumentLaTeXMinus(
                        new DocumentConstantValue(
                            Variables.Variable(EnumVariable.Coeffecient),
                            1), new DocumentLaTeXTimes(new DocumentConstantValue(
                                Variables.Variable(EnumVariable.Coeffecient),
                                0.025, 3),
                            new DocumentLaTeXparen(
                                new DocumentLaTeXMinus(docLambdaW,
                                    new DocumentConstantValue(
                                        Variables.Variable(EnumVariable.Coeffecient),
                                        15))
                            ))));
                AddEquation(docInline);
                strRef = "5.6.4.7.2c-2";
            }
            else
            {
                var docText = new DocumentExpressValue(docPhiWValue);
                // λw in (0, 15] shares the c-2 reference with the formula branch and (25, 35] gets
                // c-3. Any other λw keeps the default reference.
                if (Numeric.IsMore(resultVMAASHTOLine.Lambda, 0) &&
                    Numeric.IsLessOrEqual(resultVMAASHTOLine.Lambda, 15))
                    strRef = "5.6.4.7.2c-2";
                else if (Numeric.IsMore(resultVMAASHTOLine.Lambda, 25) &&
                         Numeric.IsLessOrEqual(resultVMAASHTOLine.Lambda, 35))
                    strRef = "5.6.4.7.2c-3";
                AddEquation(docText);
            }

            AddReference(strRef);
        }
    }
}
