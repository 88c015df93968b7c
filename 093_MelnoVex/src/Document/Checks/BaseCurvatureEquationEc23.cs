/*
 * Renders the base curvature for one direction as 2·εyd divided by the bracketed difference of
 * effective depth and compressed reinforcement cover. εyd is derived locally from the yield
 * strength and elastic modulus, the same way the yield strain equation computes it, so both
 * equations show matching numbers. The curvature on the left is read from the direction result,
 * not calculated from the shown operands.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class BaseCurvatureEquationEc23 : HtmlEquation
    {
        public BaseCurvatureEquationEc23(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            var fyd = secondOrderEffectResultVM.Fyd;
            var es = secondOrderEffectResultVM.Es;
            // A zero modulus yields 0 instead of dividing by zero.
            var epsilonYd = Numeric.IsZero(es) ? 0.0 : fyd / es;

            var varOneR0 = EnumVariable.SecondOrder_BaseCurvature;
            var varDynsCernbalancets = EnumVariable.ReinforcementBarSpacingEffectiveLayerTotal;
            var varDynscoverrebarinternalcs = EnumVariable.CriticalSectionReinpressCoverSpacing;

            // The Y symbols are set first and replaced only when the direction is Z. The result
            // object must be the EC23 subtype, since One_r0, EffectiveDepth and PressReinfCover
            // come from it.
            var secondOrderEffectResultDirVm = secondOrderEffectResultVM.DirY as Results.SecondOrderEffectResultDirectionEC23VM;
            if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                varOneR0 = EnumVariable.SecondOrder_BaseCurvature_Z;
                varDynsCernbalancets = EnumVariable.ReinforcementBarSpacingEffectiveLayerTotal_Z;
                varDynscoverrebarinternalcs = EnumVariable.CriticalSectionReinpressCoverSpacing_Z;
                secondOrderEffectResultDirVm = secondOrderEffectResultVM.DirZ as Results.SecondOrderEffectResultDirectionEC23VM;
            }


            // Example: εyd = 0.002175, depth 0.45 and cover 0.05 give 2 × 0.002175 / 0.40 ≈
            // 0.0109.
            var equ733 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(varOneR0), secondOrderEffectResultDirVm.One_r0),
                new DocumentLaTeXDivide(
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 2.0),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.ReinforcementYieldDeformationAtCriticalSection), epsilonYd)),
                    new DocumentLaTeXbrack(
                        new DocumentLaTeXMinus(
                            new DocumentDoubleValue(Variables.Variable(varDynsCernbalancets), secondOrderEffectResultDirVm.EffectiveDepth),
                            new DocumentDoubleValue(Variables.Variable(varDynscoverrebarinternalcs), secondOrderEffectResultDirVm.PressReinfCover)))));

            AddEquation(equ733);

            AddReference("", "0.7.3 (1)");
        }
    }
}
