/*
 * Renders TRdsl as c·Ak·(Asl·fyd/uk)·tan θ from values in the torsion result, adding a METRIC and
 * an IMPERIAL equation and then a reference. The two versions differ in two places. The metric one
 * passes the product through AppendPercentageFactor together with Variables, and its innermost
 * product carries an extra DocumentKConstantValue with the text "100" as a third factor. The
 * imperial one has neither.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class TRdslEquation : HtmlEquation
{
    public TRdslEquation(TorsionResultVM torsionResultVM, DocumentSettings documentSettings, Variables variables) :
        base(documentSettings, variables)
    {
        // The innermost DocumentLaTeXTimes here receives three operands (the fraction, the tangent
        // and the "100" constant), whereas the outer product nodes take two. The fraction puts
        // Asl·fyd over uk.
        var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdsl),
                torsionResultVM.TRdsl),
            AppendPercentageFactor(Variables,
                new DocumentLaTeXTimes(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constanta2,
                        0),
                    new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak),
                            torsionResultVM.Ak),
                        new DocumentLaTeXTimes(
                            new DocumentLaTeXfraction(
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Asl), torsionResultVM.Asl),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd),
                                        torsionResultVM.Fyd)),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Uk), torsionResultVM.Uk)),
                            new DocumentLaTeXTan(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),
                                1),
                            new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant2), "100", true))))),
            UnitSystem.METRIC);
        AddEquation(equation1);

        // The imperial tree is the metric tree without the AppendPercentageFactor wrapper and
        // without the "100" factor. When editing the formula, keep both trees in step apart from
        // these two differences.
        var equation2 =
            new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdsl), torsionResultVM.TRdsl),
                new DocumentLaTeXTimes(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constanta2,
                        0), new DocumentLaTeXTimes(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), torsionResultVM.Ak),
                        new DocumentLaTeXTimes(
                            new DocumentLaTeXfraction(
                                new DocumentLaTeXTimes(
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Asl), torsionResultVM.Asl),
                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd),
                                        torsionResultVM.Fyd)),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Uk), torsionResultVM.Uk)),
                            new DocumentLaTeXTan(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),
                                1)))), UnitSystem.IMPERIAL);
        AddEquation(equation2);

        // The reference is added once, after both equations, rather than once per equation.
        AddReference("1-1", "6.3.2 (3)");
    }
}
