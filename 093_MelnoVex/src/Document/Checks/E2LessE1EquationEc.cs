/*
 * Builds the e2 < 0.1·e1 check entirely in the base class at construction and supplies only the
 * clause reference with the "1-1" part.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class E2LessE1EquationEc : E2LessE1Equation
    {
        public E2LessE1EquationEc(Results.SecondOrderEffectResultECVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables)
            : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        protected override void AddReference() => AddReference("1-1", "5.8.2 (6)");
    }
}
