/*
 * Renders VRds as Asw·Z·Fywd·cot(Shear_theta) in two forms: METRIC, multiplied by a 0.0001
 * constant, and NONE, without it. A reference to 6.2.3 (3) of part 1-1 is added. Unlike VRdmax,
 * each form builds its own value objects, so the two can be changed independently.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class VRdsEquation : HtmlEquation
    {
        public VRdsEquation(ShearResultVM shearResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The outer Times takes four factors: Asw, the nested Z·Fywd, the cot term and the
            // constant. For example, a product of 1000000 shows as 100 in this METRIC form once
            // the 0.0001 factor applies.
            var equationKn = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.VRds), shearResultVM.ShearCheckVM.ShearDetailedResult.VRds),
               new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), shearResultVM.ShearCheckVM.ShearDetailedResult.Asw),
                                 new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z),
                                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fywd)),
                                 new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_theta), 1),
                                 new DocumentKConstantValue(Variables.Variable(EnumVariable.CConstant), "0.0001", true)),
               UnitSystem.METRIC);
            AddEquation(equationKn);

            // Same factors as above minus the 0.0001 constant, built as new objects rather than
            // reused.
            var equationN = new DocumentEquationInLine(
               new DocumentDoubleValue(Variables.Variable(EnumVariable.VRds), shearResultVM.ShearCheckVM.ShearDetailedResult.VRds),
               new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), shearResultVM.ShearCheckVM.ShearDetailedResult.Asw),
                                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Z), shearResultVM.ShearCheckVM.ShearDetailedResult.Z),
                                                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Fywd), shearResultVM.ShearCheckVM.ShearDetailedResult.Fywd)),
                                new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Shear_theta), shearResultVM.ShearCheckVM.ShearDetailedResult.Shear_theta), 1)),
               UnitSystem.NONE);
            AddEquation(equationN);
            AddReference("1-1", "6.2.3 (3)");
        }
    }
}
