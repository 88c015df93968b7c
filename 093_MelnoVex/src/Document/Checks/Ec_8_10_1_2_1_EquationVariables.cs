/*
 * Lists the values used in the pre-tensioned tendon spacing check as separate expressions. Each
 * conditional entry follows the rules that decide whether the matching term appears in that
 * check's equation. The base class helper joins them.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_8_10_1_2_1_EquationVariables : HtmlEquation
    {
        public Ec_8_10_1_2_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // If no MinPreTendonsSpacingECVM is found, the list stays empty.
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinPreTendonsSpacingECVM) as MinPreTendonsSpacingECVM;
            if (resultVm != null)
            {
                var documentEquationInLine = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.ductDiameter), resultVm.DuctDiameter));
                AddEquation(documentEquationInLine);
                // k1 is listed only when it differs from 1, the same test that keeps the k1 factor
                // in the equation.
                if (!Numeric.AreEquals(resultVm.K1, 1))
                {
                    documentEquationInLine = new DocumentExpressValue(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), resultVm.K1));
                    AddEquation(documentEquationInLine);
                }
                documentEquationInLine = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.C_min_without_k), resultVm.MinDistance));
                AddEquation(documentEquationInLine);

                // dg and K2 are listed together, and only when both are positive; if either is
                // zero or negative, neither appears.
                if (Numeric.IsMore(resultVm.Dg, 0) && Numeric.IsMore(resultVm.K2,0))
                {
                    documentEquationInLine = new DocumentExpressValue(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), resultVm.Dg));
                    AddEquation(documentEquationInLine);
                    documentEquationInLine = new DocumentExpressValue(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.K_min), resultVm.K2));
                    AddEquation(documentEquationInLine);
                }
                // The spacing value is listed only when positive.
                if (Numeric.IsMore(resultVm.Value,0))
                {
                    documentEquationInLine = new DocumentExpressValue(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.MinPreTendonsSpacing_EC), resultVm.Value));
                    AddEquation(documentEquationInLine);
                }
            }
        }

        /// <summary>
        /// Joins the collected expressions through the shared base helper.
        /// </summary>
        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
