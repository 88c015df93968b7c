/*
 * EC23 variant of E0Equation. GetFormula returns the force-eccentricity formula unchanged, with no
 * lower bounds, and the reference has an empty part string and clause "8.1.1 (5)".
 */
using MelnoVex.Results;


namespace MelnoVex.Document.Checks
{
    public class E0EquationEc23 : E0Equation
    {

        public E0EquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(secondOrderEffectResultVM, direction, documentSettings, variables)
        {
        }

        protected override void AddE0Reference()
        {
            AddReference("", "8.1.1 (5)");
        }

        protected override IDocumentValue GetFormula(IDocumentValue forceEccFormula, SecondOrderEffectResultDirectionVM directionVM)
        {
            return forceEccFormula;
        }
    }
}
