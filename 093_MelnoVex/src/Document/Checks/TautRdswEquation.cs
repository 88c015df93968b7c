/*
 * Renders the EC23 TautRdsw line twice from one shared product of Asw over Teff, Fywd and cot
 * theta, first with an extra 0.1 factor and then without it, and follows both with the clause
 * reference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TautRdswEquation : HtmlEquation
    {
        public TautRdswEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var fraction = new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), torsionResultVM.Asw), new DocumentDoubleValue(Variables.Variable(EnumVariable.Teff), torsionResultVM.Teff));
            // Despite its name this node is a product, and it is reused unchanged inside both
            // equations below.
            var divide = new DocumentLaTeXTimes(fraction, new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd), torsionResultVM.Fywd), new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.theta), torsionResultVM.Theta), 1));
            var doubleValue = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.TautRdsw), torsionResultVM.TautRdsw);

            DocumentEquationInLine std = new DocumentEquationInLine(doubleValue, new DocumentLaTeXTimes(divide, new DocumentKConstantValue(Variables.Variable(EnumVariable.Constant), "0.1", true)), UnitSystem.NONE);
            AddEquation(std);
            DocumentEquationInLine mono = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdsw), torsionResultVM.TautRdsw), divide, UnitSystem.NONE);
            AddEquation(mono);
            // The reference is added after both equations, with an empty first argument and the
            // clause text as the second.
            AddReference(string.Empty, "8.3.4 (2)");
        }
    }
}
