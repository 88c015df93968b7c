/*
 * Renders the joint resistance VRdi as an inline equation, the smaller of VRdci + VRdsi and
 * 0.5·Nu·Fcd, and cites clause 6.2.3 (1). VRdi and every operand come from JointDetailedResult, so
 * the left side is the stored value, not a minimum worked out here.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class JointVRdiEquation : HtmlEquation
    {
        #region Constructors

        public JointVRdiEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRD_I), shearResultVM.JointCheckVM.JointDetailedResult.VRdi),
                new DocumentLaTeXMin(
                            new DocumentLaTeXPlus(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRD_CI), shearResultVM.JointCheckVM.JointDetailedResult.VRdci),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRD_SI), shearResultVM.JointCheckVM.JointDetailedResult.VRdsi)),
                            new DocumentLaTeXTimes(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.UNIT_CONVERSION), 0.5, 1),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_NU), shearResultVM.JointCheckVM.JointDetailedResult.Nu),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), shearResultVM.JointCheckVM.JointDetailedResult.Fcd))));

            AddEquation(equation);
            AddReference("6.2.3 (1)");
        }

        #endregion Constructors
    }
}
