/*
 * Shows the utilisation during stressing, UC = σp / σlim, passed through AppendPercentageFactor,
 * for the eTendon_table_7_1_maxStressing line. As in the matching limit block, the constructor
 * only stores its inputs, and the equation is built when the base calls OnInitilize.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressLimEC23MaxStressingUcEquation : HtmlEquation
    {
        /// <summary>
        /// Both fields are read only by PresentEquation, after construction.
        /// </summary>
        private readonly ReinforcedCrossSectionVM reinforcedCrossSectionVM;
        private readonly StressLimitationResultVM stressLimitationResultVM;

        public StressLimEC23MaxStressingUcEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM,
                                        Results.StressLimitationResultVM stressLimitationResultVM,
                                        DocumentSettings documentSettings,
                                        Variables variables)
            : base(documentSettings, variables)
        {
            this.reinforcedCrossSectionVM = reinforcedCrossSectionVM;
            this.stressLimitationResultVM = stressLimitationResultVM;
        }

        /// <summary>
        /// Deferred building means the inputs are not touched until the base triggers
        /// initialisation.
        /// </summary>
        protected override void OnInitilize()
        {
            PresentEquation();
        }

        protected void PresentEquation()
        {

            // Uses the first maximum-stressing line. If there is none, the block stays empty.
            Results.StressLimitationResultsLineEC23VM resultLine = stressLimitationResultVM.ResultTable.Find(x => x is Results.StressLimitationResultsLineEC23VM && (x as Results.StressLimitationResultsLineEC23VM).CheckType == EStressLimitCheckTypeEC23.eTendon_table_7_1_maxStressing) as Results.StressLimitationResultsLineEC23VM;
            if (resultLine == null)
                return;

            // The tendon and material are required only as preconditions; their values are not
            // displayed.
            TendonVM tendonVM = reinforcedCrossSectionVM.GetTendonVM(resultLine.IdCompoment, resultLine.OwnerId);
            if (tendonVM == null)
                return;
            TendonMaterialEcVm tdnMat = tendonVM.Material as TendonMaterialEcVm;
            if (tdnMat == null)
                return;

            // UC, Sigma and Sigma_lim all come from the line. For example, 1300 / 1476 is shown
            // next to a stored UC of about 0.88.
            var svgEq = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.UCStressing), resultLine.UC), AppendPercentageFactor(this.Variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.SigmaP), resultLine.Sigma), new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_lim), resultLine.Sigma_lim))), UnitSystem.NONE);
            AddEquation(svgEq);
            AddReference("", "7.6.2 (2)");

        }


    }
}
