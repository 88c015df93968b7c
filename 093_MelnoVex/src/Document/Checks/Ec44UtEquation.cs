/*
 * Prints the Eurocode cover utilisation as the check value equal to CNom over CCalc, wrapped by
 * AppendPercentageFactor. For example, CNom 30 and CCalc 35 give the fraction 30/35. Unlike the
 * other two cover equations, it adds no clause reference.
 */
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec44UtEquation : HtmlEquation
    {
        public Ec44UtEquation(ConcreteCoverVm vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine inLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK_VALUE), vm.CheckValue),
                AppendPercentageFactor(variables, new DocumentLaTeXfraction(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CNOM), vm.ConcreteCoverValues.CNom),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CCalc), vm.ConcreteCoverValues.CCalc))));

            AddEquation(inLine);
        }
    }
}
