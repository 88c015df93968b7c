/*
 * Shows the crack inclination Theta from an AASHTO interaction result as a single metric value.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
	public class InteractionThetaEquationAASHTO : HtmlEquation
	{
		// inclination of diagonal cracks

		public InteractionThetaEquationAASHTO(Results.InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			var equationTheta = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), UnitSystem.METRIC);
			AddEquation(equationTheta);
		}
	}
}
