/*
 * Base for the minimum longitudinal spacing equations. It holds one MinLongReinfSpacingVM and, in
 * OnInitilize, renders Kapp as a percentage of max(a, Dg + k2, b) over the resulting spacing, then
 * adds a reference. Subclasses choose the Dg label and may override the code reference and clause,
 * which default to 1-1 and 8.2 (2). The constructors only store the VM, and no output is built
 * until OnInitilize runs.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class MinLongReinfSpacing_Equation : HtmlEquation
    {
        /// <summary>
        /// Null when the results hold no MinLongReinfSpacingVM; PresentEquation reads it directly,
        /// so it must be set before OnInitilize runs.
        /// </summary>
        protected readonly MinLongReinfSpacingVM minLongReinfSpacingVM;


        protected abstract EnumVariable GetDgVariable();


        protected MinLongReinfSpacing_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : 
            base(documentSettings, variables)
        {
            minLongReinfSpacingVM = detailingRulesResultVM.Results.Find(c =>
            {
                return c is MinLongReinfSpacingVM;

            }) as MinLongReinfSpacingVM;
        }


        protected MinLongReinfSpacing_Equation(MinLongReinfSpacingVM minLongReinfSpacingVM, DocumentSettings documentSettings, Variables variables) :
            base(documentSettings, variables)
        {
            this.minLongReinfSpacingVM = minLongReinfSpacingVM;      
        }


        protected override void OnInitilize()
        {
            PresentEquation();
        }


        private void PresentEquation()
        {
            IDocumentValue a = null;

            // A K1 within 1e-6 of 1 shows the bar diameter alone, while K1 = 1.5 shows k1 × phi
            // instead.
            if (Numeric.AreEquals(minLongReinfSpacingVM.K1, 1, 0.000001))
            {
                a = new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiL), minLongReinfSpacingVM.BarDiameter);
            }
            else
            {
                a = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.k1_EC), minLongReinfSpacingVM.K1), new DocumentDoubleValue(Variables.Variable(EnumVariable.PhiL), minLongReinfSpacingVM.BarDiameter));
            }

            IDocumentValue b = null;
            // Only the metric system shows MinDistance as a variable; every other unit system
            // shows the fixed constant 20.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                b = new DocumentDoubleValue(Variables.Variable(EnumVariable.Min_Clear_Distance_Between_Ducts), minLongReinfSpacingVM.MinDistance);
            }
            else
            {
                b = new DocumentConstantValue(Variables.Variable(EnumVariable.Equation_Factor_02), 20);
            }

            // For example, a = 20, Dg + k2 = 16 + 5 = 21 and b = 20 give a max of 21, and with
            // Value 21 Kapp is 1 before the percentage factor.
            var equation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Kapp), minLongReinfSpacingVM.CheckValue),
                AppendPercentageFactor(Variables,
                    new DocumentLaTeXfraction(
                        new DocumentLaTeXMax(
                            a, new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(GetDgVariable()), minLongReinfSpacingVM.Dg), new DocumentDoubleValue(Variables.Variable(EnumVariable.k2), minLongReinfSpacingVM.K2)), b), new DocumentDoubleValue(Variables.Variable(EnumVariable.g_Diameter_of_coarsest_aggregates), minLongReinfSpacingVM.Value))));
            AddEquation(equation);

            // The virtual hooks let a subclass, such as the 11.2 (2) variant, change the cited
            // code and clause while keeping this layout.
            AddReference(GetCodeReference(), GetClause());
        }


        protected virtual string GetCodeReference()
        {
            return "1-1";
        }


        protected virtual string GetClause()
        {
            return "8.2 (2)";
        }

    }
}
