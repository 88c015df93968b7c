/*
 * Documents Omega by calling the base AddEquation in the constructor, and attaches the same
 * reference pair that NEquationEc uses.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class OmegaEquationEc : OmegaEquation
    {

        public OmegaEquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM);
        }

        protected override void AddReference()
        {
            base.AddReference("1-1", "5.8.3.1 (1)");
        }

    }
}
