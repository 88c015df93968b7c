/*
 * Builds an AEquation block in the constructor for one direction of a second-order-effect result,
 * sets its clause reference and returns false from PresentEqNoCreepCoeff.
 */
namespace MelnoVex.Document.Checks
{
    public class AEquationEc : AEquation
    {
        public AEquationEc(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The equation is added during construction, so the block is complete as soon as the
            // object exists.
            AddEquation(secondOrderEffectResultVM, direction);
        }
        protected override void AddReference()
        {
            //EC2 5.8.3.1 (1)
            AddReference("1-1", "5.8.3.1 (1)");
        }
        protected override bool PresentEqNoCreepCoeff()
        {
            return false;
        }
    }
}
