/*
 * Adds the Tnl equation in two forms, one without and one with a trailing 100 factor, chooses the
 * denominator by the Opening flag, and closes with the 5.7.3.6.3-2 reference. Both forms share the
 * numerator of Constant2 times A0, As and Fy, and both end with the lambdaduct factor.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TnlEquation : HtmlEquation
    {
        public TnlEquation(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // With an opening the denominator is ph alone; otherwise it is 0.45 times ph, and that
            // is the only part of the tree that differs between the branches.
            if (torsionResultVM.Opening)
            {
                // Every expression tree is built inline, so a change to the formula must be
                // repeated in all four constructions here to keep mono and std in step.
                DocumentEquationInLine mono = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tnl), torsionResultVM.Tnl), new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.VariableHtml(EnumVariable.Constant), torsionResultVM.Constant2, 0), new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), torsionResultVM.A0), new DocumentDoubleValue(Variables.Variable(EnumVariable.As), torsionResultVM.As), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), torsionResultVM.Fy)), new DocumentDoubleValue(Variables.Variable(EnumVariable.ph), torsionResultVM.Ph)), new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaduct), torsionResultVM.LambdaDuct)), UnitSystem.NONE);
                AddEquation(mono);
                // The std form is mono with a 100 constant appended as a third factor of the outer
                // times node, and it is added after mono, so mono prints first.
                DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tnl), torsionResultVM.Tnl), new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.VariableHtml(EnumVariable.Constant), torsionResultVM.Constant2, 0), new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), torsionResultVM.A0), new DocumentDoubleValue(Variables.Variable(EnumVariable.As), torsionResultVM.As), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), torsionResultVM.Fy)), new DocumentDoubleValue(Variables.Variable(EnumVariable.ph), torsionResultVM.Ph)), new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaduct), torsionResultVM.LambdaDuct), new DocumentKConstantValue(Variables.VariableHtml(EnumVariable.Constant), "100", true)), UnitSystem.NONE);
                AddEquation(std);
            } else
            {
                // Example: Constant2 = 2, A0 = 50000, As = 200, Fy = 400 and ph = 1000 print as
                // 2·50000·200·400 over 0.45·1000, while the left side still shows the stored Tnl.
                DocumentEquationInLine mono = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tnl), torsionResultVM.Tnl), new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.VariableHtml(EnumVariable.Constant), torsionResultVM.Constant2, 0), new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), torsionResultVM.A0), new DocumentDoubleValue(Variables.Variable(EnumVariable.As), torsionResultVM.As), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), torsionResultVM.Fy)), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.VariableHtml(EnumVariable.Constant), 0.45, 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.ph), torsionResultVM.Ph))), new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaduct), torsionResultVM.LambdaDuct)), UnitSystem.NONE);
                AddEquation(mono);
                // Constants here use VariableHtml while every measured quantity uses Variable, so
                // keep that split when adding terms.
                DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tnl), torsionResultVM.Tnl), new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.VariableHtml(EnumVariable.Constant), torsionResultVM.Constant2, 0), new DocumentDoubleValue(Variables.Variable(EnumVariable.A0), torsionResultVM.A0), new DocumentDoubleValue(Variables.Variable(EnumVariable.As), torsionResultVM.As), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), torsionResultVM.Fy)), new DocumentLaTeXTimes(new DocumentConstantValue(Variables.VariableHtml(EnumVariable.Constant), 0.45, 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.ph), torsionResultVM.Ph))), new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaduct), torsionResultVM.LambdaDuct), new DocumentKConstantValue(Variables.VariableHtml(EnumVariable.Constant), "100", true)), UnitSystem.NONE);
                AddEquation(std);
            }

            // This is added once after either branch, so both forms share one reference.
            AddReference("5.7.3.6.3-2");
        }
    }
}
