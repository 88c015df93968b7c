/*
 * Shows the Beta line of a joint check as the inline equation Beta = |UpperN / (UpperN + LowerN)|,
 * taking each symbol's value from the joint's detailed shear result, and tags it with reference
 * 6.2.5 (1). The Beta value printed on the left is read from the result and is not recomputed from
 * the fraction.
 */
namespace MelnoVex.Document.Checks
{
    using IxveTix;

    public class JointBetaEquation : HtmlEquation
    {
        public JointBetaEquation(Results.ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Both UpperN and LowerN must be nonzero under Precision.IsZero. If either is zero,
            // nothing is added, not even the reference, and the object holds no equation.
            if (!Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.UpperN) && !Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.LowerN))
            {
                // With UpperN 30 and LowerN 10, the printed fraction reads 30 / (30 + 10), which
                // works out to 0.75 beside the stored Beta.
                var equation0 = new DocumentEquationInLine(
                    new DocumentDoubleValue(
                        this.Variables.Variable(EnumVariable.Beta),
                        value: shearResultVM.JointCheckVM.JointDetailedResult.Beta),
                    new DocumentLaTeXAbs(
                        new DocumentLaTeXfraction(
                            new DocumentDoubleValue(
                                this.Variables.Variable(EnumVariable.UpperN),
                                value: shearResultVM.JointCheckVM.JointDetailedResult.UpperN),
                            new DocumentLaTeXPlus(
                                new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.UpperN),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.UpperN),
                                new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.LowerN),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.LowerN)))),
                    UnitSystem.NONE);
                this.AddEquation(equation: equation0);
                this.AddReference("6.2.5 (1)");
            }
        }
    }
}
