/*
 * Renders the maximum stirrup spacing check for torsion from the
 * MaxTorsionStirrupsDistanceEC_UNE_VM result, with the UNE 1-1 clause 9.2.3 (3) reference. The
 * limiting spacing is the smaller of the perimeter u over 8 and the shear spacing limit reused
 * from Ec_UNE_9_2_2_6_Equation.GetMaxSpacingValue. The displayed check is the actual spacing over
 * that minimum.
 */
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_2_3_3_Equation: HtmlEquation
    {
        public Ec_UNE_9_2_3_3_Equation(MelnoVex.Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MaxTorsionStirrupsDistanceEC_UNE_VM) as MaxTorsionStirrupsDistanceEC_UNE_VM;

            // With no torsion spacing result, no equation or reference is added.
            if (vm == null) return;

            PresentEquation(vm);
        }

        public Ec_UNE_9_2_3_3_Equation(Results.MaxTorsionStirrupsDistanceEC_UNE_VM vm,
            DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // vm must not be null here, since PresentEquation reads its fields directly.
            PresentEquation(vm);

        }

        void PresentEquation(Results.MaxTorsionStirrupsDistanceEC_UNE_VM vm)
        {
            var expres = Ec_UNE_9_2_2_6_Equation.GetMaxSpacingValue(Variables, vm.CoeffD, vm.D, vm.Alpha, vm.MaxDistValue);


            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK), vm.CheckValue),

            AppendPercentageFactor(Variables, new DocumentLaTeXfraction(
                                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.SEPESTRIBOS), vm.Value),
                                                              new DocumentLaTeXMin(
                                                                      new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.PERIMETROUVUELTA), vm.U),
                                                                          new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTE), 8.0, 0)),
                                                                      expres)
                )), UnitSystem.NONE);

            AddEquation(equation);

            AddReference("UNE 1-1", "9.2.3 (3)");
        }
    }
}
