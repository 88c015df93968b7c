/*
 * Builds the report line for cantilever deflection at distance x: one half times kappa times x
 * squared, times a shown 1000 factor, set equal to the caller's delta.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class DeltaCantileverDeflEquationEC23 : HtmlEquation
    {
        public DeltaCantileverDeflEquationEC23(double delta, double kappa, double x, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // Unlike the beam version, there is no span length, so the deflection grows with x².
            // For example, kappa 0.00001 and x 2 give 0.5 × 0.00001 × 4 × 1000 = 0.02. Doubling x
            // to 4 gives four times that, 0.08.
            var doubleVal = new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1), new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2)),
                                                   new DocumentDoubleValue(Variables.Variable(EnumVariable.kappa), kappa),
                                                    new DocumentLaTeXPower(new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(EnumVariable.X), x)),
                                                                                          new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2)),
                                                    new DocumentKConstantValue(Variables.Variable(EnumVariable.constant), "1000", true));

            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta), delta), doubleVal, UnitSystem.NONE));
        }
    }
}
