/*
 * Builds the full B = √(1 + 2ω) display in its constructor and follows it with the reference that
 * has an empty part string and clause "O.6 (1)".
 */
using MelnoVex;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class BEquationEc23 : BEquation
    {
        public BEquationEc23(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM);
        }

        protected override void AddReference()
        {
            AddReference("", "O.6 (1)");
        }
    }
}
