/*
 * Renders the AASHTO concrete shear resistance Vc as two inline equations of the same product, F1
 * × (Bv × Dv) × cot θ: one with a 0.001 KMN constant and no unit system, and one in the imperial
 * unit system without that constant.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
	public class InteractionVcEquationAASHTO : HtmlEquation
	{
		public InteractionVcEquationAASHTO(Results.InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			// The KMN constant is written as the fixed text "0.001" and is appended as the last
			// factor of the product.
			var equationVc = new DocumentEquationInLine(
				new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Vc), interactionResultVM.Vc),
				new DocumentLaTeXTimes(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.F1), interactionResultVM.F1),
				new DocumentLaTeXTimes(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Bv), interactionResultVM.Bv), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Dv), interactionResultVM.Dv)),
				new DocumentLaTeXCot(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), 1),
				new DocumentKConstantValue(this.Variables.Variable(EnumVariable.KMN), "0.001", true)),
				UnitSystem.NONE);
			AddEquation(equationVc);

			// Uses the same factors as above but with the KMN constant left out and tagged
			// UnitSystem.IMPERIAL, so each unit system has its own form.
			var equationVcWithoutKmn =
				new DocumentEquationInLine(
				new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Vc), interactionResultVM.Vc),
				new DocumentLaTeXTimes(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.F1), interactionResultVM.F1),
				new DocumentLaTeXTimes(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Bv), interactionResultVM.Bv), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Dv), interactionResultVM.Dv)),
				new DocumentLaTeXCot(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), 1)),
				UnitSystem.IMPERIAL);
			AddEquation(equationVcWithoutKmn);
		}
	}
}
