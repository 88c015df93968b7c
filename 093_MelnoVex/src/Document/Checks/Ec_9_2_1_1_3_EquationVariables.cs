/*
 * Lists Areq and Ac as name = value lines for the maximum reinforcement area check, using the
 * first MaxReinfAreaECVM in the results; if none is found, the list stays empty.
 */
using MelnoVex.Results;
using System;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_2_1_1_3_EquationVariables : HtmlEquation
    {

        public Ec_9_2_1_1_3_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
            var equationVM = detailingRulesResultVM.Results.Find(c => c is MaxReinfAreaECVM) as MaxReinfAreaECVM;
            if (equationVM != null)
            {
                DocumentEquation equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Areq), equationVM.Value));
                AddEquation(equation);

                // Ac uses the area variable switched to ASTRAND, matching the equation that
                // divides by it.
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.A).ChangeSettingsUnitTo(Variables.Units.ASTRAND), equationVM.Ac));
                AddEquation(equation);
            }           
        }


        public override String GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }

    }
}
