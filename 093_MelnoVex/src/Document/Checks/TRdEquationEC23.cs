/*
 * Prints the torsional resistance of the EC23 result as TRd equal to the product of the constant
 * 2, TautRd, Ak and Teff, in one inline equation without units.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TRdEquationEC23 : HtmlEquation
    {
        public TRdEquationEC23(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The factors go into a single times node in the order they should print, and the TRd
            // on the left is the stored result, not one recomputed from them.
            var multiply = new DocumentLaTeXTimes(new DocumentConstantValue(variables.Variable(EnumVariable.Constant), 2, 0), new DocumentDoubleValue(variables.Variable(EnumVariable.TautRd), torsionResultVM.TautRd), new DocumentDoubleValue(variables.Variable(EnumVariable.Ak), torsionResultVM.Ak), new DocumentDoubleValue(variables.Variable(EnumVariable.Teff), torsionResultVM.Teff));
            DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.TRd), torsionResultVM.TRd), multiply, UnitSystem.NONE);
            AddEquation(std);
        }
    }
}
