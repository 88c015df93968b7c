/*
 * Lists two inputs of the column stirrup spacing check, the result's Value and its MinDiameter, as
 * plain value statements. It then joins them into a single string separated by semicolons.
 */
using System.Text;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_5_3_3_EquationVariables : HtmlEquation
    {

        public Ec_UNE_9_5_3_3_EquationVariables(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // If the detailing results hold no MaxStirrupsDistanceColumnECVM, no entries are added
            // and GetStringEquation returns an empty string.
            if (detailingRulesResultVM.Results.Find(c => c is Results.MaxStirrupsDistanceColumnECVM) is Results.MaxStirrupsDistanceColumnECVM vm) {
                var equation1 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.W_RD), vm.Value));
                AddEquation(equation1);
                var equation2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.PHI), vm.MinDiameter));
                AddEquation(equation2);
            }
        }

        public override string GetStringEquation()
        {
            StringBuilder str = new StringBuilder();
            foreach (var equation in equations)
            {
                // Every entry, including the last, is followed by a semicolon and a space, so two
                // entries give "a; b; ".
                str.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            }
            return str.ToString();
        }
    }
}
