using MelnoVex.Results;
namespace MelnoVex.Document.Checks
{
    public class EC_5_10_2_1_1_DIN_Equation : EC_5_10_2_1_1_Equation
    {
        public EC_5_10_2_1_1_DIN_Equation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultsLineEC_MaxStressForce_VM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) : base(reinforcedCrossSectionVM, stressLimitationResultVM, documentSettings, variables)
        {

        }

        protected override IDocumentValue CreateFormula(StressLimitationResultsLineEC_MaxStressForce_VM stressLimitationResultVM, TendonMaterialEcVm materialVM)
        {
            IDocumentValue denominatorInnerFormula = base.CreateFormula(stressLimitationResultVM, materialVM);
            // Any other line type falls through to the unmodified base term, so a non-DIN line
            // produces the plain EC formula.
            var maxStressDINVM = stressLimitationResultVM as StressLimitationResultsLineEC_MaxStressForce_DIN_VM;
            if (maxStressDINVM != null)
            {
                return new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_mi), maxStressDINVM.CoeffKMi), denominatorInnerFormula);
                
            }
            return denominatorInnerFormula;
        }
    }
}
