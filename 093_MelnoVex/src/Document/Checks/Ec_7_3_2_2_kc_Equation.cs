/*
 * Renders the kc equation of the minimum reinforcement check as one inline expression. The left
 * side is the kc value already stored in the result. The right side is one of two forms chosen by
 * KcData.IsVertical: a min-capped form built from sigma_c, k1, h/h* and fct,eff, or a max-floored
 * form built from Fcr, Act and fct,eff. The result is found by type among the detailing results or
 * passed in directly. A clause reference is added after the equation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_7_3_2_2_kc_Equation : HtmlEquation
    {
        public Ec_7_3_2_2_kc_Equation(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // The first MinLongReinfAsForCrackWidthVM in Results is used. When none exists, the
            // object holds no equation and no reference.
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) as MinLongReinfAsForCrackWidthVM;

            if (resultVm != null)
            {
                PresentEquation(resultVm);
            }
        }

        /// <summary>
        /// Lets a caller that already has the result render the equation without searching the
        /// detailing results.
        /// </summary>
        public Ec_7_3_2_2_kc_Equation(MinLongReinfAsForCrackWidthVM vm,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinLongReinfAsForCrackWidthVM vm)
        {
            // Assigned in both branches below, so it is never null when passed to AddEquation.
            DocumentEquationInLine documentConstantValue = null;

            // Vertical case: kc = min(0.4·(1 − sigma_c / (k1·(h/h*)·fct,eff)), 1). The brackets
            // and parentheses are explicit nodes, so the grouping shown matches the nesting here.
            if (vm.KcData.IsVertical)
            {
                documentConstantValue = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.KC), vm.Kc),
                    new DocumentLaTeXMin( new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.one), 0.4, 1),
                        new DocumentLaTeXbrack(new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.one), 1),
                            new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_c), vm.KcData.SigmaC),
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), vm.KcData.K1),
                                    new DocumentLaTeXparen(new DocumentLaTeXDivide(
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), vm.KcData.H),
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.H_star), vm.KcData.HStar))),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.FceEff), vm.Fce_eff)
                                    ))))),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.one), 1)));
            }
            else
            {
                // Other case: kc = max(0.9·Fcr / (Act·fct,eff)·0.001, 0.5). The 0.001 factor is
                // written as a literal string constant rather than a numeric value.
                documentConstantValue = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.KC), vm.Kc),
                    new DocumentLaTeXMax( new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.one), 0.9, 1),
                        new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcr), vm.KcData.Fcr),
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Act), vm.Act),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.FceEff), vm.Fce_eff)
                            )),
                        new DocumentKConstantValue(Variables.Variable(EnumVariable.one), "0.001", true)), 
                        new DocumentConstantValue(Variables.Variable(EnumVariable.one), 0.5, 1)));
            }
            // kc is not recomputed from the displayed terms. The left-hand value comes straight
            // from vm.Kc, so the output relies on the result already being consistent with its
            // inputs.
            AddEquation(documentConstantValue);
            AddReference("1-1", "7.3.2 (2)");
        }
    }
}
