/*
 * Adds one value line for a reduced area passed in by the caller. The symbol defaults to Ap, but a
 * caller can pass another variable.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class ReducedPreseressedAreaECEquation : HtmlEquation
	{
		public ReducedPreseressedAreaECEquation(double reducedArea, DocumentSettings documentSettings, Variables variables, EnumVariable enumVariable = EnumVariable.Ap) : base(documentSettings, variables)
		{
			DocumentEquation value = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(enumVariable), reducedArea), default(UnitSystem));
			AddEquation(value);
		}
	}
}
