using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec4412Equation : HtmlEquation
    {
        public Ec4412Equation(ConcreteCoverVm vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine inLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.CMin), vm.ConcreteCoverValues.CMin),
                new DocumentLaTeXMax(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.CMinB), vm.ConcreteCoverValues.CMinB),
                    new DocumentLaTeXMinus(
                        new DocumentLaTeXPlus(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.CMinDur), vm.ConcreteCoverValues.CMinDur),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.CDUR_gamma), vm.ConcreteCoverDeltas.DeltaCDurGamma)),
                        new DocumentLaTeXMinus(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.CDUR_st), vm.ConcreteCoverDeltas.DeltaCDurSt),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.CDUR_add), vm.ConcreteCoverDeltas.DeltaCDurAdd))),
                    new DocumentConstantValue(Variables.Variable(EnumVariable.MIN), 10, 0))
                );
            AddEquation(inLine);
            AddReference("1-1", "4.4.1.2 (2)");
        }
    }
}
