/*
 * Specialises M0endEquation to the _qp variables. The constructor only forwards to the base, and
 * the two overrides choose the labels and the values read from the direction result. The direction
 * selects the axis suffix, and m01 selects between M01 and M02.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <!-- START_XML_TAG -->
    /// <!-- <EquationGroupReference>M0endQpCombiEquationEc233456</EquationGroupReference> -->
    /// <!-- <EquationCodeReferenceYZ>7.3.3(6) & DG_EN: 7.3.4(5)</EquationCodeReferenceYZ> -->
    /// <!-- <EquationCodeReferenceY>7.3.3(5) & DG_EN: 7.3.4(4)<</EquationCodeReferenceY> -->
    public class M0endQpCombiEquationEc23 : M0endEquation
    /// <!-- END_XML_TAG -->
    {
        public M0endQpCombiEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool m01, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultVM, direction, m01, documentSettings, variables)
        {
        }

        /// <summary>
        /// Direction Y uses the z-suffixed _qp names with Eiy. Any other direction switches to the
        /// y-suffixed names with Eiz. The refs are always overwritten, so incoming values are
        /// ignored.
        /// </summary>
        protected override void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool m01, bool calculationInMainAxis, ref EnumVariable mTopEnum, ref EnumVariable mBottomEnum, ref EnumVariable m0xEnum, ref EnumVariable eiEnum)
        {
            mTopEnum = EnumVariable.Mtopz_qp;
            mBottomEnum = EnumVariable.Mbottomz_qp;
            m0xEnum = m01 ? EnumVariable.M01z_qp : EnumVariable.M02z_qp;
            eiEnum = EnumVariable.Eiy;

            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                mTopEnum = EnumVariable.Mtopy_qp;
                mBottomEnum = EnumVariable.Mbottomy_qp;
                m0xEnum = m01 ? EnumVariable.M01y_qp : EnumVariable.M02y_qp;
                eiEnum = EnumVariable.Eiz;
            }

        }

        /// <summary>
        /// m02 is always M02Qp, so when m01 is false, mRes and m02 hold the same value. With m01
        /// true, mRes is M01Qp. The top and bottom moments always come from MtopQp and MbottomQp.
        /// </summary>
        protected override void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM, bool m01, ref double mTop, ref double mBottom, ref double mRes, ref double m02)
        {
            mTop = directionVM.MtopQp;
            mBottom = directionVM.MbottomQp;
            mRes = m01 ? directionVM.M01Qp : directionVM.M02Qp;
            m02 = directionVM.M02Qp;
        }
    }
}
