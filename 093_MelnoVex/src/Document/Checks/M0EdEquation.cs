/*
 * Builds M0Ed equations for one direction through the base class's CreateEquation. The Y and Z
 * variants pass the matching direction result, the result's NEd and the main-axis flag. The
 * long-term variant passes the long-term axial force instead. It also overrides two hooks, so the
 * base gets long-term moment and eccentricity values and a fixed set of symbols.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class M0EdEquationY : M0EdEquation
    {
        public M0EdEquationY(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM.DirY, secondOrderEffectResultVM.NEd, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y, secondOrderEffectResultVM.CalculationInMainAxis);
        }
    }

    public class M0EdEquationZ : M0EdEquation
    {
        public M0EdEquationZ(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM.DirZ, secondOrderEffectResultVM.NEd, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z, secondOrderEffectResultVM.CalculationInMainAxis);
        }
    }

    public class M0EdLongTermEquation : M0EdEquation
    {
        public M0EdLongTermEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Outside main-axis mode the long-term variant adds nothing: the constructor returns
            // before CreateEquation.
            if (!secondOrderEffectResultVM.CalculationInMainAxis)
                return;
            var secondOrderResultEC23VM = secondOrderEffectResultVM as SecondOrderEffectResultEC23VM;
            // The axial force falls back to 0 when the result is not a
            // SecondOrderEffectResultEC23VM.
            var ned = secondOrderResultEC23VM != null ? secondOrderResultEC23VM.DesignLongTermForces.N : 0;
            // Any direction other than Y selects DirZ. The flag passed here is always true because
            // of the return above.
            CreateEquation(direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ, ned, direction, secondOrderEffectResultVM.CalculationInMainAxis);
        }

        /// <summary>
        /// Leaves mValue and e0Value exactly as the caller set them when the direction result is
        /// not the EC23 type. Otherwise it overwrites both with the long-term values.
        /// </summary>
        protected override void GetForcesValues(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM, ref double mValue, ref double e0Value)
        {
            var secondOrderEffectResultDirectionEC23VM = secondOrderEffectResultDirectionVM as SecondOrderEffectResultDirectionEC23VM;
            if (secondOrderEffectResultDirectionEC23VM == null)
                return;
            e0Value = secondOrderEffectResultDirectionEC23VM.E0LongTerm;
            mValue = secondOrderEffectResultDirectionEC23VM.M0EdLongTerm;
        }

        /// <summary>
        /// Ignores calculationInMainAxis. The Y labels are set first, and Z replaces the e0, ei and
        /// M0Ed labels. nEdEnum stays NEd_y for both directions.
        /// </summary>
        protected override void GetEnums(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool calculationInMainAxis, ref EnumVariable e0Enum, ref EnumVariable eiEnum, ref EnumVariable m0EdEnum, ref EnumVariable nEdEnum)
        {
            e0Enum = EnumVariable.E0y;
            eiEnum = EnumVariable.SecondOrder_Ei_y;
            m0EdEnum = EnumVariable.M0Edy;
            nEdEnum = EnumVariable.NEd_y;
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                e0Enum = EnumVariable.E0z;
                eiEnum = EnumVariable.SecondOrder_Ei_z;
                m0EdEnum = EnumVariable.M0Edz;
            }
        }
    }
}
