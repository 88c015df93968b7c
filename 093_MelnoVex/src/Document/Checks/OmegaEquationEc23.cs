/*
 * Documents Omega by calling the base AddEquation in the constructor, and attaches the same
 * reference pair that NEquationEc23 uses.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class OmegaEquationEc23 : OmegaEquation
    {

        public OmegaEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            AddEquation(secondOrderEffectResultVM);
        }

        protected override void AddReference()
        {
            base.AddReference("", "O.6 (1)");
        }
    }
}
