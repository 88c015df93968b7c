/*
 * Runs the base M02 threshold check on the QpCombi results by overriding only the symbol and value
 * hooks. The threshold still uses NEd and the section height as the base reads them.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EquivMomentRmQpCombiEquationCheckEc23 : EquivMomentRmEquationCheckEc23
    {
        public EquivMomentRmQpCombiEquationCheckEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
                 SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
             : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        /// <summary>
        /// Directions other than Y fall through to the z QpCombi symbol.
        /// </summary>
        protected override EnumVariable GetM02EnumVariable(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                return EnumVariable.MomentM02yQpCombi;
            }

            return EnumVariable.MomentM02zQpCombi;
        }
        /// <summary>
        /// M02Qp replaces M02 both in the display and in the threshold test.
        /// </summary>
        protected override double GetM02(SecondOrderEffectResultDirectionEC23VM directionVM)
        {
            return directionVM.M02Qp;
        }
    }
}
