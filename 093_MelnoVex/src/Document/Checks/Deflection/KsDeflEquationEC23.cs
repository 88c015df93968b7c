/*
 * Builds the report line for k_s as a quadratic in the rhol8 value: 455 times rhoL squared, minus
 * 35 times rhoL, plus 1.6. It tags the line with a clause reference.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class KsDeflEquationEC23 : HtmlEquation
    {
        public KsDeflEquationEC23(double ks, double rhoL, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // This node is reused only inside the squared term. The linear term builds its own
            // node with the same symbol and value.
            var val = new DocumentDoubleValue(Variables.Variable(EnumVariable.rhol8), rhoL);

            // The tree nests as ((455·ρ²) − (35·ρ)) + 1.6. For example, rhoL 0.01 gives 0.0455 −
            // 0.35 + 1.6 = 1.2955, and rhoL 0 gives 1.6.
            var docVal = new DocumentLaTeXPlus(new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 455),
                                                                       new DocumentLaTeXPower(new DocumentLaTeXparen(val), new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2))),
                                                              new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 35),
                                                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.rhol8), rhoL))),
                                               new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1.6, 1));

            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_s), ks), docVal, UnitSystem.NONE));
            AddReference(string.Empty, "9.3.3 (1)");

        }
    }
}
