/*
 * Lists MinValue and Value of a MinColumnStirrupDiameterECVM result as two named entries, under
 * the same variable names used by the Nbn 9.5.3 equation. The entries are joined by the base-class
 * helper GetStringEquationUsingStringBuilder.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class Ec_Nbn_9_5_3_1_EquationVariables : HtmlEquation
    {
        public Ec_Nbn_9_5_3_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            // When no such result exists, nothing is added.
            MinColumnStirrupDiameterECVM stirrupDiameterEcVm1 = detailingRulesResultVM.Results.Find((c => c is MinColumnStirrupDiameterECVM)) as MinColumnStirrupDiameterECVM;
            if (stirrupDiameterEcVm1 == null)
                return;
            DocumentExpressValue documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Norm_LimitAchMin), stirrupDiameterEcVm1.MinValue));
            AddEquation(documentExpressValue);
            documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Norm_Ach), stirrupDiameterEcVm1.Value));
            AddEquation(documentExpressValue);
        }

        /// <summary>
        /// Joins the two entries in the order they were added: limit first, then value.
        /// </summary>
        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
