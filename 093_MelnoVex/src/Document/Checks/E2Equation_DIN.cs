/*
 * Overrides the e2 equation rendering with a DIN variant that multiplies the inherited e2
 * expression by the K1 factor. When the chosen direction's data is not the DIN variant or K1 is
 * NaN, it hands over to the inherited E2Equation rendering instead. Otherwise it adds two inline
 * equations with the same left side, then calls the virtual AddReference so each subclass chooses
 * its own citation.
 */
using MelnoVex.Results;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Document;
using IxveTix;
using MelnoVex;
using System;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// E2Equation
    /// </summary>
    public abstract class E2Equation_DIN : E2Equation
    {
        protected E2Equation_DIN(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {

        }

        protected override void CreateEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectDirection direction, double factorC, EnumVariable varFactorC)
        {
            SecondOrderEffectResultDirectionVM directionData = direction == SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
            bool mainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            SecondOrderEffectResultDirectionEC_DIN_VM directionECData = directionData as SecondOrderEffectResultDirectionEC_DIN_VM;

            // Fallback path: the base rendering is used, and the return skips both DIN equations
            // and the AddReference call. A subclass's reference therefore only appears for DIN
            // data with a real K1.
            if (directionECData == null || Double.IsNaN(directionECData.K1_E2))
            {
                base.CreateEquation(secondOrderEffectResultVM, direction, factorC, varFactorC);
                return;
            }

            IDocumentValue mainVal = GetE2Equation(secondOrderEffectResultVM, direction, factorC, varFactorC);
            // Outside main-axis mode, only direction Z replaces this default label. In main-axis
            // mode, each direction gets its own MainAxis label.
            EnumVariable e2EnumVariable = EnumVariable.NL_SecondOrderEffectDIN_E2Z_1;  // E2Y
            if (mainAxis)
            {
                e2EnumVariable = direction == SecondOrderEffectDirection.Y ? EnumVariable.NL_SecondOrderEffectDIN_E2MainAxisY_1 : EnumVariable.NL_SecondOrderEffectDIN_E2MainAxisZ_1; // E2Y : E2Z
            }
            else
            {
                if (direction == SecondOrderEffectDirection.Z)
                {
                    e2EnumVariable = EnumVariable.NL_SecondOrderEffectDIN_E2SecAxis_1;  // E2Z
                }
            }
            IDocumentValue k1Val = new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffectDIN_K1_E2_1), directionECData.K1_E2);
            // The first form shows e2 as the base expression × K1 × a constant 1000 factor. The
            // left side is the stored E2Calc, not a product evaluated here.
            DocumentEquationInLine factoredShearEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(e2EnumVariable), directionData.E2Calc),
                new DocumentLaTeXTimes(mainVal, k1Val, new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "1000", true))

                , UnitSystem.METRIC); // La Latex de este tipo de formulas no siop correcta, no quiero perder los cambios qque contiene su constructor solo voy a cambiar el ultimo parametro
            AddEquation(factoredShearEquation);

            // 2 - 4 remains never  simplifies the values because of extreme cases
            DocumentEquationInLine factoredShearEquation2 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(e2EnumVariable), directionData.E2Calc),
               new DocumentLaTeXTimes(mainVal, k1Val)

                , UnitSystem.METRIC);  // Equation extrema
            AddEquation(factoredShearEquation2);

            AddReference();
        }
    }
}
