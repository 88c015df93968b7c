/*
 * Renders the minimum shear reinforcement ratio check of the MinShearRatioEC_UNE_VM result as an
 * inline LaTeX equation with its UNE 1-1 clause reference. Both constructors end in
 * PresentEquation. The first looks the result up in a detailing result set and adds nothing when
 * none is found; the second takes the result directly. The check value is set against a fraction
 * whose numerator is Fctm over 7.5 times Fyk and whose denominator is Asw over bw times sin alpha.
 */
using IxveTix;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_2_2_5_Equation: HtmlEquation
    {
        //Comprobacion de la cuantía mínima de la armadura de cortante
        public Ec_UNE_9_2_2_5_Equation(Results.DetailingRulesResultVM detailingRulesResultVM,   DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var vm = detailingRulesResultVM.Results.Find(c => c is MinShearRatioEC_UNE_VM) as MinShearRatioEC_UNE_VM;

            if (vm == null) return;

            PresentEquation(vm);
        }

        public Ec_UNE_9_2_2_5_Equation(Results.MinShearRatioEC_UNE_VM vm,
                DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {

            // Unlike the first constructor, this one does no null check, so vm must not be null.
            PresentEquation(vm);
        }



        void PresentEquation(Results.MinShearRatioEC_UNE_VM vm)
        {
            var result = new DocumentLaTeXfraction(
                new DocumentLaTeXDivide(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm),
                    new DocumentLaTeXparen(
                       new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTE), 7.5, 1),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.Fyk)
                       ))
                  ),
                 new DocumentLaTeXDivide(
                   new DocumentDoubleValue(Variables.Variable(EnumVariable.AREAESTRIBOS), vm.Asw),

                    new DocumentLaTeXparen(
                        new DocumentLaTeXTimes(
                                   new DocumentDoubleValue(Variables.Variable(EnumVariable.ANCHORECUANTIAMIN), vm.Bw),
                                    new DocumentLaTeXSin(
                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha),1)
                        ))
                )
            );



            // Typed as IDocumentValue so it can be swapped for the scaled product below.
            var result2 = (IDocumentValue)result;

            // Only in the metric equation unit system is the fraction multiplied by the constant
            // 10; other systems show it as is.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                result2 = new DocumentLaTeXTimes(result, new DocumentKConstantValue(Variables.Variable(EnumVariable.CONSTANTE), "10", true));
            }

            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK), vm.CheckValue),
                AppendPercentageFactor(Variables, result2),
                UnitSystem.NONE);

            AddEquation(equation);

            AddReference("UNE 1-1", "9.2.2 (5)");
        }
    }
}
