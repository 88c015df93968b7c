using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_7_2_6_EquationVariables : HtmlEquation
    {
        public AASHTO_5_7_2_6_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var code = detailingRulesResultVM.Results.Find(c => c is MaxSpacingTransvReinfAASHTOVM) as MaxSpacingTransvReinfAASHTOVM;
            if (code != null)
            {
                DocumentExpressValue exp = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SPACING_OF_TRANSV_BARS), code.Value));
                AddEquation(exp);
                exp = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.dv), code.Dv));
                AddEquation(exp);
            }
        }

        /// <summary>
        /// Joins every equation added in the constructor through
        /// GetStringEquationUsingStringBuilder.
        /// </summary>
        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
