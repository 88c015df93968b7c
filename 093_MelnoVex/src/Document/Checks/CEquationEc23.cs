/*
 * Builds the same c = 1.7 − rm display as CEquationEc, but follows it with the reference that has
 * an empty part string and clause "O.6 (1)".
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;


namespace MelnoVex.Document.Checks
{
    public class CEquationEc23 : CEquation
    {
        public CEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM, direction);


        }

        protected override void AddReference()
        {
            AddReference("", "O.6 (1)");
        }
    }
}
