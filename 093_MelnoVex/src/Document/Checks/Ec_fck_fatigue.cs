/*
 * Builds the concrete fatigue design strength line, computing the result from the fatigue results
 * rather than reading it. It comes in two variants. FatigueDetailedFcdEquation gives the 6.8.7
 * form, fcd·betaCC·k1·(1 - fck/250), and FatigueDetailedFcdEquationEc23 gives the 10.4.3 form,
 * betaCC·(fck/gamma_c)·eta. Each class adds a single inline equation with its clause reference.
 */
namespace MelnoVex.Document.Checks
{
    public class FatigueDetailedFcdEquation : HtmlEquation
    {
        public FatigueDetailedFcdEquation(Results.FatigueResultEcVm fatigueResultECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //Variables to change
            var fcd = fatigueResultECVM.Fcd;
            var fck = fatigueResultECVM.Fck;
            var betaCC = fatigueResultECVM.Betacc;
            var k1 = fatigueResultECVM.K1;

            // The stored fck is divided by 1,000,000 before the ratio to 250, while the displayed
            // fraction is fck/250. For example, fck = 30e6, fcd = 20e6, betaCC = 1 and k1 = 0.85
            // give 20e6·0.85·(1 - 0.12) = 14.96e6.
            var result = fcd * betaCC * k1 * (1 - fck / 1000000.0 / 250.0);

            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Pu), result),
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), fcd),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.FATIGUE_K1), betaCC),
                    new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.FATIGUE_BETACC), k1),
                        new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentKConstantValue(Variables.Variable(EnumVariable.CONSTANTS), "1", false),
                    new DocumentLaTeXfraction(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), fck),
                        new DocumentKConstantValue(Variables.Variable(EnumVariable.CONSTANTS), "250", false)))))));
            AddEquation(equation1);

            //Norma
            AddReference("2", "6.8.7 (6.76)");
        }
    }

    public class FatigueDetailedFcdEquationEc23 : HtmlEquation
    {
        public FatigueDetailedFcdEquationEc23(Results.FatigueResultEcVm fatigueResultECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            //Variables to change
            var fck = fatigueResultECVM.Fck;
            var betaCC = fatigueResultECVM.Betacc;
            var gammaC = fatigueResultECVM.Gamma_c_fat;
            var eta = fatigueResultECVM.EtaCcFat;
            // A gammaC of zero yields infinity or NaN in double arithmetic rather than an
            // exception. For example, betaCC 1, fck 30, gammaC 1.5 and eta 1 give 20.
            var result = betaCC * (fck / gammaC) * eta;

            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Pu), result),
                new DocumentLaTeXTimes(
                    new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.FATIGUE_GAMMA_CC), betaCC),
                    new DocumentLaTeXfraction(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fck), fck),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.GAMMA_C_FAT), gammaC))),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Eta_cc_fat), eta)));
            AddEquation(equation1);

            //Norma
            AddReference("", "10.4.3 (10.5)");
        }
    }
}
