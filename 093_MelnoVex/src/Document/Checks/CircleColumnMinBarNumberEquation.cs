/*
 * Abstract base for the circular-column minimum longitudinal bar count check. It prints the check
 * value equal to the required bar count over the provided bar count, wrapped by
 * AppendPercentageFactor. The constructors only store the view model, and the equation is built
 * later in OnInitilize. Each subclass supplies its clause through AddReference.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class CircleColumnMinBarNumberEquation : HtmlEquation
    {
        protected CircleColumnMinBarNumberEquation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The field holds null when the results contain no MinCircleColumnLongReinfNumberVM.
            minCircleColumnLongReinfNumberVM = detailingRulesResultVM.Results.Find(c => c is MinCircleColumnLongReinfNumberVM) as MinCircleColumnLongReinfNumberVM;
        }

        protected CircleColumnMinBarNumberEquation(MinCircleColumnLongReinfNumberVM minCircleColumnLongReinfNumberVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            this.minCircleColumnLongReinfNumberVM = minCircleColumnLongReinfNumberVM;
        }

        readonly MinCircleColumnLongReinfNumberVM minCircleColumnLongReinfNumberVM;

        protected override void OnInitilize()
        {
            // A null view model, from either constructor, leaves the equation empty and also skips
            // AddReference.
            if (minCircleColumnLongReinfNumberVM != null)
            {
                PresentEquation();
            }
        }

        protected void PresentEquation()
        {
            DocumentEquationInLine inLine = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.CHECK_VALUE), minCircleColumnLongReinfNumberVM.CheckValue),
                AppendPercentageFactor(
                    Variables,
                    new DocumentLaTeXfraction(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), minCircleColumnLongReinfNumberVM.MinNumberOfBars, 0), 
                        new DocumentConstantValue(Variables.Variable(EnumVariable.MULT), minCircleColumnLongReinfNumberVM.NumberOfBars, 0))));
            AddEquation(inLine);
            AddReference();
        }

        protected abstract void AddReference();
    }
}
