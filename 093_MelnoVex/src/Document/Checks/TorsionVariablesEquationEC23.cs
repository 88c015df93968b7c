/*
 * Lists the EC23 torsion input values as twelve expressions without units and joins them into one
 * line. The constructor adds eleven fixed entries, from Delta_d to theta, plus one final entry
 * chosen by whether EpsX is NaN. GetStringEquation relies on that count and that order.
 */
using System.Web.UI;
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TorsionVariablesEquationEC23: HtmlEquation
    {
        /// <summary>
        /// The output order is the order of these AddEquation calls.
        /// </summary>
        public TorsionVariablesEquationEC23(TorsionResultEC23VM resultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The local is reassigned for each value only after AddEquation has received the
            // previous one.
            var equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Delta_d), resultVM.Delta_d), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Ak), resultVM.Ak), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Uk), resultVM.Uk), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ConcreteArea), resultVM.Area), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ConcretePerimeter), resultVM.Perimeter), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fcd), resultVM.Fcd), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Asw), resultVM.Asw), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fywd), resultVM.Fywd), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Asl), resultVM.Asl), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fyd), resultVM.Fyd), UnitSystem.NONE);
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.theta), resultVM.Theta), UnitSystem.NONE);
            AddEquation(equation);
            // Exactly one of these two branches runs, so the twelfth entry is either the torsion
            // factor Nu or EpsX, never both.
            if (double.IsNaN(resultVM.EpsX))
            {
                // When EpsX is NaN, the Nu value is printed under the TorsionFactor symbol
                // instead.
                equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.TorsionFactor), resultVM.Nu), UnitSystem.NONE);
                AddEquation(equation);
            }
            else
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EpsX), resultVM.EpsX), UnitSystem.NONE);
                AddEquation(equation);
            }
        }

        /// <summary>
        /// Reads positions 0 through 11 by index, so adding or removing an expression in the
        /// constructor needs a matching change here. With fewer than twelve entries the indexing
        /// fails, and any extra entries are never printed.
        /// </summary>
        public override string GetStringEquation()
        {
            // Example: entries a, b and c would join as a; b; c. Each separator is a semicolon
            // followed by a space, and none follows the last entry.
            return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[7].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[8].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[9].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[10].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex + equations[11].GetStringEquation();
        }
    }
}
