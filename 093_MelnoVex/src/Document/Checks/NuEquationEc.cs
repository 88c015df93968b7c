/*
 * Documents the n_sec_nu equation by calling the result-based AddEquation in the constructor, and
 * supplies this variant's reference pair through AddReference.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class NuEquationEc : NuEquation
    {
        public NuEquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM);

        }

        protected override void AddReference()
        {
            base.AddReference("1-1", "5.8.8.3 (3)");
        }
    }
}
