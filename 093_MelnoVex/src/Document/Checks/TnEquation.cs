/*
 * Shows Tn as the minimum of Tns and Tnl, with all three values taken from the AASHTO result view
 * model, in one inline equation without units; the left side is the stored Tn and is not
 * recomputed.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TnEquation : HtmlEquation
    {
        public TnEquation(TorsionResultAASHTOVM torsionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            DocumentEquationInLine std = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tn), torsionResultVM.Tn), new DocumentLaTeXMin(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tns), torsionResultVM.Tns), new DocumentDoubleValue(Variables.Variable(EnumVariable.Tnl), torsionResultVM.Tnl)), UnitSystem.NONE);
            AddEquation(std);
        }
    }
}
