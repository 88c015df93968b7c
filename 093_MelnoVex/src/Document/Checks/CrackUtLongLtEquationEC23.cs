/*
 * Renders the utilisation Ut for the third crack-width result as Wkcal over Wcal_lim, with the
 * percentage factor appended to the fraction; the constructor adds one inline equation or nothing.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class CrackUtLongLtEquationEC23 : HtmlEquation
    {
        public CrackUtLongLtEquationEC23(CrackWidthResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables, bool isPrestressed) : base(documentSettings, variables)
        {

            // Only a list of exactly three entries is rendered, because index 2 is read below; any
            // other count leaves the equation empty.
            if (crackWidthResultVM.CrackWidthOneResultEC23.Count != 3)
                return;
            DocumentEquationInLine eqUlt = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ut),
crackWidthResultVM.CrackWidthOneResultEC23[2].Ut),
 AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.WkCalLongLt), crackWidthResultVM.CrackWidthOneResultEC23[2].Wkcal), new DocumentDoubleValue(Variables.Variable(EnumVariable.Wcal_lim), crackWidthResultVM.CrackWidthOneResultEC23[2].Wcal_lim))), UnitSystem.NONE);
            AddEquation(eqUlt);
        }
    }
}
