/*
 * Prints τRdc as the larger of the stored tau_Rdc_0 and τRdcmin values, as one equation without a
 * unit-system tag, plus a clause reference.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class TauRdcEquation : HtmlEquation
    {
        public TauRdcEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // For example, tau_Rdc_0 = 0.4 and τRdcmin = 0.55 render as max(0.4, 0.55) beside the
            // stored τRdc.
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdc),
               new DocumentLaTeXMax(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.tau_Rdc_0), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdc0),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdcmin), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdcmin)));
            AddEquation(equation);
            AddReference("", "8.2.2 (2)");
        }
    }
}
