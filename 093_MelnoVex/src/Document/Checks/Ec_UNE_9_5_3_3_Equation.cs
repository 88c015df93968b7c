/*
 * Shows the column maximum stirrup spacing check as a ratio and sets it equal to the result's
 * CheckValue. The ratio is the result's Value over the smaller of DiameterCoeff times MinDiameter
 * and MaxValue. One constructor takes the first matching entry from the detailing results and adds
 * nothing if there is none, and the other takes the result directly. Both then go through
 * PresentEquation.
 */
namespace MelnoVex.Document.Checks
{
    public class Ec_UNE_9_5_3_3_Equation : HtmlEquation
    {

        public Ec_UNE_9_5_3_3_Equation(Results.DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Only the first MaxStirrupsDistanceColumnECVM in the list is shown, and without one
            // the equation list stays empty.
            if (detailingRulesResultVM.Results.Find(c => c is Results.MaxStirrupsDistanceColumnECVM) is Results.MaxStirrupsDistanceColumnECVM vm)
            {
                PresentEquation(vm);
            }
        }

        /// <summary>
        /// The result passed here must be non-null, because PresentEquation reads its members
        /// directly.
        /// </summary>
        public Ec_UNE_9_5_3_3_Equation(Results.MaxStirrupsDistanceColumnECVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        /// <summary>
        /// Puts the laTaX equation. If vm != null
        /// </summary>
        private void PresentEquation(Results.MaxStirrupsDistanceColumnECVM vm)
        {
            var sSeTex = Variables.Variable(EnumVariable.S_SE);
            var theta = new DocumentDoubleValue(sSeTex, vm.MaxValue);
            //Calcular % factor
            var percentage = AppendPercentageFactor(Variables,
                    new DocumentLaTeXfraction(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.W_RD), vm.Value),
                    new DocumentLaTeXMin(
                        new DocumentLaTeXTimes(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANTS),
                                vm.DiameterCoeff),
                             new DocumentDoubleValue(Variables.Variable(EnumVariable.PHI),
                            vm.MinDiameter)),
                         theta)));
            var equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.REQUIREMENT), vm.CheckValue), percentage);
            AddEquation(equation1);

            AddReference("UNE 1-1", "9.5.3 (3)");
        }
    }
}
