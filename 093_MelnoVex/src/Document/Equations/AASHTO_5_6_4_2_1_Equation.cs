using MelnoVex.Results;

namespace MelnoVex.Document.Equations
{
    public class AASHTO_5_6_4_2_1_Equation : HtmlEquation
    {
        public AASHTO_5_6_4_2_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            // Uses the first MaxReinfAreaAASHTOVM found, or none.
            var maxReinfAreaAASHTOVM = detailingRulesResultVM.Results.Find(c => c is MaxReinfAreaAASHTOVM) as MaxReinfAreaAASHTOVM;
            if (maxReinfAreaAASHTOVM != null)
            {
                PresentEquation(maxReinfAreaAASHTOVM);
            }
        }
        public AASHTO_5_6_4_2_1_Equation(MaxReinfAreaAASHTOVM vm, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MaxReinfAreaAASHTOVM vm)
        {
            // This As/Ag ratio appears in both branches below.
            IDocumentValue expr1 = new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.As), vm.As),
                                                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag), vm.Ag));

            DocumentEquationInLine equationInLine;
            // The prestress term is included when Numeric.IsMore reports ApsFpu or Aps above zero.
            if (Numeric.IsMore(vm.ApsFpu, 0) || Numeric.IsMore(vm.Aps, 0))
            {
                IDocumentValue expr2 = null;
                // When both Aps and Fpu are positive, the term is shown as (Aps × fpu). For
                // example, with Aps 0 and ApsFpu 500, the outer branch is taken but this falls
                // back to the combined ApsFpu value.
                if (Numeric.IsMore(vm.Aps, 0) && Numeric.IsMore(vm.Fpu, 0))
                {
                    expr2 = new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Aps), vm.Aps), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpu), vm.Fpu)));
                }
                else
                {
                    expr2 = new DocumentDoubleValue(Variables.Variable(EnumVariable.ApsFpu), vm.ApsFpu);
                }

                // Gives CheckValue = (As/Ag + term/(Ag·fy)) / 0.08. Fy is printed under the Fs
                // variable.
                equationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.EquationCheckValue_Phi), vm.CheckValue), AppendPercentageFactor(Variables,
                   new DocumentLaTeXfraction(new DocumentLaTeXPlus(expr1, new DocumentLaTeXDivide(expr2, new DocumentLaTeXparen(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ag), vm.Ag), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fs), vm.Fy))))), new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 0.08, 2))), IxveTix.UnitSystem.METRIC);
            }
            else
            {
                // Without prestressing, the equation reduces to CheckValue = (As/Ag) / 0.08.
                equationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.EquationCheckValue_Phi), vm.CheckValue), AppendPercentageFactor(Variables,
                   new DocumentLaTeXfraction(expr1, new DocumentConstantValue(Variables.Variable(EnumVariable.InchesOrCentimeters), 0.08, 2))), IxveTix.UnitSystem.METRIC);
            }
            this.AddEquation(equationInLine);
            // Both branches share this single reference, added after the equation.
            AddReference("5.6.4.2-1");
        }
    }
}
