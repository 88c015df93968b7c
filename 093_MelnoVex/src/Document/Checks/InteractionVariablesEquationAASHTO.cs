/*
 * Lists the intermediate AASHTO interaction values as metric expressions in a fixed order: Eps1,
 * Theta, crack width, Bv, Dv, F1, Av, then either Dvo or Ph depending on the opening flag, and
 * finally A0. GetStringEquation joins these nine entries into one line, so the constructor must
 * always add exactly nine equations.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class InteractionVariablesEquationAASHTO : HtmlEquation
	{
		public InteractionVariablesEquationAASHTO(Results.InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			var equationEps = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Eps1), interactionResultVM.Eps1), UnitSystem.METRIC);
			var equationTheta = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), UnitSystem.METRIC);
			var equationCrackWidth = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.CrackWidth), interactionResultVM.CrackWidth), UnitSystem.METRIC);
			var equationBv = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Bv), interactionResultVM.Bv), UnitSystem.METRIC);
			var equationDv = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Dv), interactionResultVM.Dv), UnitSystem.METRIC);
			var equationF1 = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.F1), interactionResultVM.F1), UnitSystem.METRIC);
			var equationAv = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Av), interactionResultVM.Av), UnitSystem.METRIC);

			AddEquation(equationEps);
			AddEquation(equationTheta);
			AddEquation(equationCrackWidth);
			AddEquation(equationBv);
			AddEquation(equationDv);
			AddEquation(equationF1);
			AddEquation(equationAv);

			// Exactly one of the two branches adds an equation, which keeps the total at nine and
			// puts A0 at index 8.
			if(interactionResultVM.Opening)
			{
				// The Dvo symbol is shown with the Dv value of the result.
				var equationYo = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Dvo), interactionResultVM.Dv), UnitSystem.METRIC);
				AddEquation(equationYo);
			}
			else
			{
				var equationPh = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Ph), interactionResultVM.Ph), UnitSystem.METRIC);
				AddEquation(equationPh);
			}
			var equationA0 = new DocumentExpressValue(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.A0), interactionResultVM.A0), UnitSystem.METRIC);

			AddEquation(equationA0);
		}
		/// <summary>
		/// Joins equations 0 to 8 with a semicolon and a space, so fewer than nine added equations
		/// would make the indexing fail.
		/// </summary>
		public override string GetStringEquation()
		{
			return equations[0].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[1].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[2].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[3].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[4].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[5].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[6].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[7].GetStringEquation() + Symbols.Semicolon.Tex + Symbols.Space.Tex +
			equations[8].GetStringEquation();
		}
	}
}
