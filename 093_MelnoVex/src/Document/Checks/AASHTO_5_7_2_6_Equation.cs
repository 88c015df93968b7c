using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class AASHTO_5_7_2_6_Equation : HtmlEquation
    {
        public AASHTO_5_7_2_6_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Find gives the first entry that is a MaxSpacingTransvReinfAASHTOVM. With none, code
            // is null and neither an equation nor a reference is added.
            var code = detailingRulesResultVM.Results.Find(c => c is MaxSpacingTransvReinfAASHTOVM) as MaxSpacingTransvReinfAASHTOVM;
            if (code != null)
            {
                PresentEquation(code);
            }
        }
        public AASHTO_5_7_2_6_Equation(MaxSpacingTransvReinfAASHTOVM vm, DocumentSettings documentSettings, Variables variables):base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MaxSpacingTransvReinfAASHTOVM vm)
        {
            // VuLessFc doubles both terms: the factor is 0.8 and the limit 24 when it is true, and
            // 0.4 and 12 otherwise.
            var _0_4 = vm.VuLessFc ? 0.8 : 0.4;
            var _12 = vm.VuLessFc ? 24.0 : 12.0;
            int _12Decimals = 0;
            // For metric output the limit is scaled by 25.4 and shown with one decimal, so 12
            // becomes 304.8 and 24 becomes 609.6. Otherwise it prints with zero decimals.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                _12 *= 25.4;
                _12Decimals = 1;
            }
            DocumentEquationInLine inLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK_VALUE), vm.CheckValue),
                AppendPercentageFactor(
                    Variables,
                    new DocumentLaTeXfraction(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.SPACING_OF_TRANSV_BARS), vm.Value),
                        new DocumentLaTeXMin(
                            new DocumentLaTeXTimes(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), _0_4), 
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.dv), vm.Dv)), 
                            new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), _12, _12Decimals)))
                    ));

            AddEquation(inLine);
            AddReference("5.7.2.6");
        }
    }
}
