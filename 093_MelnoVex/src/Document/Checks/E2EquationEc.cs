/*
 * Shows e2 using the single c factor stored on the overall result, shared by both directions under
 * one generic c symbol. It attaches its own clause reference through the base hook.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class E2EquationEc : E2Equation
    {
        public E2EquationEc(Results.SecondOrderEffectResultECVM secondOrderEffectResultEcVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            var c = secondOrderEffectResultEcVM.SecondOrder_c;
            CreateEquation(secondOrderEffectResultEcVM, direction, c, EnumVariable.SecondOrder_c);
        }

        protected override void AddReference() => AddReference("1-1", "5.8.8.2 (3)");
    }
}
