/*
 * Documents the joint's VEdi value, either as a worked formula from Beta, VEd, Z and B_i or as the
 * bare stored value when Beta is zero. Both paths end by attaching reference 6.2.5 (1). In the
 * formula path two lines are added in order: first the fraction multiplied by a K constant shown
 * as 1000 with UnitSystem.METRIC, then the same fraction alone with UnitSystem.NONE.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class JointVEdiEquation : HtmlEquation
    {
        public JointVEdiEquation(Results.ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Precision.IsZero on Beta picks the branch. Beta is the only value tested here, and
            // none of Z, Bi or Ved are checked.
            if (!Precision.IsZero(shearResultVM.JointCheckVM.JointDetailedResult.Beta))
            {
                // First line: VEdi = (Beta · VEd) / (Z · B_i) × K. With Beta 0.5, Ved 200, Z 0.4
                // and Bi 0.3 the fraction is 100 / 0.12 ≈ 833.3, shown times the K constant
                // written as "1000".
                var equation0 = new DocumentEquationInLine(
                    new DocumentDoubleValue(
                        this.Variables.Variable(EnumVariable.VEdi),
                        value: shearResultVM.JointCheckVM.JointDetailedResult.VEdi),
                    new DocumentLaTeXTimes(
                        new DocumentLaTeXfraction(
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.Beta),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.Beta),
                                new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.VEd),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.Ved)),
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.Z),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.Z),
                                new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.B_i),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.Bi))),
                        new DocumentKConstantValue(
                            this.Variables.Variable(EnumVariable.K),
                            "1000", true)
                        )
                    , UnitSystem.METRIC);

                // The K line is stored before the plain fraction, and that order is kept in the
                // equation list.
                this.AddEquation(equation: equation0);
                // The second line repeats the same fraction without the K factor and with
                // UnitSystem.NONE. It shows the same stored VEdi on the left.
                var equation1 = new DocumentEquationInLine(
                  new DocumentDoubleValue(
                      this.Variables.Variable(EnumVariable.VEdi),
                      value: shearResultVM.JointCheckVM.JointDetailedResult.VEdi),
                  new DocumentLaTeXfraction(
                      new DocumentLaTeXTimes(
                          new DocumentDoubleValue(
                              this.Variables.Variable(EnumVariable.Beta),
                              value: shearResultVM.JointCheckVM.JointDetailedResult.Beta),
                          new DocumentDoubleValue(
                              this.Variables.Variable(EnumVariable.VEd),
                              value: shearResultVM.JointCheckVM.JointDetailedResult.Ved)),
                      new DocumentLaTeXTimes(
                          new DocumentDoubleValue(
                              this.Variables.Variable(EnumVariable.Z),
                              value: shearResultVM.JointCheckVM.JointDetailedResult.Z),
                          new DocumentDoubleValue(
                              this.Variables.Variable(EnumVariable.B_i),
                              value: shearResultVM.JointCheckVM.JointDetailedResult.Bi))),
                    UnitSystem.NONE
                    );
                this.AddEquation(equation: equation1);
            }
            else
            {
                // With Beta at zero, no formula is written and only the VEdi symbol with its
                // stored value is expressed.
                var equation0 = new DocumentExpressValue(
                            new DocumentDoubleValue(
                                    this.Variables.Variable(EnumVariable.VEdi),
                                    value: shearResultVM.JointCheckVM.JointDetailedResult.VEdi),
                            unitSystem: UnitSystem.NONE);
                this.AddEquation(equation: equation0);
            }

            // This line sits outside the if/else, so the reference is attached on both paths,
            // including the bare-value case.
            this.AddReference("6.2.5 (1)");
        }
    }
}
