/*
 * Builds a utilisation line: the absolute deflection w divided by its limit wLim. The caller
 * chooses all three symbols.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class UCDeflEquationEC23 : HtmlEquation
    {
        public UCDeflEquationEC23(EnumVariable ucVar, double uc, EnumVariable wVar, double w, EnumVariable wLimVar, double wLim, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The absolute value drops the deflection's sign. For example, w −12 and wLim 24 show
            // |−12| / 24 beside a uc of 0.5.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(ucVar), uc), 
                                                   new DocumentLaTeXDivide(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(wVar), w)), 
                                                                           new DocumentDoubleValue(Variables.Variable(wLimVar), wLim)), UnitSystem.NONE));
        }
    }
}
