/*
 * Prints the EC23 torsion utilization, with U from the result on the left and, on the right, the
 * absolute TautEd over TautRd passed through the base class's AppendPercentageFactor.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TorsionUtEquationEC23: HtmlEquation
    {
        public TorsionUtEquationEC23(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The absolute value keeps a negative torsional stress from showing as a negative
            // ratio.
            var fraction = new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TautEd), torsionResultVM.TautEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRd), torsionResultVM.TautRd));
            DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Utilization), torsionResultVM.U), AppendPercentageFactor(variables, fraction), UnitSystem.NONE);
            AddEquation(std);
        }
    }
}
