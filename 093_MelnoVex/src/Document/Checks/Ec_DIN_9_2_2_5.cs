/*
 * Renders the DIN 9.2.2 (5) minimum shear ratio check as an inline LaTeX equation, plus a separate
 * list of its input values. Both classes read a MinShearRatioEC_DIN_VM. They either take the first
 * matching entry from a DetailingRulesResultVM or, for the equation class, accept one directly
 * from the caller. The equation class builds a tree of DocumentLaTeX nodes, scales it for metric
 * output, and adds one inline equation and one reference. The variables class adds one row per
 * input and joins them through the base string builder.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_DIN_9_2_2_5_Equation : HtmlEquation
    {
        /// <summary>
        /// When no result entry is a MinShearRatioEC_DIN_VM, the pattern fails on the null from
        /// Find and the object stays empty, with no equation and no reference.
        /// </summary>
        public Ec_DIN_9_2_2_5_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MinShearRatioEC_DIN_VM) is MinShearRatioEC_DIN_VM minShearRatioEC_DIN_VM)
            {
                PresentEquation(minShearRatioEC_DIN_VM);
            }
        }

        public Ec_DIN_9_2_2_5_Equation(MinShearRatioEC_DIN_VM vm, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        /// <summary>
        /// The right side is a fraction whose numerator is (gamma·Coeff × Fctm) / Fyk and whose
        /// denominator is Asw / (Bw × sin Alpha). For Asw 5, Bw 30 and Alpha 90, that denominator
        /// renders as 5 / (30 · sin 90). The left side is vm.CheckValue, taken from the view model
        /// rather than computed here.
        /// </summary>
        void PresentEquation(MinShearRatioEC_DIN_VM vm)
        {
            IDocumentValue equation = new DocumentLaTeXfraction(
                                         new DocumentLaTeXDivide(
                                                new DocumentLaTeXTimes(
                                                       new DocumentConstantValue(Variables.Variable(EnumVariable.gamma), vm.Coeff, 3),
                                                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm)),
                                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.Fyk)),
                                         new DocumentLaTeXDivide(
                                             new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), vm.Asw),
                                                new DocumentLaTeXparen(
                                                       new DocumentLaTeXTimes(
                                                              new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), vm.Bw),
                                                              new DocumentLaTeXSin(
                                                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha), 1)))));


            IDocumentValue equationToPresent = equation;

            // Only metric output wraps the whole expression in a product with the literal "10"
            // under the gamma symbol; any other unit system shows the bare fraction.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                equationToPresent = new DocumentLaTeXTimes(equation,
                                                           new DocumentKConstantValue(Variables.Variable(EnumVariable.gamma), "10",
                                                                                      true));
            }

            DocumentEquation documentEquation =
                new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Value), vm.CheckValue),
                                           AppendPercentageFactor(Variables, equationToPresent), UnitSystem.NONE);
            AddEquation(documentEquation);

            AddReference("DIN 1-1", "9.2.2 (5)");
        }
    }

    public class Ec_DIN_9_2_2_5_EquationVariables : HtmlEquation
    {
        /// <summary>
        /// Adds five rows in the fixed order Fctm, Fyk, Bw, Asw, Alpha. If the view model is
        /// missing, none are added and the joined string is built from an empty list.
        /// </summary>
        public Ec_DIN_9_2_2_5_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            if (detailingRulesResultVM.Results.Find(c => c is MinShearRatioEC_DIN_VM) is MinShearRatioEC_DIN_VM vm)
            {

                DocumentExpressValue documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fctm), vm.Fctm), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), vm.Fyk), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.B_w), vm.Bw), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Asw), vm.Asw), UnitSystem.NONE);
                AddEquation(documentExpressValue);

                documentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha),UnitSystem.NONE);
                AddEquation(documentExpressValue);
            }
        }

        public override string GetStringEquation()
        {
            return GetStringEquationUsingStringBuilder(equations);
        }
    }
}
