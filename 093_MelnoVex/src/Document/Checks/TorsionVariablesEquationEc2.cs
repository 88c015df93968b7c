/*
 * Lists ten torsion inputs from the result (δd, Ak, uk, tefi, fctd, Asw, fywd, Asl, fyd and θ) as
 * separate symbol-and-value expressions. GetStringEquation then joins them into one line. The
 * class follows the same pattern as the AASHTO variables class, with a different set and count of
 * values.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks;

public class TorsionVariablesEquationEc2 : HtmlEquation
{
    public TorsionVariablesEquationEc2(TorsionResultVM resultVM,
        DocumentSettings documentSettings,
        Variables variables) : base(documentSettings, variables)
    {
        // The expression variable is reassigned for each value. Only the call order matters, since
        // it fixes the index each value gets in the equations list.
        var expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta_d),
            resultVM.Delta_d));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak),
            resultVM.Ak));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Uk),
            resultVM.Uk));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tefi),
            resultVM.Tefi));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd),
            resultVM.Fctd));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw),
            resultVM.Asw));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd),
            resultVM.Fywd));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asl),
            resultVM.Asl));
        AddEquation(expression);

        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd),
            resultVM.Fyd));
        AddEquation(expression);

        // θ is added last, at index 9, which GetStringEquation appends without a trailing
        // separator.
        expression = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta),
            resultVM.Theta));
        AddEquation(expression);
    }

    /// <summary>
    /// Concatenates equations[0] through equations[9] with a semicolon and a space between each
    /// pair, so the ten values print as one run such as "a; b; …; j". The indices are hard-coded.
    /// Removing a value from the constructor makes an index run past the end and throw, and an
    /// eleventh value would not appear, so the constructor and this method have to change together.
    /// </summary>
    public override string GetStringEquation()
    {
        return
            equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[7].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[8].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
            equations[9].GetStringEquation()
            ;
    }
}
