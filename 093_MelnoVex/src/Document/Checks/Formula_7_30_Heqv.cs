/*
 * Renders, for a non-rectangular section, the link between a section dimension and a radius of
 * gyration as h = i · √12 · 1000. The left value is the dimension from the biaxial check, H for
 * direction Y or B for direction Z; it is not derived from the gyration radius here. The right
 * side shows that direction's radius together with the constants.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    /// <!-- START_XML_TAG -->
    /// <!-- <EquationParagraphNumber>7.30</EquationParagraphNumber>  -->
    /// <!-- <EquationLocationReference>7.4.4(4)</EquationLocationReference> -->
    public class Formula_7_30_Heqv : HtmlEquation
    /// <!-- END_XML_TAG -->
    {
        public Formula_7_30_Heqv(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Sections flagged as rectangles add nothing, and neither do results without a biaxial
            // check. For a rectangle, i = h/√12 holds by geometry.
            if (secondOrderEffectResultVM.BiaxialCheckVM == null || secondOrderEffectResultVM.BiaxialCheckVM.IsRectangle)
                return;

            // Any direction other than Y uses the Z results. Direction Y pairs H_y with
            // Gyration_iz, and Z pairs H_z with Gyration_iy.
            SecondOrderEffectResultDirectionVM res = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

            EnumVariable h = EnumVariable.H_y;
            EnumVariable iEnum = EnumVariable.Gyration_iz;
            double dimension = secondOrderEffectResultVM.BiaxialCheckVM.H;

            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                h = EnumVariable.H_z;
                iEnum = EnumVariable.Gyration_iy;
                dimension = secondOrderEffectResultVM.BiaxialCheckVM.B;
            }

            // Example: i = 0.1443 gives 0.1443 · 3.464 ≈ 0.5 before the constant factor of 1000.
            DocumentEquationInLine eq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(h), dimension),
                                                                  new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(iEnum), res.Gyration_i),  
                                                                                         new DocumentLaTeXSqrt(new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings),12.0, 0)),
                                                                                         new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "1000", true)),
                                                                  UnitSystem.METRIC);
            AddEquation(eq);
            AddReference("", "7.4.4 (4)");
        }
    }
}
