/*
 * Builds the full B = √(1 + 2ω) display in its constructor; its AddReference override adds
 * nothing, so no reference follows the equation.
 */
using MelnoVex;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class BEquationEc : BEquation
    {
        public BEquationEc(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM);
        }

        protected override void AddReference()
        {

        }
    }
}
