/*
 * Reuses the M0Ed = Cm·M02 layout of its base class for the QpCombi results by overriding the two
 * hooks that the base constructor calls. No equation-building code lives here.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentM0EdQpCombiEquationEc23 : EquivMomentM0EdEquationEc23
    {
        public EquivMomentM0EdQpCombiEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                              SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        /// <summary>
        /// Returns the QpCombi symbols for Cm, M02 and M0Ed. When direction is Z, all three switch
        /// to the z variants together.
        /// </summary>
        protected override void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
                                            ref EnumVariable cmEnum, ref EnumVariable M02Enum, ref EnumVariable M0EdEnum)
        {
            cmEnum = EnumVariable.EquivMomentCmYQpCombi;
            M02Enum = EnumVariable.MomentM02yQpCombi;
            M0EdEnum = EnumVariable.BendingMomentM0EdyQpCombi;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                cmEnum = EnumVariable.EquivMomentCmZQpCombi;
                M02Enum = EnumVariable.MomentM02zQpCombi;
                M0EdEnum = EnumVariable.BendingMomentM0EdzQpCombi;
            }
        }

        /// <summary>
        /// Reads the Qp fields. EquivMomentQp supplies the left-hand M0Ed, just as EquivMoment does
        /// in the base class.
        /// </summary>
        protected override void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM,
                                                   ref double cm, ref double m02, ref double m0Ed)
        {
            cm   = directionVM.EquivMomentQpCm;
            m02  = directionVM.M02Qp;
            m0Ed = directionVM.EquivMomentQp;
        }
    }
}
