/*
 * Builds the same AEquation block as AEquationEc, but gives the clause reference an empty first
 * argument and clause O.6 (1).
 */
namespace MelnoVex.Document.Checks
{
    public class AEquationEc23 : AEquation
    {
        public AEquationEc23(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The equation is added during construction, so no further setup call is needed.
            AddEquation(secondOrderEffectResultVM, direction);
        }

        protected override void AddReference()
        {
            //EC2 O.6 (1)
            AddReference("", "O.6 (1)");
        }
        protected override bool PresentEqNoCreepCoeff()
        {
            return false;
        }
    }
}
