/*
 * Builds the e2 < 0.1·e1 check through the base class at construction. It differs from the other
 * subclass only in its reference, which has an empty first part.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class E2LessE1EquationEc23 : E2LessE1Equation
    {
        public E2LessE1EquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables)
            : base(documentSettings, variables)
        {
            CreateEquation(secondOrderEffectResultVM, direction);
        }

        protected override void AddReference() => AddReference("", "7.4.1 (3)");
    }
}
