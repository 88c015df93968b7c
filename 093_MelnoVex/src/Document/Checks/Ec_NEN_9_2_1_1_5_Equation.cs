/*
 * Renders the check for a BridgeMinLongReinfDiameterECVM result as CheckValue equal to LimitValue
 * over Value, as a percentage, followed by a code reference. Unlike the neighbouring equations,
 * the work is deferred. The constructor only stores the results object, and the base class's
 * OnInitilize hook later triggers the lookup and the rendering.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using MelnoVex.Document.Checks;

namespace MelnoVex.Document.Checks
{
    public class Ec_NEN_9_2_1_1_5_Equation : HtmlEquation
    {
        /// <summary>
        /// Kept only so that PresentEquation can search it once OnInitilize runs.
        /// </summary>
        private readonly DetailingRulesResultVM _detailingRulesResultVM;

        public Ec_NEN_9_2_1_1_5_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            _detailingRulesResultVM = detailingRulesResultVM;
        }

        protected override void OnInitilize()
        {
            PresentEquation();
        }

        private void PresentEquation()
        {
            // If no such result is present, nothing is added, not even the reference.
            BridgeMinLongReinfDiameterECVM longReinfDiameterEcVm = _detailingRulesResultVM.Results.Find((c => c is BridgeMinLongReinfDiameterECVM)) as BridgeMinLongReinfDiameterECVM;
            if (longReinfDiameterEcVm == null)
                return;
            // LimitValue is the numerator and Value the denominator, which is the reverse of the
            // required-over-limit layout used for the stirrup spacing checks.
            DocumentLaTeXfraction fraction = new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Norm_LimitAchMin), longReinfDiameterEcVm.LimitValue), new DocumentDoubleValue(Variables.Variable(EnumVariable.Norm_Ach), longReinfDiameterEcVm.Value));
            double checkValue = longReinfDiameterEcVm.CheckValue;
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), checkValue), HtmlEquation.AppendPercentageFactor(Variables, fraction));
            AddEquation(equation);
            AddReference("\x004e\x0045\x004e \x0031\x002d\x0031", "9.2.1.1 (5)");
        }
    }
}
