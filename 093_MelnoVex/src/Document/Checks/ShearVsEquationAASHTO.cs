
/*
 * Renders the shear reinforcement contribution Vs as two inline equations, imperial first and then
 * metric. Each shows Av·Fy·Dv·cot θ·lambdaDuct, with every value read from the detailed shear
 * result. The two forms differ only in an extra 0.0001 factor in the metric one.
 */
namespace MelnoVex.Document.Checks
{
    public class ShearVsEquationAASHTO : HtmlEquation
    {
        public ShearVsEquationAASHTO(Results.ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The nesting is ((Av × (Fy × Dv)) × cot θ) × lambdaDuct. The left-hand Vs is the
            // stored result Vs, not a product of the displayed values.
            DocumentEquationInLine equationEnLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vs), shearResultVM.ShearCheckVM.ShearDetailedResult.Vs)
                 , new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Av), shearResultVM.ShearCheckVM.ShearDetailedResult.Av)
                 , new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), shearResultVM.ShearCheckVM.ShearDetailedResult.Fy)
                 , new DocumentDoubleValue(Variables.Variable(EnumVariable.Dv), shearResultVM.ShearCheckVM.ShearDetailedResult.Dv))
                 , new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta), 1))
                 , new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaDuct), shearResultVM.ShearCheckVM.ShearDetailedResult.LambdaDuct)), IxveTix.UnitSystem.IMPERIAL);
            AddEquation(equationEnLine);

            // The metric form passes a third factor, the 0.0001 constant, to the outer product, so
            // the line ends with lambdaDuct × 0.0001. Unlike ShearVnEquationAASHTO, this class
            // adds the imperial form before the metric one.
            DocumentEquationInLine equationEnLine2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vs), shearResultVM.ShearCheckVM.ShearDetailedResult.Vs)
                 , new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Av), shearResultVM.ShearCheckVM.ShearDetailedResult.Av)
                 , new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), shearResultVM.ShearCheckVM.ShearDetailedResult.Fy)
                 , new DocumentDoubleValue(Variables.Variable(EnumVariable.Dv), shearResultVM.ShearCheckVM.ShearDetailedResult.Dv))
                 , new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Theta), 1))
                 , new DocumentDoubleValue(Variables.Variable(EnumVariable.lambdaDuct), shearResultVM.ShearCheckVM.ShearDetailedResult.LambdaDuct)
                 , new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "0.0001", true)), IxveTix.UnitSystem.METRIC);
            AddEquation(equationEnLine2);

            AddReference("5.7.3.3-4");
        }
    }
}
