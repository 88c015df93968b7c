/*
 * Renders the reinforcement stress limit σlim = K3 · σ for the result line of check type
 * e7_2_5_k3. The equation stays empty when the table has no such line.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class K3_Equation : HtmlEquation
    {
        public K3_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            StressLimitationResultVM stressLimitationResultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var resultLine = stressLimitationResultVM.ResultTable
                    .Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_5_k3) as
                StressLimitationResultsLineECVM;

            if (resultLine == null)
                return;

            // sigma_lim = K3 * sigma
            var docEquationInLine = new DocumentEquationInLine(
                //Начальное значение напряжения в арматуре
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimSls),
                    resultLine.Sigma_lim),
                //Равно K3 * Sigma
                new DocumentLaTeXTimes(
                    //Коэффициент K3 и напряжение в арматуре
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CoefficientK3Sls),
                        resultLine.K3SetupValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma),
                        resultLine.Sigma_lim / resultLine.K3SetupValue)));

            // σ is not read from the result but back-computed as Sigma_lim / K3SetupValue, so the
            // two shown factors multiply back to σlim. For example, Sigma_lim = 400 and K3 = 0.8
            // show 0.8 · 500.
            AddEquation(docEquationInLine);
            AddReference("1-1", "7.2 (5)");
        }
    }
}
