/*
 * Long-term variant of E0EquationEc23 that keeps its formula and reference but overrides the data
 * hooks, so the symbols and values come from long-term data. Both overrides write their results
 * through ref parameters into the caller's variables. Values fall back to 0.0 when the result
 * objects are not the EC23 types or the long-term forces are missing.
 */
using MelnoVex.Results;


namespace MelnoVex.Document.Checks
{
    public class E0LongTermEquationEc23 : E0EquationEc23
    {
        public E0LongTermEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        /// <summary>
        /// In main-axis mode, direction Y maps to the z0 symbol and Z to the y0 symbol. Outside
        /// main-axis mode, Y keeps E0ErrorLongTerm and Z uses E0ErrorZLongTerm.
        /// </summary>
        protected override void GetE0Data(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, ref double e0Value, ref EnumVariable e0Enum)
        {
            e0Enum = EnumVariable.E0ErrorLongTerm;
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                e0Enum = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.E0Error_z0_longTerm : EnumVariable.E0Error_y0_longTerm);
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                e0Enum = EnumVariable.E0ErrorZLongTerm;
            }
            // The direction entry is cast with as; if it is not a
            // SecondOrderEffectResultDirectionEC23VM, e0Value becomes 0.0 instead of E0LongTerm.
            var secondOrderEffectResultDirectionEC23VM = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ) as Results.SecondOrderEffectResultDirectionEC23VM;
            e0Value = (secondOrderEffectResultDirectionEC23VM != null ? secondOrderEffectResultDirectionEC23VM.E0LongTerm : 0.0);
        }

        protected override void GetForcesData(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, ref double mValue, ref double nValue, ref EnumVariable mEnum, ref EnumVariable nEnum)
        {
            // M^0_01
            mEnum = EnumVariable.ForceX_m0;
            // In main-axis mode, Y uses ForceX_mz0_1 and Z uses ForceX_my0_1. Outside main-axis
            // mode, Z uses ForceX_mz0_2 and Y keeps ForceX_m0.
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                mEnum = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.ForceX_mz0_1 : EnumVariable.ForceX_my0_1);
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                mEnum = EnumVariable.ForceX_mz0_2;
            }

            var secondOrderEffectResultEC23VM = secondOrderEffectResultVM as Results.SecondOrderEffectResultEC23VM;
            // Direction Y reads Mz and Z reads My from DesignLongTermForces, matching the symbol
            // swap above, while N is the same for both directions. Without an EC23 result or
            // long-term forces, both values are 0.0.
            if (secondOrderEffectResultEC23VM != null &&
                secondOrderEffectResultEC23VM.DesignLongTermForces != null)
            {
                mValue = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultEC23VM.DesignLongTermForces.Mz : secondOrderEffectResultEC23VM.DesignLongTermForces.My);
                nValue = secondOrderEffectResultEC23VM.DesignLongTermForces.N;
            }
            else
            {
                mValue = 0.0;
                nValue = 0.0;
            }

            // nEnum is set to ForceX_N whatever the direction or mode.
            nEnum = EnumVariable.ForceX_N;
        }
    }
}
