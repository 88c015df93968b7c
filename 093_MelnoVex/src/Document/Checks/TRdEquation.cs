/*
 * Renders the combined torsion resistance as one inline equation, TRd = max(TRdc, min(TRdmax,
 * TRdsl, TRdsw)), showing each symbol with its value read from the torsion result; nothing is
 * calculated here.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TRdEquation : HtmlEquation
    {
        public TRdEquation(TorsionResultVM resultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The min term takes three operands. Only one equation is added, tagged
            // UnitSystem.NONE, whereas several sibling classes add a METRIC and an IMPERIAL pair.
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRd), resultVM.TRd), new DocumentLaTeXMax(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdc), resultVM.TRdc), new DocumentLaTeXMin(new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdmax), resultVM.TRdmax),new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdsl), resultVM.TRdsl), new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdsw), resultVM.TRdsw))),UnitSystem.NONE);
            AddEquation(equation1);
            
        }
    }
}
