/*
 * Base for the variable lists of the minimum longitudinal spacing check. Subclass constructors
 * call CreateEquations, which adds the bar diameter, Dg, k2 and the resulting value as name =
 * value lines, labelling Dg with the subclass variable. GetStringEquation joins them with the
 * shared helper.
 */
using MelnoVex.Results;
using System;

namespace MelnoVex.Document.Checks
{
    public abstract class MinLongReinfSpacing_EquationVariables : HtmlEquation
    {

        protected abstract EnumVariable GetDgVariable();


        protected MinLongReinfSpacing_EquationVariables(DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
        }


        protected void CreateEquations(DetailingRulesResultVM detailingRulesResultVM)
        {
            // Only the first matching result is used; if there is none, no lines are added and the
            // string is built from an empty list.
            var equationVM = detailingRulesResultVM.Results.Find(c =>
            {
                return c is MinLongReinfSpacingVM;

            }) as MinLongReinfSpacingVM;

            if (equationVM != null)
            {
                // K1 and MinDistance are not listed here, even though the matching equation can
                // show them.
                DocumentEquation equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiL), equationVM.BarDiameter));
                AddEquation(equation);

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(GetDgVariable()), equationVM.Dg));
                AddEquation(equation);

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), equationVM.K2));
                AddEquation(equation);


                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.g_Diameter_of_coarsest_aggregates), equationVM.Value ));
                AddEquation(equation);
            }
        }


        public override String GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }

    }
}
