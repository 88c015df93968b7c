/*
 * Shows the tendon stress limit after transfer as the smaller of two products: one coefficient
 * times fpk, and another times fp0.1k. The result line is passed in directly, not found in a
 * table. The strengths come from the tendon's EC material.
 */
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23MaxStressAfterTransferEquation : HtmlEquation
    {
        public StressLimEC23MaxStressAfterTransferEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.StressLimitationResultsLineEC23VM stressLimitationResultVM,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {

            // A null line yields an empty block.
            if (stressLimitationResultVM == null)
                return;

            // The tendon is looked up by both component id and owner id. A missing tendon, or a
            // material that is not the EC tendon type, stops the equation.
            TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM(stressLimitationResultVM.IdCompoment, stressLimitationResultVM.OwnerId);
            if (tendonVM == null)
                return;
            TendonMaterialEcVm tdnMat = tendonVM.Material as TendonMaterialEcVm;
            if (tdnMat == null)
                return;
            DocumentLaTeXTimes FpkMaxStr = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kfpk), stressLimitationResultVM.MaxStressTransferFpkCoeff), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), tdnMat.Fpk));
            DocumentLaTeXTimes Fp01kMaxStr = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kfp01Transfer), stressLimitationResultVM.MaxStressTransferFp01KCoeff), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), tdnMat.Fp01k));
            // Unlike the other blocks, this limit is computed here rather than read from
            // Sigma_lim. For example, 0.75 · 1860 = 1395 and 0.85 · 1640 = 1394, so 1394 is shown.
            double minSigmaLim = Math.Min(stressLimitationResultVM.MaxStressTransferFpkCoeff * tdnMat.Fpk, stressLimitationResultVM.MaxStressTransferFp01KCoeff * tdnMat.Fp01k);
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaLim), minSigmaLim), new DocumentLaTeXMin(FpkMaxStr, Fp01kMaxStr), UnitSystem.NONE);
            AddEquation(svgEq);
            AddReference("", "7.6.2 (2)");

        }


    }
}
