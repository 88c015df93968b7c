/*
 * Renders the Eurocode concrete stress limit σlim = K1 · fck for the report. It finds the result
 * line of check type e7_2_2_k1, looks up the cross-section component that line refers to, and
 * takes that component's concrete strength. The equation stays empty when the line or a concrete
 * material is missing.
 */
using System.Linq;
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class K1_Equation : HtmlEquation
    {
        public K1_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            StressLimitationResultVM stressLimitationResultVM,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var resultLine = stressLimitationResultVM.ResultTable
                    .Find(x =>
                        x is StressLimitationResultsLineECVM &&
                        (x as StressLimitationResultsLineECVM).CheckType ==
                        EStressLimitCheckTypeEC.e7_2_2_k1) as
                StressLimitationResultsLineECVM;

            if (resultLine == null)
                return;

            // The component is matched by Id to the line's IdCompoment. A missing component and a
            // material of another type both end up null through ?. and as.
            var concreteMaterialEc = reinforcedCrossSectionVM.Components
                    .FirstOrDefault(c => c.Id == resultLine.IdCompoment)
                    ?.Material as
                ConcreteMaterialEcVm;

            if (concreteMaterialEc == null)
                return;

            // sigma_lim = -K1 * fck
            var docEquationInLine = new DocumentEquationInLine(
                //Начальное значение напряжения в бетоне
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLimSlsCf),
                    resultLine.Sigma_lim),
                //Равно K1 * fck
                new DocumentLaTeXTimes(
                    //Коэффициент и прочность бетона на сжатие
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CoefficientK1Slscf),
                        resultLine.K1SetupValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.ConcreteFck),
                        -concreteMaterialEc.Fck)));
            // fck is passed negated so the product carries the sign of σlim: K1 = 0.6 and fck = 30
            // show 0.6 · (−30) = −18. σlim itself is the stored Sigma_lim, not this product.
            AddEquation(docEquationInLine);
            AddReference("1-1", "7.2 (2)");
        }
    }
}
