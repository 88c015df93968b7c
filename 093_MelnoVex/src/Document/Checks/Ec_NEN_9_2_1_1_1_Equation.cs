/*
 * Builds one inline equation for the minimum reinforcement area check from a MinReinfAreaEC_NEN_VM
 * result. The result is either looked up in a DetailingRulesResultVM's Results list or passed in
 * directly. PresentEquation collects the nonzero area terms. It then shows either the check value
 * alone as a percentage, or the largest of those terms divided by the area value. In both cases it
 * adds the code reference last.
 */
using MelnoVex.Results;
using MelnoVex.Document;
using System.Collections.Generic;
using System.Linq;

namespace MelnoVex.Document.Checks
{
    public class Ec_NEN_9_2_1_1_1_Equation : HtmlEquation
    {
        public Ec_NEN_9_2_1_1_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            // Find returns the first matching result; if there is none, the constructor stops and
            // the equation gets no content and no reference.
            MinReinfAreaEC_NEN_VM vmBase = detailingRulesResultVM.Results.Find((c => c is MinReinfAreaEC_NEN_VM)) as MinReinfAreaEC_NEN_VM;
            if (vmBase == null)
                return;
            PresentEquation(vmBase);
        }

        public Ec_NEN_9_2_1_1_1_Equation(MinReinfAreaEC_NEN_VM vm, DocumentSettings documentSettings, Variables variables)
          : base(documentSettings, variables)
        {
            PresentEquation(vm);
        }

        private void PresentEquation(MinReinfAreaEC_NEN_VM vm)
        {
            List<IDocumentValue> documentValueList = new List<IDocumentValue>();
            // Terms that Numeric.IsZero treats as zero are left out, so the list holds zero to
            // three terms, always in the order M, N, design.
            if (!Numeric.IsZero(vm.AsDesignCM_M))
                documentValueList.Add(new DocumentDoubleValue(Variables.Variable(EnumVariable.NAs), vm.AsDesignCM_M));
            if (!Numeric.IsZero(vm.AsDesignCM_N))
                documentValueList.Add(new DocumentDoubleValue(Variables.Variable(EnumVariable.NAs_N), vm.AsDesignCM_N));
            // The design term is shown multiplied by the constant 1.25, printed with 2 decimals;
            // the product is only rendered here, never computed.
            if (!Numeric.IsZero(vm.AsDesign))
                documentValueList.Add(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.NAs_Design), vm.AsDesign), new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 1.25, 2)));
            DocumentDoubleValue documentDoubleValue = new DocumentDoubleValue(Variables.Variable(EnumVariable.Ach), vm.CheckValue);
            DocumentEquationInLine equation;
            // Since && binds tighter than ||, this means: no terms at all, or Value and LimitValue
            // both zero while CheckValue exceeds 1.0. Either case shows CheckValue as a plain
            // percentage instead of a fraction.
            if (!documentValueList.Any() || Numeric.IsZero(vm.Value) && Numeric.IsZero(vm.LimitValue) && Numeric.IsMore(vm.CheckValue, 1.0))
            {
                equation = new DocumentEquationInLine(documentDoubleValue, HtmlEquation.AppendPercentageFactor(Variables, new DocumentConstantValue(Variables.Variable(EnumVariable.Const), vm.CheckValue, 1)));
                AddEquation(equation);
            }
            else
            {
                // Three terms give max(a, b, c), two give max(a, b), one gives the term itself;
                // the test above guarantees at least one term here.
                IDocumentValue numerator = null;
                if (documentValueList.Count == 3)
                    numerator = new DocumentLaTeXMax(documentValueList[0], documentValueList[1], documentValueList[2]);
                else if (documentValueList.Count == 2)
                    numerator = new DocumentLaTeXMax(documentValueList[0], documentValueList[1]);
                else
                    numerator = documentValueList[0];
                // The chosen numerator goes over Value (shown as Ac) and through
                // AppendPercentageFactor, with CheckValue on the left side.
                equation = new DocumentEquationInLine(documentDoubleValue, HtmlEquation.AppendPercentageFactor(Variables, new DocumentLaTeXfraction(numerator, new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), vm.Value))));
                AddEquation(equation);
            }
            AddReference("NEN 1-1", "9.2.1.1 (1)");
        }
    }
}
