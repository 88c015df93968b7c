using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EC_5_10_2_2_5_Equation : HtmlEquation
    {
        public EC_5_10_2_2_5_Equation(StressLimitationResultsLineECVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            if (stressLimitationResultVM == null)
            {
                return;
            }

            // k6 is the configured K6SetupValue when PretensionDuringTens is set, and the constant
            // 0.6 otherwise. The branch below picks the matching display object.
            double k6 = stressLimitationResultVM.PretensionDuringTens ? stressLimitationResultVM.K6SetupValue : 0.6d;

            DocumentValue k6DV;
            if (!stressLimitationResultVM.PretensionDuringTens)
            {
                k6DV = new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.6d, 1);
            }
            else
            {
                k6DV = new DocumentDoubleValue(Variables.Variable(EnumVariable.StressLim_k6), stressLimitationResultVM.K6SetupValue);
            }

            // The strength is back-computed as the limit divided by k6. For example, Sigma_lim 18
            // with k6 0.6 gives 30.
            double f_cm = stressLimitationResultVM.Sigma_lim / k6;

            var equation55 = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_c_lim), stressLimitationResultVM.Sigma_lim),
                    new DocumentLaTeXTimes(
                        k6DV,
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.StressConcrete_TD_39), f_cm)));
            AddEquation(equation55);

            AddReference("1-1", "5.10.2.2 (5)");
        }
    }
}
