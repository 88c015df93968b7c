using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class JointVriEquationAASHTO : HtmlEquation
    {
        #region Constructors

        public JointVriEquationAASHTO(ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Vri on the left is the stored result, not a product computed here. Vni is the same
            // field that JointVniEquationAASHTO displays.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VRI), shearResultVM.JointCheckVM.JointDetailedResult.Vri),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.RESISTANCE_FACTOR), shearResultVM.JointCheckVM.JointDetailedResult.ResistanceFactor),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SHEAR_RESULT_VNI), shearResultVM.JointCheckVM.JointDetailedResult.Vni)));

            AddEquation(equation);

            AddReference("5.7.4.3-1");
        }

        #endregion Constructors
    }
}
