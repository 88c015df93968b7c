/*
 * Shows the DIN 7.3.2 (109) check value as the larger of two ratios, wrapped by
 * AppendPercentageFactor. One ratio is the ds_max value (vm.MinDiameter) over the layer bar
 * diameter; the other is the bar spacing over the maximum spacing.
 */
namespace MelnoVex.Document.Checks
{
    using MelnoVex.Results;

    public class Ec_DIN_7_3_2_109_Equation : HtmlEquation
    {
        public Ec_DIN_7_3_2_109_Equation(MinLongReinfAsForCrackWidthByDistAndDiamVM vm, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinLongReinfAsForCrackWidthByDistAndDiamVM vm)
        {
            // The left value comes from vm; for example 12/16 = 0.75 and 180/200 = 0.9 display as
            // max(0.75, 0.9) = 0.9.
            var equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.CheckValue), vm.CheckValue),
                AppendPercentageFactor(Variables,
                new DocumentLaTeXMax(new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.ds_max), vm.MinDiameter),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.LayerDiameter)),
                new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.LayerBarsDistance), vm.LayerBarsDistance),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.MaxLongReinfSpacing), vm.MaxDistance)))));
            AddEquation(equation);
            AddReference("DIN 2", "7.3.2 (109)");
        }
    }
}
