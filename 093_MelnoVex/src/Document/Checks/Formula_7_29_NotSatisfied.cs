/*
 * Adds the violated form of the Lambda ratio bound when λy/λz lies outside 0.5 to 2, showing
 * either λy/λz < 0.5 or λy/λz > 2, followed by the reference label "7.4.4 (4)". Unlike
 * Formula_7_29, this class evaluates the ratio and adds nothing when the bound holds.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Formula_7_29_NotSatisfied : HtmlEquation
    {
        public Formula_7_29_NotSatisfied(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Nothing is written when BiaxialCheckVM is absent or when either NotUsedE2Y or
            // NotUsedE2Z is set.
            if ((secondOrderEffectResultVM.BiaxialCheckVM == null) || 
                (secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Y) ||
                (secondOrderEffectResultVM.BiaxialCheckVM.NotUsedE2Z))
            {
                return;
            }

            SecondOrderEffectResultDirectionVM dir1 = secondOrderEffectResultVM.DirY;
            SecondOrderEffectResultDirectionVM dir2 = secondOrderEffectResultVM.DirZ;

            EnumVariable lambda1Enum = EnumVariable.Lambday;
            EnumVariable lambda2Enum = EnumVariable.Lambdaz;
            DocumentLaTeXDivide lambdaEquation = new DocumentLaTeXDivide(
                new DocumentDoubleValue(this.Variables.Variable(lambda1Enum), dir1.Lambda),
                new DocumentDoubleValue(this.Variables.Variable(lambda2Enum), dir2.Lambda));

            // Example: λy = 30 and λz = 80 give 0.375, which takes the first branch. λy = 90 and
            // λz = 40 give 2.25, which takes the second.
            double lambdaResult = dir1.Lambda / dir2.Lambda;
            if (Numeric.IsLess(lambdaResult, 0.5, 1e-06))
            {
                var equation = new DocumentInequationInLine(lambdaEquation, 
                    new DocumentLaTeXLess(), new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 0.5, 1));
                this.AddEquation(equation);
            }
            else if (Numeric.IsMore(lambdaResult, 2, 1e-06))
            {
                var equation = new DocumentInequationInLine(lambdaEquation,
                    new DocumentLaTeXGreater(), new DocumentConstantValue(this.Variables.Variable(EnumVariable.Constant), 2, 0));
                this.AddEquation(equation);
            }
            else
            {
                // Ratios from 0.5 to 2, compared with a 1e-06 tolerance, return here before the
                // reference is added, so the equation stays empty.
                return;
            }
            
            this.AddReference("", "7.4.4 (4)");
        }
    }
}
