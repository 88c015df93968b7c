/*
 * Lists the input values behind the BS 9.5.3 (3) stirrup checks as a row of name = value items.
 * The constructor reads the first MaxStirrupsDistanceColumnEC_BS_VM from the results. It passes
 * the first five values to AddEquation and collects the rest in equations2ndLine.
 * GetStringEquation joins both groups in that order. With no matching result both groups stay
 * empty and the string is empty.
 */
namespace MelnoVex.Document.Checks
{
    using System.Collections.Generic;
    using System.Text;
    using MelnoVex.Document;
    using MelnoVex.Results;

    public class Ec_BS_9_5_3_3_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Holds the values written after those passed to AddEquation; GetStringEquation reads it
        /// only after the inherited equations collection.
        /// </summary>
        private readonly List<DocumentEquation> equations2ndLine = new List<DocumentEquation>();
        public Ec_BS_9_5_3_3_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            MaxStirrupsDistanceColumnEC_BS_VM vm = detailingRulesResultVM.Results.Find(c => c is MaxStirrupsDistanceColumnEC_BS_VM) as MaxStirrupsDistanceColumnEC_BS_VM;
            if (vm != null)
            {
                var equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), vm.Asw));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.StirrupLength), vm.StirrupLength));
                AddEquation(equation);
                // s here, and Ac two steps later, are shown in the LCROSSD display unit instead of
                // the variable's own unit setting.
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.S).ChangeSettingsUnitTo(Variables.Units.LCROSSD), vm.S));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), vm.Fyd));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac).ChangeSettingsUnitTo(Variables.Units.LCROSSD), vm.Ac));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), vm.Fcd));
                equations2ndLine.Add(equation);
                // The last two items depend on the section shape: b0 and h0 for a rectangle, D0
                // and the αn value otherwise.
                if (vm.IsRectangle)
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.b0), vm.B0));
                    equations2ndLine.Add(equation);
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.h0), vm.H0));
                    equations2ndLine.Add(equation);
                }
                else
                {
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.D0), vm.D0));
                    equations2ndLine.Add(equation);
                    equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaN_min), vm.AlphaN));
                    equations2ndLine.Add(equation);
                }
            }
        }

        /// <summary>
        /// Every item, including the last, is followed by a semicolon and a space, so a non-empty
        /// result ends with that separator; for example, items A and B give A, separator, B,
        /// separator.
        /// </summary>
        public override string GetStringEquation()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var equation in equations)
            {
                sb.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            }
            foreach (var equation in equations2ndLine)
            {
                sb.Append(equation.GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex);
            }
            return sb.ToString();
        }
    }
}
