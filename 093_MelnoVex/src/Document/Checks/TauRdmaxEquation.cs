/*
 * Prints τRdmax as ν·fcd divided by (cot θ + tan θ), using the stored Nu, Fcd and Theta values, as
 * one equation without a unit-system tag followed by a clause reference.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class TauRdmaxEquation : HtmlEquation
    {
        public TauRdmaxEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Theta is passed twice as separate value nodes, one for cot and one for tan. At an
            // angle where both equal 1, the printed denominator is 1 + 1 = 2.
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdmax), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdmax),
               new DocumentLaTeXfraction(
                   new DocumentLaTeXTimes(
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Nu), shearResultVM.ShearCheckVM.ShearDetailedResult.Nu),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.FcdEC), shearResultVM.ShearCheckVM.ShearDetailedResult.Fcd)),
                       new DocumentLaTeXPlus(new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta), 1),
                         new DocumentLaTeXTan(new DocumentDoubleValue(Variables.Variable(EnumVariable.theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta), 1))));
            AddEquation(equation);
            AddReference("", "8.2.3 (5)");
        }
    }
}
