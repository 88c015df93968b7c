/*
 * Builds the w1 line as the permanent deflection times k_st_G, with the result supplied by the
 * caller.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class W1DeflEquationEC23 : HtmlEquation
    {
        public W1DeflEquationEC23(double uPerm, double kstG, double w1, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // uPerm prints under the uG_rel symbol. For example, 6 × 1.5 shows beside a w1 of 9.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.w1), w1),
                                           new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.uG_rel), uPerm),
                                                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.k_st_G), kstG)), UnitSystem.NONE));
        }
    }
}
