/*
 * Shows the limiting slenderness for one direction of an EC second-order result, but only when
 * that direction's result is of the UNE kind. For any other kind the constructor returns with
 * nothing added, not even the reference. Otherwise it picks variable names for the direction and
 * the axis mode. It then writes either the bare stored value or the full min formula with the
 * stored values filled in, and adds its reference last. The lambda value displayed is always
 * dirVM.Lambda_lim; nothing is computed here.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class LambdaLimEquationEc2_UNE : HtmlEquation
    {
        public LambdaLimEquationEc2_UNE(SecondOrderEffectResultECVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool calculationInMainAxis,
            DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Y maps to DirY and any other direction to DirZ.
            SecondOrderEffectResultDirectionECVM dirVM = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionECVM : secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionECVM;
            SecondOrderEffectResultDirectionEC_UNE_VM efVM = dirVM as SecondOrderEffectResultDirectionEC_UNE_VM;
            // A direction result that is not the UNE kind leaves this object with no equations and
            // no reference.
            if (efVM == null)
                return;

            // These defaults serve non-main-axis calculation in the Y direction, the one case that
            // no branch below reassigns.
            EnumVariable lambda_lim_enum = EnumVariable.Lambda_lim_y;
            EnumVariable ends_e1_enum = EnumVariable.Ends_e1_ey;
            EnumVariable ends_e2_enum = EnumVariable.Ends_e2_ey;
            // Main-axis calculation uses the eY/eZ end-eccentricity variables and the other mode
            // uses the ey/ez ones; in both, the lambda variable follows the direction.
            if (calculationInMainAxis)
            {
                if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                {
                    lambda_lim_enum = EnumVariable.Lambda_lim_y;
                    ends_e1_enum = EnumVariable.Ends_e1_eY;
                    ends_e2_enum = EnumVariable.Ends_e2_eY;
                }
                else
                {
                    lambda_lim_enum = EnumVariable.Lambda_lim_z;
                    ends_e1_enum = EnumVariable.Ends_e1_eZ;
                    ends_e2_enum = EnumVariable.Ends_e2_eZ;
                }
            }
            else
            {
                if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
                {
                    lambda_lim_enum = EnumVariable.Lambda_lim_z;
                    ends_e1_enum = EnumVariable.Ends_e1_ez;
                    ends_e2_enum = EnumVariable.Ends_e2_ez;
                }
            }

            // The full formula divides by EndsE2 twice, in 0.24/(e2/h) and in e1/e2. When EndsE2
            // is within 1e-6 of zero, only the stored value is shown instead.
            if (Numeric.IsZero(efVM.EndsE2, 1e-6))
            {
                DocumentEquation equation49 = new DocumentExpressValue(
                    new DocumentDoubleValue(Variables.Variable(lambda_lim_enum), dirVM.Lambda_lim));
                AddEquation(equation49);
            }
            else
            {
                // Reused below as the exponent that squares the (e1/e2 - 1) term.
                DocumentConstantValue two = new DocumentConstantValue(Variables.Variable(EnumVariable.None), 2);
                // Renders lambda_lim = min(35·sqrt(C/NEd·(1 + 0.24/(e2/h) + 3.4·(e1/e2 − 1)²)),
                // 100). Worked example: C/NEd = 1, e2/h = 0.24 and e1 = e2 give 1·(1 + 1 + 0) = 2,
                // and 35·sqrt(2) ≈ 49.5, which is below 100, so the minimum is 49.5. The values
                // rendered come from the result and are not recomputed.
                DocumentEquationInLine equation = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(lambda_lim_enum), dirVM.Lambda_lim),
                    new DocumentLaTeXMin(
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.None), 35),
                            new DocumentLaTeXSqrt(
                                new DocumentLaTeXTimes(
                                    new DocumentLaTeXfraction(
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.C_c), efVM.CoefficientC),
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), secondOrderEffectResultECVM.SecondOrder_n)
                                        ),
                                    new DocumentLaTeXbrack(
                                        new DocumentLaTeXPlus(
                                            new DocumentConstantValue(Variables.Variable(EnumVariable.None), 1),
                                            new DocumentLaTeXfraction(
                                                new DocumentConstantValue(Variables.Variable(EnumVariable.None), 0.24, 2),
                                                new DocumentLaTeXDivide(
                                                    new DocumentDoubleValue(Variables.Variable(ends_e2_enum), efVM.EndsE2),
                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.H), efVM.CssHeight)
                                                    )
                                                ),
                                            new DocumentLaTeXTimes(
                                                new DocumentConstantValue(Variables.Variable(EnumVariable.None), 3.4, 1),
                                                new DocumentLaTeXPower(
                                                    new DocumentLaTeXparen(
                                                        new DocumentLaTeXMinus(
                                                            new DocumentLaTeXfraction(
                                                                new DocumentDoubleValue(Variables.Variable(ends_e1_enum), efVM.EndsE1),
                                                                new DocumentDoubleValue(Variables.Variable(ends_e2_enum), efVM.EndsE2)
                                                                ),
                                                            new DocumentConstantValue(Variables.Variable(EnumVariable.None), 1))
                                                        ),
                                                    two
                                                    )
                                                )
                                            )
                                        )
                                    )
                                )
                        ),
                    new DocumentConstantValue(Variables.Variable(EnumVariable.None), 100)),
                UnitSystem.NONE);
                AddEquation(equation);
            }

            // Added on both branches, after the equation.
            AddReference("1-1", "5.8.3.1 (1)");
        }
    }
}
