
/*
 * Renders the nominal shear resistance Vn as two inline equations, one tagged METRIC and one
 * IMPERIAL. Each shows Vn as the min of Vc + Vs + Vp and 0.25·Fc·Bv·Dv + Vp. Every number is read
 * from the view model's ShearDetailedResult and nothing is recalculated, so the left-hand Vn is
 * the stored value, not the evaluated right-hand side.
 */
namespace MelnoVex.Document.Checks
{
    public class ShearVnEquationAASHTO : HtmlEquation
    {
        /// <summary>
        /// Builds both unit-system forms and registers them metric first, then imperial, then adds
        /// the clause reference. The variables table supplies the symbol shown for each value.
        /// </summary>
        public ShearVnEquationAASHTO(Results.ShearResultAASHTOVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The metric form nests the 0.25·Fc·Bv·Dv product inside a second product with a 0.001
            // constant, so that branch of the min reads as four factors times 0.001. The imperial
            // form below has no such factor.
            DocumentEquationInLine equationEnLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vn), shearResultVM.ShearCheckVM.ShearDetailedResult.Vn),
                  new DocumentLaTeXMin(new DocumentLaTeXPlus(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vc), shearResultVM.ShearCheckVM.ShearDetailedResult.Vc)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Vs), shearResultVM.ShearCheckVM.ShearDetailedResult.Vs)),
                  new DocumentDoubleValue(Variables.Variable(EnumVariable.Vp), shearResultVM.ShearCheckVM.ShearDetailedResult.Vp))
                  , new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.25, 2)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), shearResultVM.ShearCheckVM.ShearDetailedResult.Fc)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Bv), shearResultVM.ShearCheckVM.ShearDetailedResult.Bv)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Dv), shearResultVM.ShearCheckVM.ShearDetailedResult.Dv))
                  , new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "0.001", true))
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Vp), shearResultVM.ShearCheckVM.ShearDetailedResult.Vp))), IxveTix.UnitSystem.METRIC);
            AddEquation(equationEnLine);
            // This is the same tree as the metric form except that the 0.001 factor is absent. Vp
            // appears in both branches of the min, and each copy reads the same result field.
            DocumentEquationInLine equationEnLine2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vn), shearResultVM.ShearCheckVM.ShearDetailedResult.Vn),
                  new DocumentLaTeXMin(new DocumentLaTeXPlus(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vc), shearResultVM.ShearCheckVM.ShearDetailedResult.Vc)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Vs), shearResultVM.ShearCheckVM.ShearDetailedResult.Vs)),
                  new DocumentDoubleValue(Variables.Variable(EnumVariable.Vp), shearResultVM.ShearCheckVM.ShearDetailedResult.Vp))
                  , new DocumentLaTeXPlus(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0.25, 2)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Fc), shearResultVM.ShearCheckVM.ShearDetailedResult.Fc)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Bv), shearResultVM.ShearCheckVM.ShearDetailedResult.Bv)
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Dv), shearResultVM.ShearCheckVM.ShearDetailedResult.Dv))
                  , new DocumentDoubleValue(Variables.Variable(EnumVariable.Vp), shearResultVM.ShearCheckVM.ShearDetailedResult.Vp))), IxveTix.UnitSystem.IMPERIAL);
            AddEquation(equationEnLine2);

            AddReference("5.7.3.3-1,2");
        }
    }
}
