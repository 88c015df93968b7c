/*
 * Variant of Ec_9_5_3_1_Equation that replaces the inherited rendering with CheckValue = MinValue
 * / Value, shown as a percentage. It reads the stirrup diameter result through the base-class
 * member minColumnStirrupDiameterECVM. It supplies its own reference and chapter strings through
 * the two overrides.
 */
using MelnoVex.Results;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
    public class Ec_Nbn_9_5_3_1_Equation : Ec_9_5_3_1_Equation
    {
        public Ec_Nbn_9_5_3_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(detailingRulesResultVM, documentSettings, variables)
        {
        }

        /// <summary>
        /// MinValue is the numerator and Value the denominator, using the same variable names that
        /// Ec_Nbn_9_5_3_1_EquationVariables lists.
        /// </summary>
        protected override void PresentEquation()
        {
            DocumentEquationInLine equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), minColumnStirrupDiameterECVM.CheckValue),
                                HtmlEquation.AppendPercentageFactor(Variables,
                                new DocumentLaTeXfraction(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Norm_LimitAchMin), minColumnStirrupDiameterECVM.MinValue),
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Norm_Ach), minColumnStirrupDiameterECVM.Value))));
            AddEquation(equation);
            // The reference is built from the two overrides below, so changing either one changes
            // the printed reference.
            AddReference(GetCodeReference(), GetCodeChapter());
        }

        protected override string GetCodeReference()
        {
            return "\x004e\x0042\x004e \x0032";
        }

        protected override string GetCodeChapter()
        {
            return "9.5.3 (101)";
        }
    }
}
