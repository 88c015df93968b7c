/*
 * Builds the report line for k_i: zeta times the gross-to-cracked inertia ratio, plus (1 − zeta).
 * It then attaches the same clause reference used by the other deflection lines.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class KIDeflEquationEC23 : HtmlEquation
    {
        public KIDeflEquationEC23(double kI, double zeta, double IyGross, double IyCr, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The sum weights the inertia ratio by zeta and adds the remainder 1 − zeta. For
            // example, zeta 0.6 with IyGross/IyCr = 3 gives 1.8 + 0.4 = 2.2. Zeta 0 gives exactly
            // 1.
            var denum = new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Zeta), zeta),
                                                        new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.i_yGross), IyGross),
                                                                                  new DocumentDoubleValue(Variables.Variable(EnumVariable.i_yCr), IyCr))),
                                              new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1),
                                                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Zeta), zeta))));

            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_i), kI), denum, UnitSystem.NONE));
            // The clause reference is added after the equation, and its first argument is left
            // empty.
            AddReference(string.Empty, "9.3.3 (1)");
        }
    }
}
