/*
 * Documents the relative axial force by adding both equations through AddEquations in the
 * constructor, with AddReference supplying this variant's reference pair.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class NEquationEc : NEquation
    {
        public NEquationEc(SecondOrderEffectResultVM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            //Add original equations
            AddEquations(secondOrderEffectResultVM);

        }

        protected override void AddReference()
        {
            base.AddReference("1-1", "5.8.3.1 (1)");
        }
    }
}
