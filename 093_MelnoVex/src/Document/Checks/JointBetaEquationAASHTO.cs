/*
 * Builds the same Beta line as JointBetaEquation, |UpperN / (UpperN + LowerN)|, but reads the
 * values from the AASHTO shear result type. It attaches the same reference text, 6.2.5 (1).
 */
namespace MelnoVex.Document.Checks
{
    using IxveTix;

    public class JointBetaEquationAASHTO : HtmlEquation
    {
        public JointBetaEquationAASHTO(Results.ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The formula appears only when both UpperN and LowerN are nonzero by
            // Precision.IsZero. Otherwise the constructor adds no equation and no reference.
            if (!Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.UpperN) && !Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.LowerN))
            {
                // The absolute value wraps the whole fraction. With UpperN -20 and LowerN 60 the
                // expression is |-20 / (-20 + 60)| = |-0.5|, which shows as 0.5.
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
