/*
 * Lists the nominal curvature inputs with a PresentBaseCurvature that returns true for both
 * directions, so One_r0 appears for every direction flagged by EvaluateNominalCurvature; the
 * constructor runs the inherited PresentEquations.
 */
using MelnoVex;
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class NominalCurvatureVariablesEquationEc2 : NominalCurvatureVariablesEquation
    {
        public NominalCurvatureVariablesEquationEc2(SecondOrderEffectResultVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //Add original equations
            PresentEquations(secondOrderEffectResultECVM);
        }

        protected override bool PresentBaseCurvature(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            return true;
        }
    }
}
