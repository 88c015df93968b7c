using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class K5_Equation : HtmlEquation
    {
        /// <summary>
        /// Renders σlim = K5 · FtkTdm for the result line of check type e7_2_5_k5. Unlike the K1
        /// and K2 equations, it needs no cross-section, because both factors come from the result
        /// line.
        /// </summary>
        public K5_Equation(StressLimitationResultVM stressLimitationResultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var resultLine = stressLimitationResultVM.ResultTable
                    .Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_5_k5) as
                StressLimitationResultsLineECVM;

            // sigma_lim = K5 * fpk
            if (resultLine == null)
                return;
            
            // The FtkTdm value shown is Sigma_lim / K5SetupValue, not a material property. For
            // example, Sigma_lim = 1200 and K5 = 0.75 show 0.75 · 1600.
            var docEquationInLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimQpir),
                    resultLine.Sigma_lim),
                new DocumentLaTeXTimes(
                    //Коэффициент K5 и прочность напрягаемой арматуры
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CoefficientK5Qpir),
                        resultLine.K5SetupValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.FtkTdm),
                        resultLine.Sigma_lim / resultLine.K5SetupValue)));

            AddEquation(docEquationInLine);
            AddReference("1-1", "7.2 (5)");
        }
    }
}
