/*
 * Builds the AASHTO factored torque line: Tu equals Mx plus Vu times Delta_d, all taken from the
 * view model, with no clause reference attached.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TuEquation : HtmlEquation
    {
        public TuEquation(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The tree is Plus(Mx, Times(Vu, Delta_d)), so only the shear term is scaled by the
            // eccentricity. For example, Mx 50, Vu 200 and Delta_d 0.1 show 50 + 200 × 0.1 beside
            // a Tu of 70.
            var documentEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tu), torsionResultVM.Tu),
                                                                                      new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.M_ux),
                                                                                                                                  torsionResultVM.Mx),
                                                                                                        new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vu),
                                                                                                                                                     torsionResultVM.Vu),
                                                                                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta_d),
                                                                                                                                                     torsionResultVM.Delta_d))), UnitSystem.NONE);
            AddEquation(documentEquationInLine);
        }
    }
}
