/*
 * Builds the w1_G_abs line: the absolute minus relative permanent deflection, plus the relative
 * part scaled by k_st_G.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class W1AbsDeflEquationEC23 : HtmlEquation
    {
        public W1AbsDeflEquationEC23(double uG_abs, double uG_rel, double kstG, double w1_abs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // uG_abs prints under the uG_tot symbol, and uG_rel appears in both terms. For
            // example, uG_abs 10, uG_rel 6 and kstG 1.5 give (10 − 6) + 6 × 1.5 = 13.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.w1_G_abs), w1_abs), 
                                                   new DocumentLaTeXPlus(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.uG_tot), uG_abs),
                                                                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.uG_rel), uG_rel)),
                                                                         new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.uG_rel), uG_rel),
                                                                         new DocumentDoubleValue(Variables.Variable(EnumVariable.k_st_G), kstG))), UnitSystem.NONE));
        }
    }
}
