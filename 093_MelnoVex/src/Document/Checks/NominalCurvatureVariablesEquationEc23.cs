/*
 * Extends the nominal curvature listing with the SecondOrder_c value of each flagged direction,
 * and hides a direction's One_r0 when its BaseCurvatureForRectangleCss is set. The base listing
 * runs first, so the output order is Fck, then the One_r0 values, then the c values. Both
 * directions are read through casts to SecondOrderEffectResultDirectionEC23VM.
 */
using MelnoVex;
using MelnoVex.Results;
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class NominalCurvatureVariablesEquationEc23 : NominalCurvatureVariablesEquation
    {
        public NominalCurvatureVariablesEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquations(secondOrderEffectResultVM);
        }

        protected override void PresentEquations(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {

            base.PresentEquations(secondOrderEffectResultVM);
            // For example, with only the Y flag set and BaseCurvatureForRectangleCss true on DirY,
            // the listing is Fck followed by the Curvature_c value, with no One_r0_y.
            if ((secondOrderEffectResultVM.EvaluateNominalCurvature()).HasFlag(ENominalCurvatures.DirectionY))
            {
                var curvatureEquationy = new DocumentExpressValue(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Curvature_c),
                                    (secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM).SecondOrder_c), UnitSystem.NONE);
                AddEquation(curvatureEquationy);
            }
            if ((secondOrderEffectResultVM.EvaluateNominalCurvature()).HasFlag(ENominalCurvatures.DirectionZ))
            {

                // The Z direction uses the Curvature_d label with the SecondOrder_c value of DirZ.
                var curvatureEquationz = new DocumentExpressValue(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Curvature_d),
                                    (secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM).SecondOrder_c), UnitSystem.NONE);
                AddEquation(curvatureEquationz);
            }
        }

        /// <summary>
        /// Returns the negation of the flag, so One_r0 is shown only where
        /// BaseCurvatureForRectangleCss is false; any direction other than Y is treated as Z.
        /// </summary>
        protected override bool PresentBaseCurvature(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
            {
                return !(secondOrderEffectResultVM.DirY as SecondOrderEffectResultDirectionEC23VM).BaseCurvatureForRectangleCss;
            }
            else
            {
                return !(secondOrderEffectResultVM.DirZ as SecondOrderEffectResultDirectionEC23VM).BaseCurvatureForRectangleCss;
            }
        }
    }
}
