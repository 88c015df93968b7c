/*
 * Renders the DIN K1 factor as K1 = λ/10 − 2.5, using the stored K1 and slenderness values of one
 * direction, and adds its reference. Subclasses pick the direction and call CreateEquation from
 * their constructors.
 */
using MelnoVex.Results;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Document;
using MelnoVex;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public abstract class K1_E2Equation_DIN : HtmlEquation
    {
        protected K1_E2Equation_DIN(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        protected void CreateEquation(SecondOrderEffectResultDirectionECVM secondOrderEffectResultDirectionECVM, SecondOrderEffectDirection direction, bool calculationInMainAxis)
        {
            SecondOrderEffectResultDirectionEC_DIN_VM directionECData = secondOrderEffectResultDirectionECVM as SecondOrderEffectResultDirectionEC_DIN_VM;
            // Nothing is rendered, not even the reference, when the data is not the DIN variant or
            // K1 was left as NaN.
            if (directionECData == null || Double.IsNaN(directionECData.K1_E2)) return;

            // Only non-main-axis Y keeps this default label; the other three direction and axis
            // combinations overwrite it below.
            EnumVariable lambdaEnumVariable = EnumVariable.NL_SecondOrderEffectDIN_LambdaZ_1;  // lambdaZ
            if (calculationInMainAxis)
            {
                lambdaEnumVariable = direction == SecondOrderEffectDirection.Y ? EnumVariable.NL_SecondOrderEffectDIN_LambdaMainAxisY_1 : EnumVariable.NL_SecondOrderEffectDIN_LambdaMainAxisZ_1; //lambdaY : lambdaZMain
            }
            else
            {
                if (direction == SecondOrderEffectDirection.Z)
                {
                    lambdaEnumVariable = EnumVariable.NL_SecondOrderEffectDIN_LambdaSecAxis_1;  // lambdaYMain
                }
            }

            // Example of the rendered formula: λ = 35 gives 35/10 − 2.5 = 1.0. The left side still
            // shows the stored K1_E2, which is not recomputed here.
            DocumentEquationInLine factoredShearEquation = new DocumentEquationInLine(
            new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffectDIN_K1_E2_1), directionECData.K1_E2),
            new DocumentLaTeXMinus(new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(lambdaEnumVariable), secondOrderEffectResultDirectionECVM.Lambda), new DocumentConstantValue(Variables.Variable(EnumVariable.Constant), 10, 0)), new DocumentConstantValue(Variables.Variable(EnumVariable.Constant), 2.5, 1))
            , UnitSystem.METRIC);
            AddEquation(factoredShearEquation);

            AddReference("1-1", "5.8.8.2 (3)");
        }
    }
}
