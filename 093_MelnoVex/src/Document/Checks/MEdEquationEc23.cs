/*
 * Renders the design moment MEd of one direction as the maximum of three candidates, or the
 * minimum when MEd is negative. The candidates are M0Ed + M2 (possibly combined with the
 * minimum-eccentricity term), the first-order M02, and M01 − 0.5·M2 − 2·|NEd|·Ei·0.001.
 * GetMedVariable fills the variable labels by direction and axis mode before the terms are built,
 * and the values come from the stored direction data and normal force. The left side shows the
 * stored MEd, and a reference is attached at the end.
 */
using MelnoVex.Results;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Document.Checks;
using MelnoVex.Document;
using System;
using IxveTix;
using MelnoVex;

namespace MelnoVex.Document.Checks
{
    public class MEdEquationEc23 : HtmlEquation
    {
        public MEdEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The direction data must be the EC23 variant. A failed cast leaves null, which the
            // value reads below dereference.
            SecondOrderEffectResultDirectionEC23VM directionData = (direction == SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ) as SecondOrderEffectResultDirectionEC23VM;
            EnumVariable m0EdEnum = EnumVariable.NL_SecondOrderEffect_M0Ed_1;   // "M0Ed";
            EnumVariable m2Enum = EnumVariable.NL_SecondOrderEffect_M2_1;   // "M2";
            EnumVariable m01Enum = EnumVariable.NL_SecondOrderEffect_M01_1;   // "M01";
            EnumVariable m02Enum = EnumVariable.NL_SecondOrderEffect_M02_1;   // "M02";
            EnumVariable eiEnum = EnumVariable.NL_SecondOrderEffectDIN_Ei_1;   // "Ei";
            EnumVariable edMinEnum = EnumVariable.NL_SecondOrderEffect_EdMin_1;// EdMin

            // The defaults above are all reassigned inside GetMedVariable, so the labels shown
            // depend only on its mapping.
            EnumVariable medValueEnum = GetMedVariable(secondOrderEffectResultVM, direction, ref m0EdEnum, ref m2Enum, ref m01Enum, ref m02Enum, ref eiEnum, ref edMinEnum);

            double medVal = directionData.MEd;
            double m0EdVal = directionData.M0Ed;
            double m2Val = directionData.M2;
            // With first order as an equivalent moment, both the M01 and M02 values become M0Ed,
            // matching the labels GetMedVariable swaps in.
            double m01Val = secondOrderEffectResultVM.FirstOrderAsEquivMoment ? m0EdVal : directionData.M01;
            double m02Val = secondOrderEffectResultVM.FirstOrderAsEquivMoment ? m0EdVal : directionData.M02;
            double eiVal = directionData.Ei;
            double edMin = directionData.EdMin;

            double nEd = secondOrderEffectResultVM.NEd;

            // Picks the sign source for M2 and EdMin: MEd when M0Ed is zero and |MEd| equals
            // max(|M0Ed| + |M2|, |NEd|·EdMin), otherwise M0Ed. Example: M0Ed = 0, M2 = 12, NEd =
            // −400, EdMin = 0.02 gives max(12, 8) = 12, so MEd is the source if |MEd| = 12.
            double sign_stupid_VAL = MelnoVex.Numeric.IsZero(m0EdVal, 0.000001) && MelnoVex.Numeric.AreEquals(Math.Max(Math.Abs(m0EdVal) + Math.Abs(m2Val), Math.Abs(nEd) * edMin), Math.Abs(medVal), 0.000001)
                ? medVal
                : m0EdVal;

