/*
 * Shows the DIN 7.3.2 (106) check value as min(AsMinSigmaValue, max term) over LimitValue, wrapped
 * by AppendPercentageFactor. The max term is recomputed here the same way as in
 * Ec_DIN_7_3_2_106_AsMin_Equation, and the left number is read from vm.CheckValue.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;
    using System;

    public class Ec_DIN_7_3_2_106_Equation : HtmlEquation
    {
        public Ec_DIN_7_3_2_106_Equation(MinLongReinfAsForCrackWidth_EC_DIN_VM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinLongReinfAsForCrackWidth_EC_DIN_VM vm)
        {
            double tmp = Math.Max(vm.Fce_eff * vm.Ac_eff, vm.K * vm.Fce_eff * vm.Act_DIN);
            IDocumentValue right = null;
            if (Numeric.IsZero(vm.AllLayersFyk))
            {
                right = new DocumentLaTeXfraction(new DocumentLaTeXMin(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asref), vm.AsMinSigmaValue),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS_max), tmp)),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.f_res), vm.LimitValue));
            }
            else
            {
                // With a non-zero fyk all three operands are divided by it, which leaves the ratio
                // unchanged. For example, 60000, 69600 and 80000 give 60000/80000 = 0.75; with fyk
                // = 500 they become 120, 139.2 and 160, and 120/160 is again 0.75.
                right = new DocumentLaTeXfraction(new DocumentLaTeXMin(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaS), vm.AsMinSigmaValue / vm.AllLayersFyk),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Kappa_t), tmp / vm.AllLayersFyk)),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiMinTotalAs), vm.LimitValue / vm.AllLayersFyk));
            }

            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), vm.CheckValue),
                AppendPercentageFactor(Variables, right));
            
            AddEquation(equation);
            AddReference("DIN 2", "7.3.2 (106)");
        }
    }
}
