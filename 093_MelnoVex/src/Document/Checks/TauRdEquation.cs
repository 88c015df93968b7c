/*
 * Shows how τRd is chosen from four stored stresses, as a single equation with no unit-system tag,
 * followed by a clause reference.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class TauRdEquation : HtmlEquation
    {
        public TauRdEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Rendered as max(τRdc, min(τRdsw, τRdsl, τRdmax)). For example, τRdc = 0.5, τRdsw =
            // 1.2, τRdsl = 2.0 and τRdmax = 3.0 give min = 1.2 and then τRd = 1.2. Only the stored
            // result is printed, not this arithmetic.
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRd), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRd),
               new DocumentLaTeXMax(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdc), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdc),
                   new DocumentLaTeXMin(new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdsw), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdsw),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdsl), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdsl),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdmax), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdmax))));
            AddEquation(equation);
            AddReference("", "8.2.1 (1)");
        }
    }
}
