/*
 * Renders the post-tensioned duct spacing check as a ratio of the controlling minimum spacing,
 * shown as a max, over the result's spacing value. The max always contains the duct term and
 * MinDistance. An aggregate term is added only when Dg is positive. The left side is the stored
 * check value, and a clause reference follows the equation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_8_10_1_3_3_Equation : HtmlEquation
    {
        public Ec_8_10_1_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // Without a MinPostTendonDuctSpacingECVM in the results, nothing is added.
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinPostTendonDuctSpacingECVM) as MinPostTendonDuctSpacingECVM;

            if (resultVm != null)
            {
                PresentEquation(resultVm);
            }
        }

        public Ec_8_10_1_3_3_Equation(MinPostTendonDuctSpacingECVM vm,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinPostTendonDuctSpacingECVM vm)
        {
            IDocumentValue value1 = null;
            // A K1 equal to 1 shows only the duct diameter. Otherwise the term is k1 × diameter.
            if (Numeric.AreEquals(vm.K1, 1))
            {
                value1 = new DocumentDoubleValue(Variables.Variable(EnumVariable.ductDiameter), vm.DuctDiameter);
            }
            else
            {
                value1 = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1), vm.K1),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.ductDiameter), vm.DuctDiameter));
            }
            var value2 = new DocumentDoubleValue(Variables.Variable(EnumVariable.C_min_without_k), vm.MinDistance);
            IDocumentValue doc2 = null;
            // A positive Dg gives a three-term max of aggregate, duct and MinDistance. Otherwise
            // the max has only the duct term and MinDistance. Unlike the pre-tensioned form,
            // MinDistance is always included here.
            if (Numeric.IsMore(vm.Dg, 0))
            {
                IDocumentValue value3 = null;               
                // A positive K2 shows dg + K2. Otherwise only K2 is shown, even though Dg is
                // positive.
                if (Numeric.IsMore(vm.K2, 0))
                {
                    value3 = new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), vm.Dg),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.K_min), vm.K2));
                }
                else
                {
                    value3 = new DocumentDoubleValue(Variables.Variable(EnumVariable.K_min), vm.K2);
                }
                doc2 = new DocumentLaTeXMax(value3, value1, value2);
            }
            else
            {
                doc2 = new DocumentLaTeXMax(value1, value2);
            }
            // The denominator is labelled with the same spacing variable as the pre-tensioned
            // check, and the fraction is wrapped by AppendPercentageFactor.
            var doc1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Check), vm.CheckValue),
                AppendPercentageFactor(Variables,  new DocumentLaTeXfraction(doc2, new DocumentDoubleValue(Variables.Variable(EnumVariable.MinPreTendonsSpacing_EC), vm.Value))));
            AddEquation(doc1);
            AddReference("1-1", "8.10.1.3 (3)");
        }
    }
}
