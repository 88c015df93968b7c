/*
 * Follows the same layout as the other TEd equation but takes its values from the EC23 torsion
 * result: TEd is shown as Mx plus VEd times Delta_d in a single inline equation without units.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TEdEquationEC23 : HtmlEquation
    {
        public TEdEquationEC23(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The product node is built first because it becomes the right operand of the sum, so
            // the product prints after Mx.
            var multiply = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), torsionResultVM.VEd), new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta_d), torsionResultVM.Delta_d));
            var plus = new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.M_x), torsionResultVM.Mx), multiply);
            DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.TEd), torsionResultVM.TEd), plus, UnitSystem.NONE);
            AddEquation(std);
        }
    }
}
