/*
 * Renders the Eurocode concrete stress limit σlim = K2 · fck for the result line of check type
 * e7_2_3_k2. It takes fck from the concrete material of the component that line names. The
 * equation stays empty when the line, the component or a concrete material is missing.
 */
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class K2_Equation : HtmlEquation
    {
        public K2_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            StressLimitationResultVM stressLimitationResultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var resultLine = stressLimitationResultVM.ResultTable
                    .Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_3_k2) as
                StressLimitationResultsLineECVM;

            if (resultLine == null)
                return;
            
            // The component is matched by Id to IdCompoment; no match or a non-Ec material gives
            // null and returns.
            var concreteMaterialEc = reinforcedCrossSectionVM.Components
                    .FirstOrDefault(c => c.Id == resultLine.IdCompoment)
                    ?.Material as
                ConcreteMaterialEcVm;

            if (concreteMaterialEc == null)
                return;

            // sigma_lim = -K2 * fck
            var docEquationInLine = new DocumentEquationInLine(
                //Начальное значение напряжения в бетоне
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimSlsCf),
                    resultLine.Sigma_lim),
                //Равно K2 * fck
                new DocumentLaTeXTimes(
                    //Коэффициент и прочность бетона на сжатие
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CoefficientK2Qppco),
                        resultLine.K2SetupValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.ConcreteFck),
                        -concreteMaterialEc.Fck)));
            // fck appears negated, so K2 = 0.45 with fck = 40 shows 0.45 · (−40) = −18. The left
            // side is the stored Sigma_lim, not a recomputed value.
            AddEquation(docEquationInLine);
            AddReference("1-1", "7.2 (3)");
        }
    }
}
