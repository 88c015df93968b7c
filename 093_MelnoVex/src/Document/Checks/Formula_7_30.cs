/*
 * Renders the biaxial ratio test for a column section as one inline inequality. Each direction's
 * first-order moment is divided by the axial force times the matching section dimension: H for Y
 * and B for Z. The two scaled values are then divided, using the nonzero one as the denominator.
 * The result is shown against whichever bound applies: at most 0.2, at least 5, or, for ratios in
 * between, a strict bound chosen by minValue. Nothing is added, not even the reference, when there
 * is no biaxial check, when both scaled values are zero, or when the ratio is in between and
 * minValue is null.
 */
using System;
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    /// <!-- START_XML_TAG -->
    /// <!-- <EquationParagraphNumber>7.30</EquationParagraphNumber>  -->
    /// <!-- <EquationLocationReference>7.4.4(4)</EquationLocationReference> -->
    public class Formula_7_30 : HtmlEquation
    /// <!-- END_XML_TAG -->
    {
        public Formula_7_30(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, bool? minValue,  DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            if (secondOrderEffectResultVM.BiaxialCheckVM == null)
                return;

            SecondOrderEffectResultDirectionVM resY = secondOrderEffectResultVM.DirY;
            SecondOrderEffectResultDirectionVM resZ = secondOrderEffectResultVM.DirZ;
                   
            EnumVariable m0EdE = EnumVariable.E_comma_y;
            EnumVariable m0EdD = EnumVariable.E_comma_z;

            // Example: M0Ed 30 in Y, N 400 and H 0.5 give |30 / 200| = 0.15. Math.Abs makes both
            // values independent of the sign of the moment or the force, so the ratio below is
            // never negative.
            double M0EdC = Math.Abs(resY.M0Ed / (secondOrderEffectResultVM.OriginalForces.N * secondOrderEffectResultVM.BiaxialCheckVM.H));
            double M0EdD = Math.Abs(resZ.M0Ed / (secondOrderEffectResultVM.OriginalForces.N * secondOrderEffectResultVM.BiaxialCheckVM.B));

            if (Numeric.IsZero(M0EdC) && Numeric.IsZero(M0EdD))
                return;

            double divM0EdC = 0.0;
            IDocumentValue valEquation = null;
            // When the Z value is zero, the ratio is Z over Y, which is 0 and lands in the ≤ 0.2
            // branch. Otherwise Y is divided by Z. The earlier both-zero return guarantees the
            // divisor is nonzero in either branch.
            if (Numeric.IsZero(M0EdD))
            {
                divM0EdC = M0EdD / M0EdC;
                valEquation = new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(m0EdD), M0EdD), new DocumentDoubleValue(Variables.Variable(m0EdE), M0EdC));
            }
            else
            {
                divM0EdC = M0EdC / M0EdD;
                valEquation = new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(m0EdE), M0EdC), new DocumentDoubleValue(Variables.Variable(m0EdD), M0EdD));
            }
                

            // Example: Y 0.15 and Z 1.0 give 0.15, shown as ≤ 0.2. Y 0.6 and Z 0.1 give 6, shown
            // as ≥ 5. Y 0.5 and Z 1.0 give 0.5, which falls through to minValue.
            if (Numeric.IsLessOrEqual(divM0EdC, 0.2))
            {
                DocumentInequationInLine inequation = new DocumentInequationInLine(valEquation,
                                                                    new DocumentLaTeXLessThanOrEqualTo(),
                                                                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.2, 1),
                                                                    UnitSystem.METRIC);
                AddEquation(inequation);
            }
            else if (Numeric.IsMoreOrEqual(divM0EdC, 5))
            {
                DocumentInequationInLine inequation = new DocumentInequationInLine(valEquation,
                                                                    new DocumentLaTeXGreaterThanOrEqualTo(),
                                                                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 5, 0),
                                                                    UnitSystem.METRIC);
                AddEquation(inequation);
            }
            else if (minValue!= null)
            {
                if (minValue.Value)
                {
                    DocumentInequationInLine inequation = new DocumentInequationInLine(valEquation,
                                                                        new DocumentLaTeXGreater(),
                                                                        new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.2, 1),
                                                                        UnitSystem.METRIC);
                    AddEquation(inequation);
                }
                else
                {
                    DocumentInequationInLine inequation = new DocumentInequationInLine(valEquation,
                                                                        new DocumentLaTeXLess(),
                                                                        new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 5, 0),
                                                                        UnitSystem.METRIC);
                    AddEquation(inequation);
                }

            }
            else
                return;
            // Reached only after one of the four inequalities was added, so the reference never
            // appears without an equation.
            AddReference("", "7.4.4 (4)");
        }
    }
}
