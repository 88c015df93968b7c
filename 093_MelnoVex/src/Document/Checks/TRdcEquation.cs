/*
 * Renders TRdc as the product of a constant, Ak, fctd and tefi, using values already held in the
 * torsion result. The equation is added twice, once tagged METRIC and once IMPERIAL, and a
 * reference is attached after both. The product is nested as c·(Ak·(fctd·tefi)), so each
 * multiplication node here takes two operands.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TRdcEquation : HtmlEquation
    {
        public TRdcEquation(TorsionResultVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdc), torsionResultVM.TRdc), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constanta2, 0),new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), torsionResultVM.Ak),new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd), torsionResultVM.Fctd),new DocumentDoubleValue(Variables.Variable(EnumVariable.Tefi), torsionResultVM.Tefi)))),UnitSystem.METRIC);
            AddEquation(equation1);

            // This tree is the same as the metric one and only the unit-system tag differs, so a
            // change to the formula has to be made in both.
            var equation2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdc), torsionResultVM.TRdc), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constanta2, 0), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), torsionResultVM.Ak), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctd), torsionResultVM.Fctd), new DocumentDoubleValue(Variables.Variable(EnumVariable.Tefi), torsionResultVM.Tefi)))), UnitSystem.IMPERIAL);
            AddEquation(equation2);

            AddReference("1-1", "6.3.2 (5)");
        }
    }
}
