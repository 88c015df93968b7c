/*
 * Renders crack-width utilisation and the kx factor as inline equations, with every shown value
 * taken precomputed from the result view model. The general check shows Ut = Wk/WkLim. The NEN
 * variant shows kx = c/cnom in its own equation and scales the limit by kx inside its utilisation
 * fraction.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;

    public class CrackUtEquation : HtmlEquation
    {
        public CrackUtEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Ut is displayed as stored, not recomputed from the fraction beside it.
            var eq1 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut),
                 crackWidthResultVM.Ut),
                HtmlEquation.AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk),
                    crackWidthResultVM.Wk),
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.WkLim),
                    crackWidthResultVM.WkLim))));
            this.AddEquation(eq1);
        }
    }

    public class CrackKxEquationNEN : HtmlEquation
    {
        public CrackKxEquationNEN(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Example: c = 40 and cnom = 35 show kx ≈ 1.143.
            var eq1 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.kx),
                 crackWidthResultVM.kx),
                new DocumentLaTeXfraction(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.C),
                    crackWidthResultVM.C),
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.cnom),
                    crackWidthResultVM.Cnom)));
            this.AddEquation(eq1);
        }
    }

    public class CrackUtEquationNEN : HtmlEquation
    {
        public CrackUtEquationNEN(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The limit is multiplied by kx here: with Wk 0.2, WkLim 0.3 and kx 1.143 the fraction
            // reads 0.2/(0.3·1.143) ≈ 0.583.
            var eq1 = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut),
                 crackWidthResultVM.Ut),
                HtmlEquation.AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Wk),
                    crackWidthResultVM.Wk),
                 new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.WkLim),
                        crackWidthResultVM.WkLim),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.kx), crackWidthResultVM.kx)))));
            this.AddEquation(eq1);
        }
    }
}
