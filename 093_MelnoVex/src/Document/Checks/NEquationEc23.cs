/*
 * Builds the same axial force equations as the EC variant through AddEquations in the constructor,
 * differing only in the reference pair passed by AddReference.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class NEquationEc23 : NEquation
    {
        public NEquationEc23(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            AddEquations(secondOrderEffectResultVM);
        }

        protected override void AddReference()
        {
            base.AddReference("", "O.6 (1)");
        }
    }
}
