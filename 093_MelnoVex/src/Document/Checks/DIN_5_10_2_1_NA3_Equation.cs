using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class DIN_5_10_2_1_NA3_Equation : HtmlEquation
    {
        public DIN_5_10_2_1_NA3_Equation(StressLimitationResultsLineEC_MaxStressForce_DIN_VM maxStressVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // A null result line adds neither an equation nor the reference.
            if (maxStressVM == null) return;


            // The inner product displays stored results, e.g. mu = 0.2, theta_mi = 1.0 and kappa =
            // 1.5 read as 0.2 · 1.0 · (1.5 − 1), which is 0.1.
            DocumentEquationInLine equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_mi), maxStressVM.CoeffKMi),
                new DocumentLaTeXExpMinusPower(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.mu), maxStressVM.FrictionCoeff),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.tetha_mi), maxStressVM.CumulativeAngle),
                    new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.kappa), maxStressVM.Kappa),
                    new DocumentConstantValue(Variables.Variable(EnumVariable.one), 1D, 0))))));


            AddEquation(equation);

            AddReference("DIN 1-1", "5.10.2.1 (NA3)");
        }
    }
}
