/*
 * Base for the bounded λw classes. Each subclass checks its own range in its constructor and calls
 * Present only when λw falls inside it, so an out-of-range λw leaves the equation empty.
 */
using MelnoVex.Document.Checks;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class LambdaWMoreMinLessMaxEquationAASHTO : HtmlEquation
    {
        protected LambdaWMoreMinLessMaxEquationAASHTO(DocumentSettings documentSettings,
            Variables variables) :
            base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Renders min ≤ λw ≤ max, with both bounds as constants and λw as the given value. For
        /// example, Present(20, 15, 25) shows 15 ≤ 20 ≤ 25.
        /// </summary>
        protected void Present(double lambda, double minValue, double maxValue)
        {
            var docLambdaInterval = new DocumentIntervalEquationInLine(
                new DocumentConstantValue(Variables.Variable(EnumVariable.Coeffecient),
                    minValue),
                new DocumentLaTeXLessThanOrEqualTo(),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.LambdaW),
                    lambda),
                new DocumentLaTeXLessThanOrEqualTo(),
                new DocumentConstantValue(Variables.Variable(EnumVariable.Coeffecient),
                    maxValue));

            AddEquation(docLambdaInterval);
        }
    }
}
