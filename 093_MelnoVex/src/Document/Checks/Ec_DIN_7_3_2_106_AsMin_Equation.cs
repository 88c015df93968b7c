/*
 * Shows the intermediate value of the DIN 7.3.2 (106) minimum reinforcement check:
 * max(fct,eff·Ac,eff, k·fct,eff·Act), either as is or divided by AllLayersFyk. PresentEquation
 * computes the displayed number itself, while GetAsMinDocumentValue builds the matching formula
 * tree. Both use the same Numeric.IsZero test on AllLayersFyk, so the shown number and the formula
 * follow the same branch.
 */
namespace MelnoVex.Document.Checks
{
    using System;
    using MelnoVex.Results;
    using IxveTix;

    public class Ec_DIN_7_3_2_106_AsMin_Equation : HtmlEquation
    {
        /// <summary>
        /// The result view model is passed in directly, and the equation is built straight away in
        /// the constructor.
        /// </summary>
        public Ec_DIN_7_3_2_106_AsMin_Equation(MinLongReinfAsForCrackWidth_EC_DIN_VM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinLongReinfAsForCrackWidth_EC_DIN_VM vm)
        {
            IDocumentValue sigma_s_max = GetAsMinDocumentValue(vm);
            // This is the same maximum the formula shows; for example fct,eff = 2.9, Ac,eff =
            // 20000, k = 0.8 and Act = 30000 give max(58000, 69600) = 69600.
            double tmp = Math.Max(vm.Fce_eff * vm.Ac_eff, vm.K * vm.Fce_eff * vm.Act_DIN);

            DocumentEquationInLine equation = null;
            // When AllLayersFyk is zero the value is labelled σs,max and never divided, so no
            // division by zero occurs. Otherwise it becomes κt = tmp / fyk, for example 69600 /
            // 500 = 139.2.
            if (Numeric.IsZero(vm.AllLayersFyk))
            {
                // Only when _equationUnitSystem is NONE is the formula multiplied by a displayed
                // constant: 1000 in this branch and 10000 in the fyk branch. The left value is not
                // scaled in either case.
                if (_equationUnitSystem == UnitSystem.NONE)
                {
                    DocumentKConstantValue tmpDocumentKConstantValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.Times), 1000, 0, true);

                    equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS_max), tmp), new DocumentLaTeXTimes(sigma_s_max, tmpDocumentKConstantValue));
                }
                else
                {
                    equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS_max), tmp), sigma_s_max);
                }
            }
            else
            {
                if (_equationUnitSystem == UnitSystem.NONE)
                {
                    DocumentKConstantValue tmpDocumentKConstantValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.Times), 10000, 0, true);

                    equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kappa_t), tmp / vm.AllLayersFyk), new DocumentLaTeXTimes(sigma_s_max, tmpDocumentKConstantValue));
                }
                else
                {
                    equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kappa_t), tmp / vm.AllLayersFyk), sigma_s_max);
                }
            }

            AddEquation(equation);
            AddReference("DIN 2", "7.3.2 (106)");
        }

        /// <summary>
        /// Builds max(fct,eff·Ac,eff, k·fct,eff·Act), or, when fyk is non-zero, the same max with
        /// each term divided by fyk, using a separate fyk node for each divisor.
        /// </summary>
        private IDocumentValue GetAsMinDocumentValue(MinLongReinfAsForCrackWidth_EC_DIN_VM vm)
        {
            IDocumentValue k_t = new DocumentDoubleValue(Variables.Variable(EnumVariable.k_cr), vm.K);
            IDocumentValue fct_eff = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fct_eff), vm.Fce_eff);
            IDocumentValue ac_eff = new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), vm.Ac_eff);
            IDocumentValue act_DIN = new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), vm.Act_DIN);
            IDocumentValue fyk = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.AllLayersFyk);
            IDocumentValue fykSecond = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.AllLayersFyk);

            if (Numeric.IsZero(vm.AllLayersFyk))
            {
                return new DocumentLaTeXMax(new DocumentLaTeXTimes(fct_eff, ac_eff), new DocumentLaTeXTimes(k_t, fct_eff, act_DIN));
            }

            return new DocumentLaTeXMax(new DocumentLaTeXDivide(new DocumentLaTeXTimes(fct_eff, ac_eff), fyk),
                new DocumentLaTeXDivide(new DocumentLaTeXTimes(k_t, fct_eff, act_DIN), fykSecond));
        }
    }
}
