/*
 * Writes the utilization line U = |VEdi| / VRdi from the joint's detailed result, passes the
 * fraction through AppendPercentageFactor, and builds the equation with UnitSystem.METRIC. No
 * reference is attached.
 */
namespace MelnoVex.Document.Checks
{

    using IxveTix;

    public class JointUtEquation : HtmlEquation
    {
        public JointUtEquation(Results.ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var equation0 = new DocumentEquationInLine(
                new DocumentDoubleValue(
                    this.Variables.Variable(EnumVariable.U),
                    value: shearResultVM.JointCheckVM.JointDetailedResult.U),
                AppendPercentageFactor(variables: variables, new DocumentLaTeXfraction(
                    new DocumentLaTeXAbs(
                            new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.VEdi),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.VEdi)),
                    new DocumentDoubleValue
                        (
                            this.Variables.Variable(EnumVariable.VRdi),
                            value: shearResultVM.JointCheckVM.JointDetailedResult.VRdi)
                )),
                UnitSystem.METRIC);
            this.AddEquation(equation: equation0);
        }
    }
}
