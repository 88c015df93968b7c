/*
 * Builds the report line for beam deflection at position x along a span of length L, from
 * curvature kappa. The right side is one half times kappa times (L·x − x²) times a shown 1000
 * factor. The left side is the delta the caller has already computed.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class DeltaBeamDeflEquationEC23 : HtmlEquation
    {
        public DeltaBeamDeflEquationEC23(double delta, double kappa, double x, double l, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The 1/2, the exponent 2 and the 1000 are constant nodes, so they print as fixed
            // numbers. Kappa, L and x print with their variable symbols and values. The x value is
            // wrapped in parentheses before it is squared.
            var doubleVal = new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1), new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2)),
                                                   new DocumentDoubleValue(Variables.Variable(EnumVariable.kappa), kappa),
                                                    new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.L), l),
                                                                                                                   new DocumentDoubleValue(Variables.Variable(EnumVariable.X), x)),
                                                                                                  new DocumentLaTeXPower(new DocumentLaTeXparen(new DocumentDoubleValue(Variables.Variable(EnumVariable.X), x)),
                                                                                                                          new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2)))),
                                                    new DocumentKConstantValue(Variables.Variable(EnumVariable.constant), "1000", true));

            // L·x − x² is zero at x = 0 and at x = L, and largest at x = L/2. For example, kappa
            // 0.00001, L 6 and x 3 give 0.5 × 0.00001 × (18 − 9) × 1000 = 0.045.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta), delta), doubleVal, UnitSystem.NONE));
        }
    }
}
