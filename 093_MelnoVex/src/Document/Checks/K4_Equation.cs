/*
 * Renders the reinforcement stress limit σlim = K4 · σ for the result line of check type
 * e7_2_5_k4. The equation stays empty when the table has no such line.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class K4_Equation : HtmlEquation
    {
        public K4_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            StressLimitationResultVM stressLimitationResultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var resultLine = stressLimitationResultVM.ResultTable
                    .Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_5_k4) as
                StressLimitationResultsLineECVM;

            if (resultLine == null)
                return;

            // sigma_lim = K4 * sigma
            var docEquationInLine = new DocumentEquationInLine(
                //Начальное значение напряжения в арматуре
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimSls),
                    resultLine.Sigma_lim),
                //Равно K4 * Sigma
                new DocumentLaTeXTimes(
                    //Коэффициент K4 и напряжение в арматуре
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CoefficientK4Sls),
                        resultLine.K4SetupValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma),
                        resultLine.Sigma_lim / resultLine.K4SetupValue)));

            // σ is back-computed as Sigma_lim / K4SetupValue so the displayed product matches
            // σlim. For example, Sigma_lim = 300 and K4 = 0.75 show 0.75 · 400.
            AddEquation(docEquationInLine);
            AddReference("1-1", "7.2 (5)");
        }
    }
}
