/*
 * Configures One_rEquation for one direction of a SecondOrderEffectResultECVM, with the
 * constructor calling the inherited CreateEquation. The overrides only name variables: the hooks
 * return the EC2formula labels for Kr, Kfiy, Kfiz, Kfi1 and Kfi2, and AddReference gives this
 * variant's reference pair.
 */
using MelnoVex;
using MelnoVex.Results;

using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class One_rEquationEc : One_rEquation
    {


        public One_rEquationEc(SecondOrderEffectResultECVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        protected override void AddReference()
        {
            base.AddReference("1-1", "5.8.8.3 (1)");
        }

        protected override EnumVariable GetKrVariable()
        {
            return EnumVariable.KrEC2formula;
        }

        protected override EnumVariable GetKfiyVariable()
        {
            return EnumVariable.KfiyEC2formula;
        }

        protected override EnumVariable GetKfizVariable()
        {
            return EnumVariable.KfizEC2formula;
        }

        /// <summary>
        /// The Kfi1 hook returns KfieftEC2formula and the Kfi2 hook returns Kfieff2EC2formula, as
        /// the labels stand.
        /// </summary>
        protected override EnumVariable GetKfi1Variable()
        {
            return EnumVariable.KfieftEC2formula;
        }

        protected override EnumVariable GetKfi2Variable()
        {
            return EnumVariable.Kfieff2EC2formula;
        }

    }
}
