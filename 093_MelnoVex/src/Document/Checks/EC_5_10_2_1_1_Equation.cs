using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EC_5_10_2_1_1_Equation : HtmlEquation
    {
        /// <summary>
        /// Both fields are kept from the constructor for PresentEquation, which runs later from
        /// OnInitilize rather than in the constructor.
        /// </summary>
        private readonly ReinforcedCrossSectionVM _reinforcedCrossSectionVM;
        private readonly StressLimitationResultsLineEC_MaxStressForce_VM _stressLimitationResultVM;

        public EC_5_10_2_1_1_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultsLineEC_MaxStressForce_VM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this._reinforcedCrossSectionVM = reinforcedCrossSectionVM;
            this._stressLimitationResultVM = stressLimitationResultVM;
        }

        protected override void OnInitilize()
        {
            //connect equation
            PresentEquation();
        }

        protected void PresentEquation()
        {
            // A null result line, an unknown tendon or a non-EC tendon material each ends the
            // method before anything, including the reference, is added.
            if (_stressLimitationResultVM == null) return;

            var component = _reinforcedCrossSectionVM.GetTendonVM(_stressLimitationResultVM.IdCompoment, _stressLimitationResultVM.OwnerId);
            if (component == null) return;

            var materialVM = component.Material as TendonMaterialEcVm;

            if (materialVM == null) return;

            var denominatorInnerFormula = CreateFormula(_stressLimitationResultVM, materialVM);

            // The fraction is passed through AppendPercentageFactor before it becomes the right
            // side of UC.
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.UC), _stressLimitationResultVM.UC),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction
                    (new DocumentDoubleValue(Variables.Variable(EnumVariable.sigma_p_ov), _stressLimitationResultVM.Sigma), denominatorInnerFormula)));

            AddEquation(equation);

            // The cited clause follows the same flag as the denominator: (2) with IncreasePMax,
            // otherwise (1).
            AddReference("1-1", _stressLimitationResultVM.IncreasePMax ? "5.10.2.1 (2)" : "5.10.2.1 (1)");
        }

        /// <summary>
        /// Returns k3 · Fp01k when IncreasePMax is set, otherwise min(k1 · Fpk, k2 · Fp01k); both
        /// arguments must be non-null, as PresentEquation ensures. Example: k1 = 0.8, Fpk = 1860,
        /// k2 = 0.9, Fp01k = 1640 give min(1488, 1476).
        /// </summary>
        protected virtual IDocumentValue CreateFormula(StressLimitationResultsLineEC_MaxStressForce_VM stressLimitationResultVM, TendonMaterialEcVm materialVM)
        {
            IDocumentValue denominatorInnerFormula = null;

            if (stressLimitationResultVM.IncreasePMax == true)
            {
                denominatorInnerFormula = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k3), stressLimitationResultVM.K3SetupValue), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), materialVM.Fp01k));
            }
            else
            {
                denominatorInnerFormula = new DocumentLaTeXMin(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), stressLimitationResultVM.K1SetupValue), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), materialVM.Fpk)),
                        new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), stressLimitationResultVM.K2SetupValue), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), materialVM.Fp01k)));
            }

            return denominatorInnerFormula;
        }
    }
}
