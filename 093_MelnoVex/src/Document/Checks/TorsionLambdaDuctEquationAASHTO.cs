/*
 * Renders λduct = 1 − 2·(dduct/bv)² as a single equation tagged UnitSystem.NONE, then attaches a
 * reference.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TorsionLambdaDuctEquationAASHTO : HtmlEquation
    {
        public TorsionLambdaDuctEquationAASHTO(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The left side shows LambdaDuct from the result, and the right side shows
            // DuctDiameter and Bv, so the printed value is not recomputed here. For example, dduct
            // = 50 and bv = 400 give 0.125² = 0.015625, doubled to 0.03125, so λduct = 0.96875.
            // The multiplier 2 is fixed in this line.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaDuct), torsionResultVM.LambdaDuct), new DocumentLaTeXMinus(new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), 1, 1),new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaDuctMultiplier), 2),new DocumentLaTeXPowerDouble(new DocumentLaTeXparen(new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.DuctDiameter), torsionResultVM.DuctDiameter),new DocumentDoubleValue(Variables.Variable(EnumVariable.bv), torsionResultVM.Bv))), new DocumentConstantValue(Variables.Variable(EnumVariable.Constant2), 2, 1)))),UnitSystem.NONE);
            AddEquation(equation1);

            AddReference("5.7.3.3-5");
        }
    }
}
