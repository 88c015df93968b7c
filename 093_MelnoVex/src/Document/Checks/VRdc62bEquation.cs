/*
 * Renders VRdcb as a metric and an imperial equation of the form (Vmin + k1·Sigma_cp)·B_w·D, using
 * values from the detailed shear result. The metric form adds a trailing 0.001 factor. Both forms
 * are followed by the same two-part clause reference that VRdc62aEquation uses.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class VRdc62bEquation : HtmlEquation
    {
        public VRdc62bEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            #region for Equetion
            // The symbol shown as Vmin takes its value from the Ni_min field, so changing either
            // side means keeping the pair matched. The parenthesised sum is the first factor of a
            // product with B_w, D and 0.001.
            DocumentEquationInLine equationEnLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdcb), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdcb),
                new DocumentLaTeXTimes(new DocumentLaTeXparen(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vmin), shearResultVM.ShearCheckVM.ShearDetailedResult.Ni_min),
                    new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_K_1),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_cp), shearResultVM.ShearCheckVM.ShearDetailedResult.Sigma_cp)
                    ))), new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.B_w),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.D), shearResultVM.ShearCheckVM.ShearDetailedResult.D),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.OnlySettings), "0.001", true)), IxveTix.UnitSystem.METRIC);
            AddEquation(equationEnLine);

            // This is identical to the metric tree apart from the missing 0.001 factor, so the
            // product has three factors: the parenthesised sum, B_w and D.
            DocumentEquationInLine equationEnLine2 = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdcb), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdcb),
               new DocumentLaTeXTimes(new DocumentLaTeXparen(new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.Vmin), shearResultVM.ShearCheckVM.ShearDetailedResult.Ni_min),
                   new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_K_1),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.Sigma_cp), shearResultVM.ShearCheckVM.ShearDetailedResult.Sigma_cp)
                   ))), new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.B_w),
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.D), shearResultVM.ShearCheckVM.ShearDetailedResult.D)), IxveTix.UnitSystem.IMPERIAL);
            AddEquation(equationEnLine2);
            #endregion    

            AddReference("1-1", "6.2.2 (1)");

        }

    }
}
