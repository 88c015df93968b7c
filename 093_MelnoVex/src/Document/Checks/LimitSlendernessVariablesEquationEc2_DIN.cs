/*
 * Lists the inputs of the limit-slenderness check as a single row: Ac first, then the radii of
 * gyration and the M0Eqp moments of both directions. In main-axis calculation these are tagged
 * with the Y and Z variables. Otherwise the Z direction's values take the plain variables and the
 * Y direction's values take the Prop variables. Either branch adds exactly five equations, which
 * GetStringEquation joins in insertion order.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LimitSlendernessVariablesEquationEc2_DIN : HtmlEquation
    {
        public LimitSlendernessVariablesEquationEc2_DIN(SecondOrderEffectResultECVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentEquation equation;

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), secondOrderEffectResultVM.Ac));
            AddEquation(equation);

            // Both branches add radii before moments, so indexes 1 to 4 hold the same kinds of
            // value in either mode.
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iy), secondOrderEffectResultVM.DirY.Gyration_i));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Gyration_iz), secondOrderEffectResultVM.DirZ.Gyration_i));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0EqpY), (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M0Eqp));
                AddEquation(equation);
                equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0EqpZ), (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M0Eqp));
                AddEquation(equation);
                // Returning here keeps the plain and Prop variables out of main-axis output; the
                // list still holds five entries.
                return;
            }

            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.gyration_i), secondOrderEffectResultVM.DirZ.Gyration_i));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.gyration_iProp), secondOrderEffectResultVM.DirY.Gyration_i));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0Eqp), (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionECVM).M0Eqp));
            AddEquation(equation);
            equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.M0EqpProp), (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionECVM).M0Eqp));
            AddEquation(equation);
        }

        /// <summary>
        /// Puts a semicolon and a space after each of the five equations, including the last, so
        /// the row ends in a separator. It depends on the constructor having added exactly five, at
        /// indexes 0 to 4.
        /// </summary>
        public override string GetStringEquation()
        {
            return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
                 equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex;
        }
    }
}
