/*
 * Reuses the minimum-eccentricity M0Ed equation for long-term actions by swapping in long-term
 * data and variables. GetNValue takes N from the design long-term forces, GetForcesValues takes
 * the long-term e0 and M0Ed, and GetEnums picks the long-term variables. All three run from the
 * base constructor, since this constructor adds nothing of its own.
 */
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equation that calculates M0Ed depending on e0, ei and NEd for long terms
    /// </summary>
    public class M0EdLongTermInclEiminEquation : M0EdInclEiminEquation
    {
        public M0EdLongTermInclEiminEquation(SecondOrderEffectResultVM secondOrderEffectResultVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        protected override double GetNValue(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            var secondOrderEffectResultEC23VM = secondOrderEffectResultVM as SecondOrderEffectResultEC23VM;
            // A result that is not the EC23 type yields an NEd of 0.
            if (secondOrderEffectResultEC23VM == null)
                return 0;
            return secondOrderEffectResultEC23VM.DesignLongTermForces.N;
        }

        protected override void GetForcesValues(SecondOrderEffectResultDirectionVM secondOrderEffectResultDirectionVM,
            ref double mValue, ref double e0Value)
        {
            var secondOrderEffectResultDirectionEC23VM =
                secondOrderEffectResultDirectionVM as SecondOrderEffectResultDirectionEC23VM;
            // For a direction result that is not the EC23 type, both values stay as passed, which
            // from CreateEquation is 0.
            if (secondOrderEffectResultDirectionEC23VM != null)
            {
                e0Value = secondOrderEffectResultDirectionEC23VM.E0LongTerm;
                mValue = secondOrderEffectResultDirectionEC23VM.M0EdLongTerm;
            }
        }

        /// <summary>
        /// Ignores calculationInMainAxis, since the base only reaches this with false. NEd_LongTerm
        /// labels the force in both directions, and the Ei and EiZ variables are the same as in the
        /// short-term case.
        /// </summary>
        protected override void GetEnums(SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            bool calculationInMainAxis,
            ref EnumVariable e0Enum, ref EnumVariable eiEnum, ref EnumVariable m0EdEnum, ref EnumVariable nEdEnum)
        {
            // Redclare enums for default 
            e0Enum = EnumVariable.E0Y_LongTerm;
            eiEnum = EnumVariable.Ei;
            m0EdEnum = EnumVariable.M0Ed_Y_LongTerm;
            nEdEnum = EnumVariable.NEd_LongTerm;

            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                e0Enum = EnumVariable.E0Z_LongTerm;
                eiEnum = EnumVariable.EiZ;
                m0EdEnum = EnumVariable.M0Ed_Z_LongTerm;
            }
        }
    }
}
