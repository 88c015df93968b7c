/*
 * Renders Tns as (c·A0)·(At·fyt)·(cot θ·λduct), with values taken from the AASHTO torsion result.
 * It adds an IMPERIAL and a METRIC version, with the imperial one first, followed by a reference
 * given by a single argument.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TnsEquation : HtmlEquation
    {
        public TnsEquation(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The top-level product node takes three operands, one for each bracketed pair.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tns), torsionResultVM.Tns), new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constant2, 0),new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), torsionResultVM.A0)),new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.At), torsionResultVM.At),new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyt), torsionResultVM.Fyt)),new DocumentLaTeXTimes(new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta), 1),new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaDuct), torsionResultVM.LambdaDuct))),UnitSystem.IMPERIAL);
            AddEquation(equation1);

            // The metric variant is identical except that its last product also holds a
            // DocumentKConstantValue with the text "0.1" as a third factor. A formula change
            // therefore has to be repeated here, keeping that extra factor.
            var equation2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tns), torsionResultVM.Tns), new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constant2, 0), new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), torsionResultVM.A0)), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.At), torsionResultVM.At), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyt), torsionResultVM.Fyt)), new DocumentLaTeXTimes(new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),1), new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaDuct), torsionResultVM.LambdaDuct),new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant2),"0.1", true))), UnitSystem.METRIC);
            AddEquation(equation2);

            AddReference("5.7.3.6.2-1");
        }
    }
}
