/*
 * Presents the minimum shear ratio check through the shared base presentation and cites clause
 * 12.2 (4) with an empty code reference.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec23_12_2_4_Equation : MinShearRatio_Equation
    {

        public Ec23_12_2_4_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
            // Only the first MinShearRatioECVM is used; if there is none, nothing is presented.
            var equationVM = detailingRulesResultVM.Results.Find(c => c is MinShearRatioECVM) as MinShearRatioECVM;
            if (equationVM != null)
            {
                PresentEquation(equationVM);
            }
        }


        protected override void AddReference()
        {
            AddReference("", "12.2 (4)");
        }
    }
}
