/*
 * Renders the equation for the end moment M01 or M02 of one direction, built from the top and
 * bottom end moments and an eccentricity term |NEd|·Ei·0.001. The m01 flag selects the minimum or
 * maximum absolute end moment and the sign pattern of the expression; the left side shows the
 * stored M01 or M02 value. Labels and values come from two virtual helpers, GetVariablesEnum and
 * GetVariableValues, which CreateEquation calls before building any term. No reference is added.
 */
using MelnoVex.Results;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Document;
using IxveTix;
using MelnoVex;
using System;

namespace MelnoVex.Document.Checks
{
    public class M0endEquation : HtmlEquation
    {
        public M0endEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectDirection direction, bool m01, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction, m01);
        }

        protected void CreateEquation(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectDirection direction, bool m01)
        {
            // The direction data must be the EC23 variant. A failed cast leaves null, and
            // GetVariableValues dereferences it without a check.
            SecondOrderEffectResultDirectionEC23VM directionData = (direction == SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ) as SecondOrderEffectResultDirectionEC23VM;
            // Treating first order as an equivalent moment forces the non-main-axis label set,
            // even when the main-axis flag is set.
            bool mainAxis = secondOrderEffectResultVM.CalculationInMainAxis && !secondOrderEffectResultVM.FirstOrderAsEquivMoment;
            // These initial labels are replaced by GetVariablesEnum, which assigns all four on
            // every call.
            EnumVariable mTopEnum = EnumVariable.NL_SecondOrderEffect_MBottom_1;
            EnumVariable mBottomEnum = EnumVariable.NL_SecondOrderEffect_MTop_1;
            EnumVariable m0xEnum = m01 ? EnumVariable.NL_SecondOrderEffect_M01_1 : EnumVariable.NL_SecondOrderEffect_M02_1;
            EnumVariable eiEnum = EnumVariable.NL_SecondOrderEffectDIN_Ei_1;
            GetVariablesEnum(direction, m01, mainAxis, ref mTopEnum, ref mBottomEnum, ref m0xEnum, ref eiEnum);

            double mTopVal = 0;
            double mBottomVal = 0;
            double mResVal = 0;
            double m02Val = 0;
            GetVariableValues(directionData, m01, ref mTopVal, ref mBottomVal, ref mResVal, ref m02Val);

            IDocumentValue mTopDocVal = new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(mTopEnum), mTopVal));
            IDocumentValue mBottomDocVal = new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(mBottomEnum), mBottomVal));

            // M01 uses min(|Mtop|, |Mbottom|) and M02 uses max(|Mtop|, |Mbottom|); both arguments
            // are wrapped in absolute value.
            IDocumentValue bigValAbs = m01 ?
                new DocumentLaTeXMin(mTopDocVal, mBottomDocVal)
                : new DocumentLaTeXMax(mTopDocVal, mBottomDocVal);

            // The sign source is the end moment with the smaller magnitude. For Mtop = 50 and
            // Mbottom = −20, |50| ≥ |−20|, so −20 is used.
            double bigValForSign = MelnoVex.Numeric.IsMoreOrEqual(Math.Abs(mTopVal), Math.Abs(mBottomVal), 0.1) ? mBottomVal : mTopVal;

            IDocumentValue secondPart = new DocumentLaTeXTimes(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.NL_SecondOrderEffect_N_1), secondOrderEffectResultVM.NEd)), new DocumentDoubleValue(Variables.Variable(eiEnum), directionData.Ei), new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "0.001", true));

            IDocumentValue eqVal = null;
            // For M01, the sign of M02 picks plus or minus before the eccentricity term, and the
            // sign source decides whether the min is negated. For example, M02 ≥ 0 with source −20
            // renders −1·|min| + |NEd|·Ei·0.001.
            if (m01)
            {
                if (MelnoVex.Numeric.IsMoreOrEqual(m02Val, 0, 0.1))
                {
                    eqVal = MelnoVex.Numeric.IsMoreOrEqual(bigValForSign, 0, 0.1)
                        ? new DocumentLaTeXPlus(bigValAbs, secondPart)
                        : new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "-1", false), new DocumentLaTeXAbs(bigValAbs)), secondPart);
                }
                else
                {
                    eqVal = MelnoVex.Numeric.IsMoreOrEqual(bigValForSign, 0, 0.1)
                        ? new DocumentLaTeXMinus(bigValAbs, secondPart)
                        : new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "-1", false), new DocumentLaTeXAbs(bigValAbs)), secondPart);
                }
            }
            else
            {
                // For M02, only the sign of M02 matters: non-negative gives max + term, and
                // negative gives −1·|max| − term.
                if (MelnoVex.Numeric.IsMoreOrEqual(m02Val, 0, 0.1))
                {
                    eqVal = new DocumentLaTeXPlus(bigValAbs, secondPart);
                }
                else
                {
                    eqVal = new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "-1", false), new DocumentLaTeXAbs(bigValAbs)), secondPart);
                }
            }

            // The left side is the stored mResVal; the right side is only rendered, not evaluated
            // here.
            DocumentEquationInLine mainEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(m0xEnum), mResVal), eqVal);
            AddEquation(mainEq);
        }

        /// <summary>
        /// Maps direction and axis mode to labels, and non-main-axis Y keeps the defaults set at
        /// the start. In every branch, mTopEnum receives the label named MBottom and mBottomEnum
        /// the one named MTop.
        /// </summary>
        protected virtual void GetVariablesEnum(SecondOrderEffectDirection direction, bool m01, bool calculationInMainAxis, ref EnumVariable mTopEnum, ref EnumVariable mBottomEnum, ref EnumVariable m0xEnum, ref EnumVariable eiEnum)
        {
            mTopEnum = EnumVariable.NL_SecondOrderEffect_MBottom_1;
            mBottomEnum = EnumVariable.NL_SecondOrderEffect_MTop_1;
            m0xEnum = m01 ? EnumVariable.NL_SecondOrderEffect_M01_1 : EnumVariable.NL_SecondOrderEffect_M02_1;
            eiEnum = EnumVariable.NL_SecondOrderEffectDIN_Ei_1;
            if (calculationInMainAxis)
            {
                if (direction == SecondOrderEffectDirection.Y)
                {
                    mTopEnum = EnumVariable.NL_SecondOrderEffect_MBottomMainAxis_1;  //"MBottom"
                    mBottomEnum = EnumVariable.NL_SecondOrderEffect_MTopMainAxis_1; //"MTop"
                    m0xEnum = m01 ? EnumVariable.NL_SecondOrderEffect_M01MainAxis_1 : EnumVariable.NL_SecondOrderEffect_M02MainAxis_1;
                    eiEnum = EnumVariable.NL_SecondOrderEffectDIN_EiMainAxisY_1;
                }
                else
                {
                    // Main-axis Z uses the _2 top and bottom labels and the _3 M01/M02 labels.
                    mTopEnum = EnumVariable.NL_SecondOrderEffect_MBottomMainAxis_2; //"MBottom"
                    mBottomEnum = EnumVariable.NL_SecondOrderEffect_MTopMainAxis_2; //"MTop"
                    m0xEnum = m01 ? EnumVariable.NL_SecondOrderEffect_M01MainAxis_3 : EnumVariable.NL_SecondOrderEffect_M02MainAxis_3;
                    eiEnum = EnumVariable.NL_SecondOrderEffectDIN_EiMainAxisZ_1;
                }
            }
            else
            {
                if (direction == SecondOrderEffectDirection.Z)
                {
                    mTopEnum = EnumVariable.NL_SecondOrderEffect_MBottomSecAxis_1;  //"MBottom"
                    mBottomEnum = EnumVariable.NL_SecondOrderEffect_MTopSecAxis_1; //"MTop"
                    m0xEnum = m01 ? EnumVariable.NL_SecondOrderEffect_M01SecAxis_1 : EnumVariable.NL_SecondOrderEffect_M02SecAxis_1;
                    eiEnum = EnumVariable.NL_SecondOrderEffectDIN_EiSecAxis_1;
                }
            }
        }

        /// <summary>
        /// Reads the stored end moments. m02 is always M02 because the sign choices in
        /// CreateEquation use it for both M01 and M02.
        /// </summary>
        protected virtual void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM, bool m01, ref double mTop, ref double mBottom, ref double mRes, ref double m02)
        {
            mTop = directionVM.Mtop;
            mBottom = directionVM.Mbottom;
            mRes = m01 ? directionVM.M01 : directionVM.M02;
            m02 = directionVM.M02;
        }
    }

}
