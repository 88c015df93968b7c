/*
 * Renders the pre-tensioned tendon spacing check as a ratio: the controlling minimum spacing,
 * shown as a max of candidate terms, over the spacing value from the result. The left side is the
 * check value stored in the result. The duct term, aggregate term and number of max arguments each
 * change with the K1, K2 and MinDistance values. A clause reference is added after the equation.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class Ec_8_10_1_2_1_Equation : HtmlEquation
    {
        public Ec_8_10_1_2_1_Equation(DetailingRulesResultVM detailingRulesResultVM,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            // When no MinPreTendonsSpacingECVM is among the results, no equation is added.
            var resultVm = detailingRulesResultVM.Results.Find(c => c is MinPreTendonsSpacingECVM) as MinPreTendonsSpacingECVM;

            if (resultVm != null)
            {
                PresentEquation(resultVm);
            }
        }

        public Ec_8_10_1_2_1_Equation(MinPreTendonsSpacingECVM vm,  DocumentSettings documentSettings,
            Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinPreTendonsSpacingECVM vm)
        {
            IDocumentValue value1 = null;
            // A K1 of exactly 1 drops the factor, so the term reads just the duct diameter. Any
            // other K1 is shown as k1 × diameter.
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
            IDocumentValue value3 = null;
            IDocumentValue value4 = null;
            // When K2 is not positive, the aggregate term is only K2. Otherwise it reads dg + K2;
            // for example, dg 20 and K2 5 display as 20 + 5.
            if (!Numeric.IsMore(vm.K2, 0))
            {
                value3 = new DocumentDoubleValue(Variables.Variable(EnumVariable.K_min), vm.K2);
                // value4 is the same object as value3 in both branches, so either name refers to
                // the aggregate term in the max.
                value4 = value3;
            }
            else
            {
                value3 = new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), vm.Dg),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.K_min), vm.K2));
                value4 = value3;
            }

            IDocumentValue value5 = null;
            // When MinDistance is not positive, the max has only the aggregate and duct terms.
            // Otherwise MinDistance is added as a third argument.
            if (!Numeric.IsMore(vm.MinDistance, 0))
            {
                value5 = new DocumentLaTeXMax(value4, value1);
            }
            else
            {
                value5 = new DocumentLaTeXMax(value4, value1, value2);
            }
            // The fraction is passed through AppendPercentageFactor before it becomes the right
            // side. The left side is vm.CheckValue as stored, not derived from the displayed
            // terms.
            var doc1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Check), vm.CheckValue),
                AppendPercentageFactor(Variables,  new DocumentLaTeXfraction(value5, new DocumentDoubleValue(Variables.Variable(EnumVariable.MinPreTendonsSpacing_EC), vm.Value))));
            AddEquation(doc1);
            AddReference("1-1", "8.10.1.2 (1)");
        }
    }
}
