/*
 * Prints τRdsw as (Asw/bw)·Fywd·cot θ from the stored shear result. The product is built once and
 * shared: the metric equation multiplies it by a 0.1 constant, and the imperial one prints it as
 * is. A clause reference is then added.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class TauRdswEquation : HtmlEquation
    {
        public TauRdswEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Only Asw/bw forms a fraction; Fywd and cot θ are outer factors of the same product,
            // so they print beside the fraction rather than inside it.
            IDocumentValue leftformula = new DocumentLaTeXTimes(
                new DocumentLaTeXfraction(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), shearResultVM.ShearCheckVM.ShearDetailedResult.Asw),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.Bw)),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fywd),
                new DocumentLaTeXCot(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta), 1));
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdsw), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdsw),
               new DocumentLaTeXTimes(
                   leftformula,
                   new DocumentKConstantValue(Variables.Variable(EnumVariable.k_1), "0.1", true)), UnitSystem.METRIC);
            AddEquation(equation);
            // Second equation, for the imperial system; the earlier metric one stays registered
            // after this reassignment.
            equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdsw), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdsw), leftformula, UnitSystem.IMPERIAL);
            AddEquation(equation);
            AddReference("", "8.2.3 (5)");
        }
    }
}
