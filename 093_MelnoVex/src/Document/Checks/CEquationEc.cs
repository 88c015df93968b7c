using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;


namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// C equation for the older edition with its clause reference.
    /// </summary>
    public class CEquationEc : CEquation
    {
        public CEquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM, direction);


        }

        protected override void AddReference()
        {
            AddReference("1-1", "5.8.3.1 (1)");
        }
    }
}
