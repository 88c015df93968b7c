/*
 * Configures One_rEquation for one direction of a SecondOrderEffectResultEC23VM, with the
 * constructor calling the inherited CreateEquation. The hooks return the EC23formula labels for
 * Kr, Kfiy, Kfiz, Kfi1 and Kfi2, and AddReference supplies the reference pair of this variant.
 */
using MelnoVex;

using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class One_rEquationEc23 : One_rEquation
    {
        public One_rEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        protected override void AddReference()
        {
            base.AddReference("", "O.7.3 (1)");
        }

        protected override EnumVariable GetKrVariable()
        {
            return EnumVariable.KrEC23formula;
        }

        protected override EnumVariable GetKfiyVariable()
        {
            return EnumVariable.KfiyEC23formula;
        }

        protected override EnumVariable GetKfizVariable()
        {
            return EnumVariable.KfizEC23formula;
        }

        protected override EnumVariable GetKfi1Variable()
        {
            return EnumVariable.KfieftEC23formula;
        }

        /// <summary>
        /// Unlike One_rEquationEc, the Kfi2 hook here returns KfieffEC23formula, without a 2 in the
        /// name.
        /// </summary>
        protected override EnumVariable GetKfi2Variable()
        {
            return EnumVariable.KfieffEC23formula;
        }
    }
}
