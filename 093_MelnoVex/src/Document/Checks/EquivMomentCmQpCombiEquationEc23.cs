/*
 * Shows the same Cm formula as its base class for the QpCombi results, changing only the variable
 * symbols and the result fields read. The base constructor builds the equation through these two
 * overrides.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentCmQpCombiEquationEc23 : EquivMomentCmEquationEc23
    {
        public EquivMomentCmQpCombiEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                           SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : 
                           base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        /// <summary>
        /// Returns the QpCombi symbols, using the Z pair only when direction is Z. Both outputs are
        /// set on every path.
        /// </summary>
        protected override void GetVariablesEnum(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
                                                 ref EnumVariable rmEnum, ref EnumVariable cmEnum)
        {
            rmEnum      = EnumVariable.RmyQpCombi;
            cmEnum      = EnumVariable.EquivMomentCmYQpCombi;
            if (direction      == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                rmEnum  = EnumVariable.RmzQpCombi;
                cmEnum  = EnumVariable.EquivMomentCmZQpCombi;
            }
        }

        /// <summary>
        /// Reads EquivMomentQpRm and EquivMomentQpCm in place of the default EquivMomentRm and
        /// EquivMomentCm.
        /// </summary>
        protected override void GetVariableValues(SecondOrderEffectResultDirectionEC23VM directionVM,
                                                  ref double rm, ref double cm)
        {
            rm = directionVM.EquivMomentQpRm;
            cm = directionVM.EquivMomentQpCm;
        }
    }
}
