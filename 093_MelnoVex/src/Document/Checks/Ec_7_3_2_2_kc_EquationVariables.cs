/*
 * Lists the input values behind the kc equation as separate expressions for the minimum
 * reinforcement result. It uses the same IsVertical split as the kc equation, so each variable
 * shown there has a matching value here. Joining is done by the base class's string builder
 * helper.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_7_3_2_2_kc_EquationVariables : HtmlEquation
    {
        public Ec_7_3_2_2_kc_EquationVariables(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // Without a MinLongReinfAsForCrackWidthVM in the results, the list stays empty.
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinLongReinfAsForCrackWidthVM) as MinLongReinfAsForCrackWidthVM;

            if (resultVm != null)
            {
                DocumentExpressValue documentConstantValue;
                // Vertical case: sigma_c, then k1 when it qualifies, then h, h* and fct,eff,
                // matching the terms of the min form.
                if (resultVm.KcData.IsVertical)
                {
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_c), resultVm.KcData.SigmaC));
                    AddEquation(documentConstantValue);
                    // k1 is listed only when it lies within 0.001 of 1.5. For example, 1.5004 is
                    // listed, while 1.0 or 1.51 are not.
                    if (Numeric.AreEquals(resultVm.KcData.K1,1.5, 0.001))
                    {
                        documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), resultVm.KcData.K1));
                        AddEquation(documentConstantValue);
                    }
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), resultVm.KcData.H));
                    AddEquation(documentConstantValue);
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.H_star), resultVm.KcData.HStar));
                    AddEquation(documentConstantValue);
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.FceEff), resultVm.Fce_eff));
                    AddEquation(documentConstantValue);
                }
                else
                {
                    // Other case: Fcr, Act and fct,eff, the three inputs of the max form.
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcr), resultVm.KcData.Fcr));
                    AddEquation(documentConstantValue);
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Act), resultVm.Act));
                    AddEquation(documentConstantValue);
                    documentConstantValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.FceEff), resultVm.Fce_eff));
                    AddEquation(documentConstantValue);
                }
            }
        }

        /// <summary>
        /// Joining is delegated to the base helper over the same equations list the constructor
        /// filled.
        /// </summary>
        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
