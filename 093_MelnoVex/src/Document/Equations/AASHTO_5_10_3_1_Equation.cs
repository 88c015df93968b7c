using MelnoVex.Results;

namespace MelnoVex.Document.Equations
{
    public class AASHTO_5_10_3_1_Equation : HtmlEquation
    {
        public AASHTO_5_10_3_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            // List.Find returns the first spacing result or null. With null, the object is left
            // without any equation or reference.
            var minLongReinfSpacingAASHTOVM = detailingRulesResultVM.Results.Find(c => c is MinLongReinfSpacingAASHTOVM) as MinLongReinfSpacingAASHTOVM;
            if (minLongReinfSpacingAASHTOVM != null)
            {
                PresentEquation(minLongReinfSpacingAASHTOVM);
            }
        }

        /// <summary>
        /// Use this constructor when the caller already holds the spacing result. It does not check
        /// the result for null.
        /// </summary>
        public AASHTO_5_10_3_1_Equation(MinLongReinfSpacingAASHTOVM vm, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinLongReinfSpacingAASHTOVM vm)
        {
            //Max(db, 1.33dg, 1.0in) or Max(1.5db, 1.5dg, 1.5 in)
            IDocumentValue varMax1 = null;
            IDocumentValue varMax2 = null;
            IDocumentValue varMax3 = null;

            // Precast members use max(db, 1.33dg, 1 in). Other members use max(1.5db, 1.5dg, 1.5
            // in).
            if (vm.IsPrecast)
            {
                varMax1 = new DocumentDoubleValue(Variables.Variable(EnumVariable.LongitudinalDiameter), vm.BarDiameter);
                varMax2 = new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 1.33, 2), new DocumentDoubleValue(Variables.Variable(EnumVariable.GeneralAgg_dg), vm.Dg));
                // The fixed limit switches on _equationUnitSystem. It is 1.0 when imperial and
                // otherwise 25.4, the same length in millimetres.
                varMax3 = _equationUnitSystem == IxveTix.UnitSystem.IMPERIAL ? new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 1.0, 0) : new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 25.4, 1);
            }
            else
            {
                varMax1 = new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 1.5, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.LongitudinalDiameter), vm.BarDiameter));
                varMax2 = new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 1.5, 1), new DocumentDoubleValue(Variables.Variable(EnumVariable.GeneralAgg_dg), vm.Dg));
                // Non-precast members use the 1.5 in limit, written as 1.5 or as 38.1 in
                // millimetres.
                varMax3 = _equationUnitSystem == IxveTix.UnitSystem.IMPERIAL ? new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 1.5, 1) : new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 38.1, 1);
            }

            // The check reads CheckValue = max(...) / s, with AppendPercentageFactor applied to
            // the fraction. METRIC is passed here whatever the choice made above.
            var equationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.EquationCheckValue_Phi), vm.CheckValue), AppendPercentageFactor(Variables,
                                new DocumentLaTeXfraction(new DocumentLaTeXMax(varMax1, varMax2, varMax3), new DocumentDoubleValue(Variables.Variable(EnumVariable.S), vm.Value))), IxveTix.UnitSystem.METRIC);

            this.AddEquation(equationInLine);
            AddReference("5.10.3.1");
        }
    }
}
