/*
 * Writes the equation MEd = M0Ed + M2 for one direction of a second-order result. MEdEquationY and
 * MEdEquationZ only pass DirY or DirZ, the matching direction and the main-axis flag to the shared
 * constructor. That constructor picks the variables, builds the sum and adds one equation with its
 * reference.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class MEdEquationY : MEdEquation
    {
        /// <summary>
        /// DirY is cast with as, and the base reads MEd, M0Ed and M2 from it without a null check,
        /// so it is expected to be a SecondOrderEffectResultDirectionECVM. The same holds for DirZ
        /// below.
        /// </summary>
        public MEdEquationY(SecondOrderEffectResultECVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) : base(
            secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y,
            secondOrderEffectResultECVM.CalculationInMainAxis, documentSettings, variables)
        {
        }
    }

    public class MEdEquationZ : MEdEquation
    {
        public MEdEquationZ(SecondOrderEffectResultECVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) : base(
            secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z,
            secondOrderEffectResultECVM.CalculationInMainAxis, documentSettings, variables)
        {
        }
    }

    /// <summary>
    /// Equation that calculated MEd = M0Ed + M2
    /// </summary>
    public abstract class MEdEquation : HtmlEquation
    {
        protected MEdEquation(SecondOrderEffectResultDirectionECVM secondOrderEffectResultDirectionECVM,
            SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, bool calculationInMainAxis, DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // Redclare enums for default 
            var mEdEnum = EnumVariable.MEdy;
            var m0EdEnum = EnumVariable.M0Edy;
            var m2Enum = EnumVariable.M2y;

            // Main-axis mode picks the main-axis MEd and M2 variables and the ULS M0Ed variable.
            // Otherwise only Z replaces the defaults with the z variables.
            if (calculationInMainAxis)
            {
                mEdEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.MEdMainAxis_Y
                    : EnumVariable.MEdMainAxis_Z;
                m0EdEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.M0Ed_Y_ULS
                    : EnumVariable.M0Ed_Z_ULS;
                m2Enum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y
                    ? EnumVariable.M2_MainAxis_Y
                    : EnumVariable.M2_MainAxis_Z;
            }
            else
            {
                if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
                {
                    mEdEnum = EnumVariable.MEdz;
                    m0EdEnum = EnumVariable.M0Edz;
                    m2Enum = EnumVariable.M2z;
                }
            }

            var m = new DocumentDoubleValue(Variables.Variable(mEdEnum), secondOrderEffectResultDirectionECVM.MEd);
            var m0 = new DocumentDoubleValue(Variables.Variable(m0EdEnum), secondOrderEffectResultDirectionECVM.M0Ed);
            // M2 is passed through TakeSignFrom with M0Ed before display. MEd is shown as stored,
            // not recomputed from the two terms.
            var m2Value = secondOrderEffectResultDirectionECVM.M2.TakeSignFrom(secondOrderEffectResultDirectionECVM.M0Ed);
            var m2 = new DocumentDoubleValue(Variables.Variable(m2Enum), m2Value);
            var m0Plusm2 = new DocumentLaTeXPlus(m0, m2);

            // Unlike the M0Ed and M2 equations, this one uses UnitSystem.NONE and has no step with
            // the k factor.
            var documentEquationY = new DocumentEquationInLine(m, m0Plusm2, UnitSystem.NONE);
            AddEquation(documentEquationY);
            AddReference("1-1", "5.8.8.2 (1)");
        }
    }
}
