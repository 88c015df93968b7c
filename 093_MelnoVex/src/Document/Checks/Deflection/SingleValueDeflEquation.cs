/*
 * Renders a single variable symbol with its value, choosing the symbol through the variable
 * argument.
 */
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    public class SingleValueDeflEquation : HtmlEquation
    {
        public SingleValueDeflEquation(EnumVariable variable, double value, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(variable), value), UnitSystem.NONE));
        }
    }
}
