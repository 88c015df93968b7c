/*
 * Renders the shear reinforcement utilization as one inline metric equation, U = (|σS| + σT) /
 * fywd, with the percentage factor applied.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
	public class InteractionShearReinforcementEquation : HtmlEquation
	{
		public InteractionShearReinforcementEquation(Results.InteractionResultVM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			// Only SigmaS is wrapped in the absolute value; SigmaT is added with its sign, and the
			// sum is divided by Fywd.
			var equationShearReinforcementRatio =
				new DocumentEquationInLine(
					new DocumentDoubleValue(this.Variables.Variable(EnumVariable.U), interactionResultVM.U_sr),
					AppendPercentageFactor(variables, new DocumentLaTeXfraction(
						new DocumentLaTeXPlus(new DocumentLaTeXAbs(
							new DocumentDoubleValue(this.Variables.Variable(EnumVariable.SigmaS), interactionResultVM.SigmaS)),
							new DocumentDoubleValue(this.Variables.Variable(EnumVariable.SigmaT), interactionResultVM.SigmaT)),
						new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Fywd), interactionResultVM.Fywd))),
					UnitSystem.METRIC);
			AddEquation(equationShearReinforcementRatio);
		}
	}
}
