/*
 * Renders the maximum stirrup spacing check for shear from the MaxShearStirrupsDistanceEC_UNE_VM
 * result, with the UNE 1-1 clause 9.2.2 (6) reference. Its public static GetMaxSpacingValue builds
 * the limiting spacing expression. Ec_UNE_9_2_3_3_Equation also calls it, so a change to it alters
 * both checks.
 */
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_2_2_6_Equation: HtmlEquation
    {
        public Ec_UNE_9_2_2_6_Equation(Results.DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings , Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MaxShearStirrupsDistanceEC_UNE_VM) as MaxShearStirrupsDistanceEC_UNE_VM;

            if (vm == null) return;

            PresentEquation(vm);
        }

        /// <summary>
        /// This constructor does no null check on vm.
        /// </summary>
        public Ec_UNE_9_2_2_6_Equation(Results.MaxShearStirrupsDistanceEC_UNE_VM vm,
                            DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {


            PresentEquation(vm);
        }

        /// <summary>
        /// Builds min(coeffD · d · (1 + cot alpha), maxDistValue) as a display tree. With coeffD
        /// 0.75, d 500, an alpha whose cotangent is 1 and maxDistValue 600, the first term is 0.75
        /// · 500 · 2 = 750, so the minimum shown is 600.
        /// </summary>
        public static IDocumentValue GetMaxSpacingValue(Variables Variables, double coeffD, double d, double alpha, double maxDistValue)
        {

            var expressResult = new DocumentLaTeXMin(
                  new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTE), coeffD, 2),
                      new DocumentDoubleValue(Variables.Variable(EnumVariable.D), d),
                      new DocumentLaTeXparen(new DocumentLaTeXPlus(new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTE), 1.0, 0),
                        new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), alpha), 1)))),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SEPMAXESTRIBOS), maxDistValue)

              );


            return expressResult;
        }



        void PresentEquation(Results.MaxShearStirrupsDistanceEC_UNE_VM vm)
        {
            var expres = GetMaxSpacingValue(Variables, vm.CoeffD, vm.D, vm.Alpha, vm.MaxDistValue);


            // The check is shown as the actual stirrup spacing over the limiting spacing.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK), vm.CheckValue),
                AppendPercentageFactor(Variables, new DocumentLaTeXfraction(
                                                    new DocumentDoubleValue(Variables.Variable(EnumVariable.SEPESTRIBOS), vm.Value),
                                                    expres
                    )),
                UnitSystem.NONE);

            AddEquation(equation);

            AddReference("UNE 1-1", "9.2.2 (6)");
        }
    }
}
