/*
 * Renders one direction's first-order moment divided by axial force times section dimension as an
 * inline equation. The direction picks the labels and the dimension: Y uses E_comma_y, M0Edz, H_y
 * and H, and Z uses E_comma_z, M0Edy, H_z and B. The left value is the absolute ratio computed
 * here. The right side rebuilds the expression from the moment, NEd and the dimension, multiplied
 * by a constant 1000.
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
    public class Formula_7_30_Ey_Ez : HtmlEquation
    /// <!-- END_XML_TAG -->
    {
        public Formula_7_30_Ey_Ez(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Without a biaxial check, both the equation and its reference are skipped.
            if (secondOrderEffectResultVM.BiaxialCheckVM == null)
                return;

            // Any direction other than Y takes the Z results.
            SecondOrderEffectResultDirectionVM res = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
                   
            EnumVariable m0EdEnum = EnumVariable.E_comma_y;
            EnumVariable m0EnmuIEAxis = EnumVariable.M0Edz;
            EnumVariable h = EnumVariable.H_y;
            double dimBase = secondOrderEffectResultVM.BiaxialCheckVM.H;

            // Z swaps every label to the other axis and uses B, so the defaults set above serve
            // direction Y; the label and the dimension must change together.
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                m0EdEnum = EnumVariable.E_comma_z;
                m0EnmuIEAxis = EnumVariable.M0Edy;
                h = EnumVariable.H_z;
                dimBase = secondOrderEffectResultVM.BiaxialCheckVM.B;
            }

            double M0Ed = secondOrderEffectResultVM.OriginalForces.N * dimBase;
            // A zero product of force and dimension yields 0 instead of a division. Example:
            // moment 20, N 400 and H 0.5 give |20 / 200| = 0.1; a negative force still gives a
            // positive value through Math.Abs.
            M0Ed = Numeric.IsZero(M0Ed) ? 0.0 : Math.Abs(res.M0Ed / M0Ed);

            DocumentEquationInLine eq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(m0EdEnum), M0Ed),
                                                                   new DocumentLaTeXTimes(new DocumentLaTeXAbs(new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(m0EnmuIEAxis), res.M0Ed),
                                                                                                                                        new DocumentLaTeXbrack(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.NEd), secondOrderEffectResultVM.OriginalForces.N),
                                                                                                                                                                                      new DocumentDoubleValue(Variables.Variable(h), dimBase))))),
                                                                                                       new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "1000",true)),
                                                                   UnitSystem.METRIC);
            AddEquation(eq);
            AddReference("", "7.4.4 (4)");
        }
    }
}
