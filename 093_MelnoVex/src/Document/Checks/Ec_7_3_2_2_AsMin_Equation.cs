/*
 * Prints the As,min result of Eurocode 7.3.2 (2) for a given resultValue, using the numerator from
 * Ec_7_3_2_2_Equation.GetAsMinDocumentValue. The left-hand label and value depend on whether
 * AllLayersFyk is zero. Metric output multiplies the numerator by a printed constant. Callers can
 * replace either left-hand variable through the optional parameters.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class Ec_7_3_2_2_AsMin_Equation : HtmlEquation
    {
        public Ec_7_3_2_2_AsMin_Equation(MinLongReinfAsForCrackWidthVM vm, DocumentSettings documentSettings, Variables variables, double resultValue,
            EnumVariable AsMinReinfSigmaSVariable = EnumVariable.s_req_s, EnumVariable As_minVariable = EnumVariable.As_min) : base(documentSettings, variables)
        {
            PresentEquation(vm, resultValue, AsMinReinfSigmaSVariable, As_minVariable);
        }

        private void PresentEquation(MinLongReinfAsForCrackWidthVM vm, double resultValue,
            EnumVariable AsMinReinfSigmaSVariable = EnumVariable.s_req_s, EnumVariable As_minVariable = EnumVariable.As_min)
        {
            IDocumentValue topEquation = Ec_7_3_2_2_Equation.GetAsMinDocumentValue(vm, Variables);
            DocumentEquationInLine inLine = null;

            // With AllLayersFyk zero, the left side is resultValue under AsMinReinfSigmaSVariable,
            // and metric scaling uses 1000.
            if (Numeric.IsZero(vm.AllLayersFyk))
            {
                if (_equationUnitSystem == UnitSystem.METRIC)
                {
                    DocumentKConstantValue DocConstValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.MULT), 1000, 0, true);

                    inLine = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(AsMinReinfSigmaSVariable), resultValue),
                        new DocumentLaTeXTimes(topEquation, DocConstValue));
                }
                else
                {
                    inLine = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(AsMinReinfSigmaSVariable), resultValue),
                        topEquation);
                }
            }
            else
            {

                // Otherwise the left side is resultValue divided by AllLayersFyk under
                // As_minVariable; for example, 600 over 300 prints 2. Metric scaling then uses
                // 10000, the same factor as in Ec_7_3_2_2_Equation.
                if (_equationUnitSystem == UnitSystem.METRIC)
                {
                    DocumentKConstantValue DocConstValue = new DocumentKConstantValue(Variables.Variable(EnumVariable.MULT), 10000, 0, true);

                    inLine = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(As_minVariable), resultValue / vm.AllLayersFyk),
                        new DocumentLaTeXTimes(topEquation, DocConstValue));
                }
                else
                {
                    inLine = new DocumentEquationInLine(
                        new DocumentDoubleValue(Variables.Variable(As_minVariable), resultValue / vm.AllLayersFyk),
                        topEquation);
                }
            }
            AddEquation(inLine);
            // Uses the same clause reference as the crack-width check equation.
            AddReference("1-1", "7.3.2 (2)");
        }
    }
}
