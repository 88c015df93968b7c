/*
 * Writes the AASHTO utilization line U = |Vui| / Vri, passed through AppendPercentageFactor. It
 * differs from JointUtEquation in its variables and in using UnitSystem.NONE, and like it adds no
 * reference.
 */
namespace MelnoVex.Document.Checks
{
    using IxveTix;

    public class JointUtEquationAASHTO : HtmlEquation
    {
        public JointUtEquationAASHTO(Results.ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var equation0 = new DocumentEquationInLine(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.U),
                    value: shearResultVM.JointCheckVM.JointDetailedResult.U),
                AppendPercentageFactor(variables: variables, new DocumentLaTeXfraction(
                    new DocumentLaTeXAbs(
                        new DocumentDoubleValue(
                            this.Variables.Variable(EnumVariable.Vui),
                            value: shearResultVM.JointCheckVM.JointDetailedResult.Vui)),
                    new DocumentDoubleValue
                        (
                            this.Variables.Variable(EnumVariable.Vri),
                            value: shearResultVM.JointCheckVM.JointDetailedResult.Vri)
                )),
                UnitSystem.NONE)
                ;
            this.AddEquation(equation: equation0);
        }
    }
}
