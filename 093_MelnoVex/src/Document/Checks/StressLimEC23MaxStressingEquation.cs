/*
 * Shows the maximum tendon stress during stressing for the EC check type
 * eTendon_table_7_1_maxStressing. The constructor only stores the cross-section and the results;
 * the equation is built later, when the base type calls OnInitilize. With overstressing, the limit
 * is shown as one coefficient times fp0.1k. Otherwise it is the smaller of two
 * coefficient-times-strength products, computed here.
 */
using MelnoVex.Results;
using IxveTix;
using System;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23MaxStressingEquation : HtmlEquation
    {
        /// <summary>
        /// Held so that the deferred PresentEquation can resolve the tendon and its material.
        /// </summary>
        private readonly ReinforcedCrossSectionVM reinforcedCrossSectionVM;
        /// <summary>
        /// Provides the result table that is searched when the equation is built.
        /// </summary>
        private readonly StressLimitationResultVM stressLimitationResultVM;

        public StressLimEC23MaxStressingEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.StressLimitationResultVM stressLimitationResultVM,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {
            this.reinforcedCrossSectionVM = reinforcedCrossSectionVM;
            this.stressLimitationResultVM = stressLimitationResultVM;
        }

        /// <summary>
        /// Building happens in this hook rather than in the constructor, so it runs only when the
        /// base calls it and reads the stored fields.
        /// </summary>
        protected override void OnInitilize()
        {
            PresentEquation();
        }

        protected void PresentEquation()
        {


            // Uses the first line of the maximum-stressing check. If there is none, no equation or
            // reference is added.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressing) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;

            // Both the tendon and an EC tendon material are required, because the formulas display
            // fpk and fp0.1k.
            TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM(resultLine.IdCompoment, resultLine.OwnerId);
            if (tendonVM == null)
                return;
            TendonMaterialEcVm tdnMat = tendonVM.Material as TendonMaterialEcVm;
            if (tdnMat == null)
                return;
            DocumentEquationInLine svgEq = null;
            // With overstressing, the single product is shown beside the stored Sigma_lim; that
            // value is not recomputed.
            if (resultLine.IsOverstressing)
            {
                svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_lim), resultLine.Sigma_lim), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksigma_p), resultLine.OverstressingCoeff), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), tdnMat.Fp01k)), UnitSystem.NONE);
            }
            else
            {
                DocumentLaTeXTimes FpkMaxStr = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksigma_p), resultLine.MaxStressingFpkCoeff), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), tdnMat.Fpk));
                DocumentLaTeXTimes Fp01kMaxStr = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kfp01), resultLine.MaxStressingFp01KCoeff), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), tdnMat.Fp01k));
                // For example, 0.8 · 1860 = 1488 and 0.9 · 1640 = 1476, so 1476 is shown as the
                // limit.
                double minSigmaLim = Math.Min(resultLine.MaxStressingFpkCoeff * tdnMat.Fpk, resultLine.MaxStressingFp01KCoeff * tdnMat.Fp01k);
                svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_lim), minSigmaLim), new DocumentLaTeXMin(FpkMaxStr, Fp01kMaxStr), UnitSystem.NONE);
            }

            // svgEq is always set by one of the two branches before it is added.
            AddEquation(svgEq);
            AddReference("", "7.6.2 (2)");

        }


    }
}
