using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public sealed class Ec_9_2_1_1_1_Equation : HtmlEquation
    {

        public Ec_9_2_1_1_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var equationVM = detailingRulesResultVM.Results.Find(c => c is MinReinfAreaECVM) as MinReinfAreaECVM;
            if (equationVM != null)
            {
                PresentEquation(equationVM);
            }
        }


        public Ec_9_2_1_1_1_Equation(MinReinfAreaECVM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }


        private void PresentEquation(MinReinfAreaECVM vmBase)
        {
            DocumentEquationInLine equation;

            // Any other MinReinfAreaECVM subtype leaves the equation empty and adds no reference.
            if (vmBase is MinReinfAreaEC_Standard_VM vm == false)
            {
                return;
            }

            // When both the required and the limit area are zero and CheckValue exceeds 1, the
            // fraction below would divide by a zero Areq, so only CheckValue itself is shown.
            if (Numeric.IsZero(vm.Value) && Numeric.IsZero(vm.LimitValue) && Numeric.IsMore(vm.CheckValue, 1))
            {
                equation = AddZeroCheckValueFormula(vm, Variables);
                AddEquation(equation);
            }
            else
            {
                // Kapp is max(FirstFormula, 0.0013 × Bt × D) over Areq; for example, a max of 150
                // with Areq 300 gives 0.5 before the percentage factor.
                var pr1 = new DocumentLaTeXfraction(new DocumentLaTeXMax(FirstFormula(vm, Variables),
                            new DocumentLaTeXTimes(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.Equation_Factor_02), 0.0013,4),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_t),vm.Bt),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D))),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Areq), vm.Value));
                IDocumentValue check = pr1;
                // With no unit system, the fraction is also multiplied by a 0.01 constant given as
                // text.
                if (_equationUnitSystem == UnitSystem.NONE)
                {
                    check = new DocumentLaTeXTimes(pr1, new DocumentKConstantValue(Variables.Variable(EnumVariable.Equation_Factor_02), "0.01", true));
                }

                equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Kapp), vm.CheckValue),
                    AppendPercentageFactor(Variables, check));
                AddEquation(equation);
            }

            AddReference("1-1", "9.2.1.1 (1)");
        }


        /// <summary>
        /// Builds 0.26 × Fctm / Fyk × Bt × D, the first argument of the max above.
        /// </summary>
        public static IDocumentValue FirstFormula(MinReinfAreaEC_Standard_VM vm, Variables Variables)
        {

            return new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Equation_Factor_02), 0.26, 2),
                new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.Fyk)),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.B_t), vm.Bt),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D));
        }


        /// <summary>
        /// Builds Kapp = CheckValue, with CheckValue shown as a constant under the percentage
        /// factor and no fraction; this is the form used for the zero-area case.
        /// </summary>
        public static DocumentEquationInLine AddZeroCheckValueFormula(MinReinfAreaEC_Standard_VM vm, Variables Variables)
        {
            return new DocumentEquationInLine(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Kapp), vm.CheckValue),
                            AppendPercentageFactor(Variables, new DocumentConstantValue(Variables.Variable(EnumVariable.Equation_Factor_02), vm.CheckValue, 1)));
        }
    }
}
