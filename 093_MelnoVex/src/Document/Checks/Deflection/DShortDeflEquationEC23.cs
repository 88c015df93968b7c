/*
 * Builds a one-line report equation for short-term deflection: uTOT times ksttOT, next to the
 * caller's precomputed dShort.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class DShortDeflEquationEC23 : HtmlEquation
    {
        public DShortDeflEquationEC23(double uTot, double ksttot, double dShort, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The product only prints the two factors. For example, uTot 4 and ksttot 1.5 show as
            // 4 × 1.5, and the left side shows whatever dShort was passed, such as 6.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.delta_short), dShort), 
                                                   new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.uTOT), uTot),
                                                                          new DocumentDoubleValue(Variables.Variable(EnumVariable.ksttOT), ksttot)), UnitSystem.NONE));
        }
    }
}
