/*
 * Renders several labelled values on one line. The constructor turns each (variable, value) pair
 * into its own expression in the order given. GetStringEquation then joins their strings.
 */
using System.Linq;
using System.Text;
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class ShrinkageVariablesLineEC23 : HtmlEquation
    {
        public ShrinkageVariablesLineEC23(DocumentSettings settings, Variables vars, params (EnumVariable, double)[] items) : base(settings, vars)
        {
            foreach ((EnumVariable enumVar, double value) item in items)
            {
                AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(item.enumVar), item.value), UnitSystem.NONE));
            }
        }
        /// <summary>
        /// Places the formatted semicolon only between entries, never after the last one. Three
        /// items give "a;b;c" with two separators, one item gives no separator, and no items give
        /// an empty string.
        /// </summary>
        public override string GetStringEquation()
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < equations.Count; i++)
            {
                sb.Append(equations[i].GetStringEquation());
                if (i < equations.Count - 1)
                {
                    sb.Append(Symbols.FormattedSemicolon);
                }
            }

            return sb.ToString();
        }
    }
}
