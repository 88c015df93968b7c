/*
 * Renders the joint shear resistance VRdci as one inline equation for the HTML report and attaches
 * clause 6.2.5 (1). Every number shown, VRdci on the left included, is read from
 * JointCheckVM.JointDetailedResult. Nothing is computed here, so editing the displayed formula
 * leaves the reported result unchanged. The shape of the right side depends on the sign of Sigman.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class JointVRdciEquation : HtmlEquation
    {
        #region Constructors

        public JointVRdciEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentEquationInLine equation;
            // When Sigman is at or above zero, both terms are shown: C·Fctd plus Mi·Sigman. For
            // example, Sigman = 0 still takes this branch, while Sigman = -0.4 falls to the else
            // branch.
            if (Numeric.IsMoreOrEqual(shearResultVM.JointCheckVM.JointDetailedResult.Sigman, 0))
            {
                equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.VRD_CI), shearResultVM.JointCheckVM.JointDetailedResult.VRdci),
                    new DocumentLaTeXPlus(
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CRdc), shearResultVM.JointCheckVM.JointDetailedResult.C),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd), shearResultVM.JointCheckVM.JointDetailedResult.Fctd)),
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_EMAX), shearResultVM.JointCheckVM.JointDetailedResult.Mi),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SIGMA_N), shearResultVM.JointCheckVM.JointDetailedResult.Sigman))));
            }
            else
            {
                // For negative Sigman the C·Fctd term is dropped, and only Mi·Sigman is shown
                // beside the stored VRdci.
                equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.VRD_CI), shearResultVM.JointCheckVM.JointDetailedResult.VRdci),
                    new DocumentLaTeXTimes(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_EMAX), shearResultVM.JointCheckVM.JointDetailedResult.Mi),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.SIGMA_N), shearResultVM.JointCheckVM.JointDetailedResult.Sigman)));
            }

            AddEquation(equation);
            AddReference("6.2.5 (1)");
        }

        #endregion Constructors
    }
}
