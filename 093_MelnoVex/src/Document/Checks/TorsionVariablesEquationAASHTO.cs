/*
 * Lists five torsion inputs from the AASHTO result (δd, A0, At, fyt and θ) as standalone
 * symbol-and-value expressions. GetStringEquation then joins them into one line.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks;
public class TorsionVariablesEquationAASHTO : HtmlEquation
{
    public TorsionVariablesEquationAASHTO(TorsionResultAASHTOVM resultVM,
        DocumentSettings documentSettings,
        Variables variables) : base(documentSettings, variables)
    {
        // The order of these AddEquation calls sets the index under which GetStringEquation reads
        // each value back.
        var expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta_d),
            resultVM.Delta_d));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.A0),
            resultVM.A0));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.At), resultVM.At));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyt),
            resultVM.Fyt));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta),
            resultVM.Theta));
        AddEquation(expression);
    }
        /// <summary>
        /// Reads equations[0] to equations[4] by index, putting a semicolon and a space between
        /// neighbours and nothing after the last, giving a line such as "a; b; c; d; e". It relies
        /// on the constructor having added at least these five in this order; an index past the end
        /// throws, and a sixth expression would be left out.
        /// </summary>
        public override string GetStringEquation()
    {
        return
            equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[4].GetStringEquation()
            ;
    }
}
