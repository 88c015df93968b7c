/*
 * Reuses the rm display of its base class for the QpCombi results through overrides that the base
 * constructor calls. The choice between bare value and quotient is made on M02Qp, because that is
 * what GetVariableValues returns as m02.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentRmQpCombiEquationEc23 : EquivMomentRmEquationEc23
    {
        public EquivMomentRmQpCombiEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                                             SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : 
                                             base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        /// <summary>
        /// Sets the QpCombi symbols for rm, M01 and M02, replacing all three with the z variants
        /// when direction is Z.
        /// </summary>
        protected override void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
                                                 ref EnumVariable rmEnum, ref EnumVariable M01Enum, ref EnumVariable M02Enum)
        {
            rmEnum  = EnumVariable.RmyQpCombi;
            M01Enum = EnumVariable.MomentM01yQpCombi;
            M02Enum = EnumVariable.MomentM02yQpCombi;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                rmEnum  = EnumVariable.RmzQpCombi;
                M01Enum = EnumVariable.MomentM01zQpCombi;
                M02Enum = EnumVariable.MomentM02zQpCombi;
            }
        }

        /// <summary>
        /// Reads EquivMomentQpRm, M01Qp and M02Qp in place of the default fields.
        /// </summary>
        protected override void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM,
                                                   ref double rm, ref double m01, ref double m02)
        {
            rm  = directionVM.EquivMomentQpRm;
            m01 = directionVM.M01Qp;
            m02 = directionVM.M02Qp;
        }
    }
}
