/*
 * Renders TRdmax as a nested product of c, ν, αcw, fcd, Ak, tefi, sin θ and cos θ, with every
 * value taken from the torsion result. It adds a single equation tagged UnitSystem.NONE and then a
 * reference. Nothing is recalculated, so the printed TRdmax is the value the result object holds.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TRdmaxEquation : HtmlEquation
    {
        public TRdmaxEquation(TorsionResultVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The nesting groups the product as ((c·ν)·(αcw·fcd))·((Ak·tefi)·(sin θ·cos θ)). The
            // sine and the cosine are both built from the same Theta value, so the angle appears
            // twice in the output and any change to how θ is shown has to be made in both nodes.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdmax), torsionResultVM.TRdmax), new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), torsionResultVM.Constanta2, 0),
                                                                                                                                                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Nu), torsionResultVM.Nu)),
                                                                                                                     new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alfa_cw), torsionResultVM.Alfacw),
                                                                                                                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), torsionResultVM.Fcd))),
                                                                            new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), torsionResultVM.Ak), new DocumentDoubleValue(Variables.Variable(EnumVariable.Tefi), torsionResultVM.Tefi)),
                                                                                                   new DocumentLaTeXTimes(new DocumentLaTeXSin(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),1),new DocumentLaTeXCos(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),1)))),UnitSystem.NONE);
            AddEquation(equation1);

            AddReference("1-1", "6.3.2 (4)");
        }
    }
}
