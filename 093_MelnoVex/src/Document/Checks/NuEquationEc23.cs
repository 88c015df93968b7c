/*
 * Builds the same n_sec_nu equation as the EC variant through AddEquation in the constructor, with
 * AddReference supplying this variant's own reference pair.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class NuEquationEc23 : NuEquation
    {
        public NuEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM);
        }

        protected override void AddReference()
        {
            base.AddReference("", "O.7.3 (3)");
        }
    }
}
