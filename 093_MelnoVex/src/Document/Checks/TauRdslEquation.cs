/*
 * Prints τRdsl as the total reinforcement area times Fyd, divided by bw·z·cot θ. One fraction node
 * is built and shared: the metric equation multiplies it by a 100 constant, and the imperial one
 * uses it bare. A clause reference follows both.
 */
using IxveTix;
using MelnoVex.Results;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
    public class TauRdslEquation : HtmlEquation
    {
        public TauRdslEquation(ShearResultEC23VM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The numerator is AslTot·Fyd, and bw, z and cot θ are grouped as a single product in
            // the denominator, which is the order the printed fraction follows.
            IDocumentValue leftformula = new DocumentLaTeXfraction(
                new DocumentLaTeXTimes(
                     new DocumentDoubleValue(Variables.Variable(EnumVariable.As_jt), shearResultVM.ShearCheckVM.ShearDetailedResult.AslTot),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fyd)),
                new DocumentLaTeXTimes(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.Bw),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z),
                new DocumentLaTeXCot(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta), 1)));
            DocumentEquationInLine equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdsl), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdsl),
               new DocumentLaTeXTimes(
                   leftformula,
                   new DocumentKConstantValue(Variables.Variable(EnumVariable.k_100), "100", true)), UnitSystem.METRIC);
            AddEquation(equation);
            // The metric equation is already added, so reassigning the variable only starts the
            // imperial form, which omits the 100 factor.
            equation = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.TauRdsl), shearResultVM.ShearCheckVM.ShearDetailedResult.TauRdsl), leftformula, UnitSystem.IMPERIAL);
            AddEquation(equation);
            AddReference("", "8.2.3 (8)");
        }
    }
}
