/*
 * Shows the utilisation of the tendon stress after transfer as UC = σ / σlim, passed through
 * AppendPercentageFactor. The values come from the result line the caller passes in. The equation
 * appears only if that line's tendon exists with an EC tendon material.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23MaxStressAfterTransferUcEquation : HtmlEquation
    {
        public StressLimEC23MaxStressAfterTransferUcEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.StressLimitationResultsLineEC23VM stressLimitationResultVM,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {

            // A null line adds nothing.
            if (stressLimitationResultVM == null)
                return;

            // The tendon and material lookups are used only as preconditions: the equation itself
            // reads only the result line.
            TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM(stressLimitationResultVM.IdCompoment, stressLimitationResultVM.OwnerId);
            if (tendonVM == null)
                return;
            TendonMaterialEcVm tdnMat = tendonVM.Material as TendonMaterialEcVm;
            if (tdnMat == null)
                return;
            // UC is shown as stored. For example, Sigma = 1200 and Sigma_lim = 1500 sit beside a
            // UC of 0.8, scaled by any percentage factor the helper appends.
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.UC), stressLimitationResultVM.UC), AppendPercentageFactor(this.Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma), stressLimitationResultVM.Sigma), new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLim), stressLimitationResultVM.Sigma_lim))), UnitSystem.NONE);
            AddEquation(svgEq);
            AddReference("", "7.6.2 (2)");

        }


    }
}
