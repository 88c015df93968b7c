using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_9_4_1_Equation : HtmlEquation
    {
        public AASHTO_5_9_4_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            var code = detailingRulesResultVM.Results.Find(c => c is MinSpacingPreTendonsAASHTOVM) as MinSpacingPreTendonsAASHTOVM;
            if (code != null)
            {
                PresentEquation(code);
            }
        }
        public AASHTO_5_9_4_1_Equation(MinSpacingPreTendonsAASHTOVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinSpacingPreTendonsAASHTOVM vm)
        {
            // Diameters judged equal by Numeric.AreEquals print as one value. Otherwise a
            // bracketed mean is shown; for example, d1 = 12 and d2 = 16 give 0.5·12 + 0.5·16 = 14.
            IDocumentValue vdawDIam = null;
            if (Numeric.AreEquals(vm.DiameterTendon1, vm.DiameterTendon2))
            {
                vdawDIam = new DocumentDoubleValue(Variables.Variable(EnumVariable.Diameter),
                    vm.DiameterTendon1);
            }
            else
            {
                 vdawDIam = new DocumentLaTeXbrack(new DocumentLaTeXPlus(
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), 0.5),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Diameter), vm.DiameterTendon1)
                    ),
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), 0.5),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.Diameter), vm.DiameterTendon2)
                    )));
            }

            DocumentEquationInLine inLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK_VALUE), vm.CheckValue),
                AppendPercentageFactor(
                    Variables,
                    new DocumentLaTeXfraction(
                        new DocumentLaTeXMax(
                            new DocumentLaTeXTimes(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), 1.33, 2), 
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.dg), vm.Dg)), 
                            new DocumentLaTeXMinus(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.EDGE_DISTANCE_OF_TENDON), vm.MinCenterDistance), 
                                vdawDIam)),
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SPACING_OF_TENDONS), vm.Value))
                    ));

            AddEquation(inLine);
            AddReference("5.9.4.1");
        }
    }
}