            IDocumentValue add1Value = new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(m0EdEnum), m0EdVal), new DocumentDoubleValue(Variables.Variable(m2Enum), m2Val.TakeSignFrom(sign_stupid_VAL)));
            // The minimum-eccentricity candidate is |NEd|·EdMin·0.001, with EdMin taking its sign
            // from the same source as M2.
            IDocumentValue add2Value = new DocumentLaTeXTimes(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffect_N_1), nEd)),
                new DocumentDoubleValue(Variables.Variable(edMinEnum), edMin.TakeSignFrom(sign_stupid_VAL)), new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "0.001", true));

            IDocumentValue maxMinModifiedVal = add1Value;
            // The EdMin term only enters in non-main-axis mode when EdMin is non-zero. The first
            // candidate then becomes the max or min of the two sums, depending on the sign of MEd.
            if (!secondOrderEffectResultVM.CalculationInMainAxis)
            {
                if (!MelnoVex.Numeric.IsZero(directionData.EdMin, 0.000001))
                {
                    maxMinModifiedVal = MelnoVex.Numeric.IsMoreOrEqual(directionData.MEd, 0, 0.000001)
                    ? new DocumentLaTeXMax(add1Value, add2Value)
                    : new DocumentLaTeXMin(add1Value, add2Value);
                }

            }

            IDocumentValue m02Val_1 = new DocumentDoubleValue(Variables.Variable(m02Enum), m02Val);
            // The third candidate is M01 minus 0.5·M2 minus 2·|NEd|·Ei·0.001, where M2 and Ei take
            // the sign of M02.
            IDocumentValue val3 = new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(m01Enum), m01Val), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant), 0.5, 1), new DocumentDoubleValue(Variables.Variable(m2Enum), m2Val.TakeSignFrom(m02Val))), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant), 2, 0), new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffect_N_1), nEd)), new DocumentDoubleValue(Variables.Variable(eiEnum), eiVal.TakeSignFrom(m02Val)), new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "0.001", true)));

            IDocumentValue medVal_1 = new DocumentDoubleValue(Variables.Variable(medValueEnum), medVal);
            // MEd ≥ 0 (tolerance 1e-6) renders a max; otherwise a min is rendered over the three
            // candidates.
            IDocumentValue maxMinVal = MelnoVex.Numeric.IsMoreOrEqual(directionData.MEd, 0, 0.000001)
                ? new DocumentLaTeXMax(maxMinModifiedVal, m02Val_1, val3)
                : new DocumentLaTeXMin(maxMinModifiedVal, m02Val_1, val3);

            DocumentEquationInLine mainEq = new DocumentEquationInLine(medVal_1, maxMinVal);

            AddEquation(mainEq);

            AddReference("", "O.7.2 (1)");
        }

        /// <summary>
        /// Sets every label by reference and returns the MEd label. In main-axis mode, direction Y
        /// maps to the MainAxisZ-named MEd, M2 and Ei labels, and direction Z maps to the
        /// MainAxisY-named ones.
        /// </summary>
        private EnumVariable GetMedVariable(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectDirection direction, ref EnumVariable m0EdEnum, ref EnumVariable m2Enum, ref EnumVariable m01Enum, ref EnumVariable m02Enum, ref EnumVariable eiEnum, ref EnumVariable edMinEnum)
        {
            bool mainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
            EnumVariable medValueEnum = EnumVariable.NL_SecondOrderEffect_MED_1;   //"MEd";
            m0EdEnum = EnumVariable.NL_SecondOrderEffect_M0Ed_1;   // "M0Ed";
            m2Enum = EnumVariable.NL_SecondOrderEffect_M2_1;   // "M2";
            m01Enum = EnumVariable.NL_SecondOrderEffect_M01_1;   // "M01";
            m02Enum = EnumVariable.NL_SecondOrderEffect_M02_1;   // "M02";
            eiEnum = EnumVariable.NL_SecondOrderEffectDIN_Ei_1;   // "Ei";
            // edMinEnum changes only for non-main-axis Z. Main-axis mode keeps the default because
            // its EdMin term is never rendered.
            edMinEnum = EnumVariable.NL_SecondOrderEffect_EdMin_1;
            if (mainAxis)
            {
                if (direction == SecondOrderEffectDirection.Y)
                {
                    medValueEnum = EnumVariable.NL_SecondOrderEffect_MEDMainAxisZ_1; // "MEdZ";
                    m0EdEnum = EnumVariable.NL_SecondOrderEffect_M0EdMainAxis_1; // "M0EdZ";
                    m2Enum = EnumVariable.NL_SecondOrderEffect_M2MainAxisZ_1;  // "M2Z";
                    m01Enum = EnumVariable.NL_SecondOrderEffect_M01MainAxis_1;  // "M01Z";
                    m02Enum = EnumVariable.NL_SecondOrderEffect_M02MainAxis_1;  // "M02Z";
                    eiEnum = EnumVariable.NL_SecondOrderEffectDIN_EiMainAxisZ_1; // "EiZ";
                }
                else
                {
                    medValueEnum = EnumVariable.NL_SecondOrderEffect_MEDMainAxisY_1;// "MEdY";
                    m0EdEnum = EnumVariable.NL_SecondOrderEffect_M0EdMainAxis_2;// "M0EdY";
                    m2Enum = EnumVariable.NL_SecondOrderEffect_M2MainAxisY_1; // "M2Y";
                    m01Enum = EnumVariable.NL_SecondOrderEffect_M01MainAxis_3; // "M01Y";
                    m02Enum = EnumVariable.NL_SecondOrderEffect_M02MainAxis_3; // "M02Y";
                    eiEnum = EnumVariable.NL_SecondOrderEffectDIN_EiMainAxisY_1;    // "EiY";
                }
            }
            else
            {
                if (direction == SecondOrderEffectDirection.Z)
                {
                    medValueEnum = EnumVariable.NL_SecondOrderEffect_MEDSecAxis_1;    //"MEdY";
                    m0EdEnum = EnumVariable.NL_SecondOrderEffect_M0EdSecAxis_1;   // "M0EdY";
                    m2Enum = EnumVariable.NL_SecondOrderEffect_M2SecAxis_1;    // "M2Y";
                    m01Enum = EnumVariable.NL_SecondOrderEffect_M01SecAxis_1;     // "M01Y";
                    m02Enum = EnumVariable.NL_SecondOrderEffect_M02SecAxis_1;     // "M02Y";
                    eiEnum = EnumVariable.NL_SecondOrderEffectDIN_EiSecAxis_1;     // "EiY";
                    edMinEnum = EnumVariable.NL_SecondOrderEffect_EdMin_2;
                }
            }
            // Applied after the axis mapping, so it overrides whichever M01/M02 labels were
            // chosen.
            if (secondOrderEffectResultVM.FirstOrderAsEquivMoment)
            {
                m01Enum = m0EdEnum;
                m02Enum = m0EdEnum;
            }

            return medValueEnum;
        }
    }

}
