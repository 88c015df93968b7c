/*
 * Builds one inline equation, without units, stating that TEd equals Mx plus VEd times Delta_d,
 * with every symbol paired with its value from the torsion result view model.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TEdEquation : HtmlEquation
    {
        public TEdEquation(TorsionResultVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var multiply = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), torsionResultVM.VEd), new DocumentDoubleValue(Variables.Variable(EnumVariable.Delta_d), torsionResultVM.Delta_d));
            var plus = new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.M_x), torsionResultVM.Mx), multiply);
            // The left side prints the stored TEd rather than a sum of the displayed terms, so
            // nothing here checks that they agree.
            DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.TEd), torsionResultVM.TEd), plus, UnitSystem.NONE);
            AddEquation(std);
        }
    }
}
