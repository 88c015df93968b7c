/*
 * Documents a moment transformation in which the untransformed side uses the quasi-permanent
 * equivalent moments of both directions. When transformBack is true, both hooks defer entirely to
 * the base class; otherwise they read the EC23 direction results directly. The constructor only
 * forwards its arguments to the base.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class M0edQpCombiEqvMomentTransformationEquationEC23 : M0edEqvMomentTransformationEquationEC23
    {
        public M0edQpCombiEqvMomentTransformationEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, DocumentSettings documentSettings, Variables variables)
            : base(secondOrderEffectResultECVM, direction, transformBack, documentSettings, variables)
        {
        }

        /// <summary>
        /// With transformBack false, the direction argument is ignored: my always comes from DirY
        /// and mz from DirZ. Both directions must hold SecondOrderEffectResultDirectionEC23VM
        /// instances for the casts to yield a value.
        /// </summary>
        protected override void GetValuesAndEnums(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double my, ref double mz, ref EnumVariable myEnum, ref EnumVariable mzEnum)
        {
            if (transformBack)
            {
                base.GetValuesAndEnums(secondOrderEffectResultECVM, direction, transformBack, ref my, ref mz, ref myEnum, ref mzEnum);
            }
            else
            {
                my = (secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM).EquivMomentQp;
                myEnum = EnumVariable.Higher0edYSwayness;
                mz = (secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionEC23VM).EquivMomentQp;
                mzEnum = EnumVariable.Higher0edZSwayness;
            }
        }

        protected override void GetMResValueEnum(SecondOrderEffectResultVM secondOrderEffectResultECVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool transformBack, ref double mRes, ref EnumVariable mResEnum)
        {
            if (transformBack)
            {
                base.GetMResValueEnum(secondOrderEffectResultECVM, direction, transformBack, ref mRes, ref mResEnum);
            }
            else
            {
                // The left-hand value is the direction's M0Eqp, so for direction Z it reads
                // DirZ.M0Eqp, labelled Basic0edZSwayness; any direction other than Y falls into
                // the Z branch.
                if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                {
                    mRes = secondOrderEffectResultECVM.DirY.M0Eqp;
                    mResEnum = EnumVariable.Basic0edYSwayness;
                }
                else
                {
                    mRes = secondOrderEffectResultECVM.DirZ.M0Eqp;
                    mResEnum = EnumVariable.Basic0edZSwayness;
                }
            }
        }
    }
}
