/*
 * Lists the inputs of the shear stirrup spacing check for a MaxShearStirrupsDistanceEC_NF_VM
 * result as separate named entries and joins them into one line. The constructor adds the entries
 * in the order required spacing, D, Alfa, H. GetStringEquation appends each entry's string
 * followed by a semicolon and a space.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using System.Linq;
using System.Text;

namespace MelnoVex.Document.Checks
{
    public class Ec_NF_9_2_2_6_EquationVariables : HtmlEquation
    {
        public Ec_NF_9_2_2_6_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            // The search looks for the NF subtype directly. When it is missing, no entries are
            // added and GetStringEquation returns an empty string.
            MaxShearStirrupsDistanceEC_NF_VM stirrupsDistanceEcNfVm = detailingRulesResultVM.Results.Find((c => c is MaxShearStirrupsDistanceEC_NF_VM)) as MaxShearStirrupsDistanceEC_NF_VM;
            if (stirrupsDistanceEcNfVm == null)
                return;
            DocumentExpressValue documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.swReq), stirrupsDistanceEcNfVm.Value));
            AddEquation(documentExpressValue);
            documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.D), stirrupsDistanceEcNfVm.D));
            AddEquation(documentExpressValue);
            documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alfa), stirrupsDistanceEcNfVm.Alpha));
            AddEquation(documentExpressValue);
            // H is listed because it selects between the simplified and the shared spacing formula
            // in Ec_NF_9_2_2_6_Equation.
            documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.H), stirrupsDistanceEcNfVm.H));
            AddEquation(documentExpressValue);
        }

        /// <summary>
        /// Loops over whatever entries were added instead of fixed indexes, so the four values come
        /// out in constructor order.
        /// </summary>
        public override string GetStringEquation()
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (DocumentEquation equation in equations)
                stringBuilder.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            return stringBuilder.ToString();
        }
    }
}
