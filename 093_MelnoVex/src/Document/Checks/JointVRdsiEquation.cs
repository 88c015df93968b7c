/*
 * Renders the reinforcement part of joint resistance, VRdsi = Rho·Fywd·(Mi·sin Alpha + cos Alpha),
 * as an inline equation. It cites clause 6.2.5 (1), the same clause used for VRdci. All values,
 * VRdsi included, are taken from JointDetailedResult rather than calculated.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class JointVRdsiEquation : HtmlEquation
    {
        #region Constructors

        public JointVRdsiEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Alpha is displayed twice, inside the sine and inside the cosine, from the same
            // stored field. The paren node keeps the sum grouped, so the product reads as Rho·Fywd
            // times the whole bracket. Rho alone is built with an extra argument 2.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRD_SI), shearResultVM.JointCheckVM.JointDetailedResult.VRdsi),
                new DocumentLaTeXTimes(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_RHO), shearResultVM.JointCheckVM.JointDetailedResult.Rho, 2),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_FYWD), shearResultVM.JointCheckVM.JointDetailedResult.Fywd),
                            new DocumentLaTeXparen(
                                new DocumentLaTeXPlus(
                                    new DocumentLaTeXTimes(
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_EMAX), shearResultVM.JointCheckVM.JointDetailedResult.Mi),
                                        new DocumentLaTeXSin(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), shearResultVM.JointCheckVM.JointDetailedResult.Alpha), 1)),
                                    new DocumentLaTeXCos(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), shearResultVM.JointCheckVM.JointDetailedResult.Alpha), 1))
                                )
                        ));

            AddEquation(equation);
            AddReference("6.2.5 (1)");
        }

        #endregion Constructors
    }
}
