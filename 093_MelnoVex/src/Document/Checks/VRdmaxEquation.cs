/*
 * Renders VRdmax as the product Alpha_cw·B_w·Z·Ni_1·Fcd divided by cot plus tan of Shear_theta.
 * The formula is shown twice: once in the METRIC unit system, multiplied by a 0.001 constant, and
 * once with NONE, without that constant. Both equations share the same numerator and denominator
 * objects, and a reference to 6.2.3 (3) of part 1-1 is added.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class VRdmaxEquation : HtmlEquation
    {
        public VRdmaxEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The numerator is a product of two products: Alpha_cw·B_w·Z from the three-argument
            // Times, then Ni_1·Fcd.
            IDocumentValue firstPart = new DocumentLaTeXTimes(new DocumentLaTeXTimes(
                                                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha_cw), shearResultVM.ShearCheckVM.ShearDetailedResult.Alpha_cw),
                                                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), shearResultVM.ShearCheckVM.ShearDetailedResult.B_w),
                                                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z)),
                                                             new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ni_1), shearResultVM.ShearCheckVM.ShearDetailedResult.Ni_1),
                                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fcd))
                                                            );

            // The cot and tan terms both read the same Shear_theta value.
            IDocumentValue secondPart = new DocumentLaTeXPlus(
                                             new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_theta), 1),
                                             new DocumentLaTeXTan(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_theta), 1));

            // The 0.001 constant appears only in this METRIC form. For example, a numerator of
            // 500000 over a denominator of 2.5 gives 200000 without the factor and 200 with it.
            var equationKn = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdmax),
               new DocumentLaTeXTimes(new DocumentLaTeXfraction(firstPart, secondPart),
                                                            new DocumentKConstantValue(Variables.Variable(EnumVariable.CConstant), "0.001", true)),
               UnitSystem.METRIC);
            AddEquation(equationKn);

            // firstPart and secondPart are the same instances used above, so any change to them
            // shows up in both forms.
            var equationN = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), shearResultVM.ShearCheckVM.ShearDetailedResult.VRdmax),
               new DocumentLaTeXfraction(firstPart, secondPart), UnitSystem.NONE);
            AddEquation(equationN);
            AddReference("1-1", "6.2.3 (3)");
        }
    }
}
