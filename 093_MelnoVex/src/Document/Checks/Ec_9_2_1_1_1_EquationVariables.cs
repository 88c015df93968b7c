/*
 * Lists the inputs of the minimum reinforcement area check (Bt, D, Fctm, Fyk and Areq) as name =
 * value lines from the first MinReinfAreaEC_Standard_VM in the results. GetStringEquation can
 * prefix the list with a translated unit label and the component id. It ends every line with a
 * semicolon and a space.
 */
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Text;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_2_1_1_1_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Stays -1 unless presentUnitId is true and the VM passes the early return; only values
        /// above zero print a prefix.
        /// </summary>
        private readonly int unitId = -1;

        public Ec_9_2_1_1_1_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, bool presentUnitId, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var equationVM = detailingRulesResultVM.Results.Find(c => c is MinReinfAreaEC_Standard_VM) as MinReinfAreaEC_Standard_VM;
            if (equationVM != null)
            {
                // Zero required and limit areas with a CheckValue that is not at most 1 list
                // nothing. Returning before unitId is set leaves the whole output string empty.
                if (Numeric.IsZero(equationVM.Value) && Numeric.IsZero(equationVM.LimitValue) && !Numeric.IsLessOrEqual(equationVM.CheckValue, 1))
                {
                    return;
                }

                if (presentUnitId)
                {
                    unitId = equationVM.IdCompoment;
                }

                DocumentEquation equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.B_t), equationVM.Bt));
                AddEquation(equation);

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.D), equationVM.D));
                AddEquation(equation);

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), equationVM.Fctm));
                AddEquation(equation);

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), equationVM.Fyk));
                AddEquation(equation);

                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Areq), equationVM.Value));
                AddEquation(equation);
            }
        }


        public override String GetStringEquation()
        {
            var builder = new System.Text.StringBuilder();
            // An id of 0 or below prints no prefix; an id of 3 yields the translated unit text, a
            // space, then 3, a semicolon and a space.
            if (unitId>0)
            {
                var str = new VALTETIAStringItConsistsOf(new List<VALTETIAString>() { new VALTETIAStringTranslate("GUI_Unit"), new VALTETIAStringDoesNotTranslate(" "),
                    new VALTETIAStringDoesNotTranslate(unitId.ToString()+Symbols.Semicolon.Tex+Symbols.Space.Tex)});
                builder.Append(str.Value);
            }

            foreach (DocumentEquation equation in equations)
            {
                // The separator follows the last line too, so a non-empty result always ends with
                // a semicolon and a space.
                builder.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex+ Symbols.Space.Tex);
            }
            return builder.ToString();
        }
    }
}
