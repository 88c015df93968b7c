/*
 * Presents the minimum shear ratio check through the shared base presentation and cites 1-1 9.2.2
 * (5). The VM is either found as the first MinShearRatioECVM in the results or passed in; if the
 * search finds none, nothing is presented.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_9_2_2_5_Equation : MinShearRatio_Equation
    {

        public Ec_9_2_2_5_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
            var equationVM = detailingRulesResultVM.Results.Find(c => c is MinShearRatioECVM) as MinShearRatioECVM;
            if (equationVM != null)
            {
                PresentEquation(equationVM);
            }
        }


        public Ec_9_2_2_5_Equation(MinShearRatioECVM vm, DocumentSettings documentSettings, Variables variables):
            base(documentSettings, variables)
        {
            PresentEquation(vm);
        }




        protected override void AddReference()
        {
            AddReference("1-1", "9.2.2 (5)");
        }
    }
}
