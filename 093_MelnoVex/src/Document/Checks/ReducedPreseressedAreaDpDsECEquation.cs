/*
 * Adds one value line with the bonded reduced-area coefficient taken from a brittle-failure
 * result, with no formula and no reference.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class ReducedPreseressedAreaDpDsECEquation : HtmlEquation
	{
		public ReducedPreseressedAreaDpDsECEquation(Results.BrittleFailureResultECVM brittleFailureResultECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			DocumentEquation value = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.ReducedAreaCoeffBonded), brittleFailureResultECVM.ReducedAreaCoeffBonded), default(UnitSystem));
			AddEquation(value);
		}
	}
}
