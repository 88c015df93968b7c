/*
 * Builds the governing utilisation line as the maximum of three caller-named utilisations, for
 * characteristic, frequent and quasi-permanent values.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class UCMaxDeflEquationEC23 : HtmlEquation
    {
        public UCMaxDeflEquationEC23(EnumVariable ucVar, double uc, EnumVariable ucCharVar, double ucChar, EnumVariable ucFreqVar, double ucFreq, EnumVariable ucQpVar, double ucQp, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The result uc is supplied, not taken from the max. For example, inputs 0.4, 0.7 and
            // 0.6 make the max show those three, with a uc of 0.7 expected.
            AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(ucVar), uc), 
                                                   new DocumentLaTeXMax(new DocumentDoubleValue(Variables.Variable(ucCharVar), ucChar), 
                                                                        new DocumentDoubleValue(Variables.Variable(ucFreqVar), ucFreq),
                                                                        new DocumentDoubleValue(Variables.Variable(ucQpVar), ucQp)), UnitSystem.NONE));
            
        }
    }
}
