using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec4411Equation : HtmlEquation
    {
        public Ec4411Equation(ConcreteCoverVm vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine inLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.CNOM), vm.ConcreteCoverValues.CNom), 
                new DocumentLaTeXPlus(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CMin), vm.ConcreteCoverValues.CMin),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CDEV), vm.ConcreteCoverDeltas.DeltaCDev)));
            AddEquation(inLine);
            AddReference("1-1", "4.4.1.1 (2)");
        }
    }
}
