/*
 * Builds the total-deflection line as w1 plus w2 plus wc. The caller names the result symbol and
 * the first two symbols.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class W12cQpDeflEquationEC23 : HtmlEquation
    {
        public W12cQpDeflEquationEC23(EnumVariable resultVar, double w12c, EnumVariable w1Var, double w1, EnumVariable w2Var, double w2, double wc, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The wc term always prints under the fixed wc symbol, whatever symbols the caller
            // passes. The sum nests as (w1 + w2) + wc; for example, 5 + 3 + 1 = 9.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(resultVar), w12c), 
                                                   new DocumentLaTeXPlus(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(w1Var), w1),
                                                                                               new DocumentDoubleValue(Variables.Variable(w2Var), w2)),
                                                                         new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc)), UnitSystem.NONE));
        }
    }
}
