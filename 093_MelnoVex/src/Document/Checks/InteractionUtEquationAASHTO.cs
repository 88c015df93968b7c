/*
 * Renders the AASHTO utilization U in one of three forms, depending on how the normal-force/moment
 * check value compares with the overall check value, within a tolerance of 1e-06.
 */
using IxveTix;
namespace MelnoVex.Document.Checks
{
	public class InteractionUtEquationAASHTO : HtmlEquation
	{
		public InteractionUtEquationAASHTO(Results.InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			// True only when Eps1 is zero and CheckValueNM is greater than CheckValue. This cannot
			// overlap the next test, which requires CheckValueNM to be less.
			var approximateCheckValueNM = Numeric.IsZero(interactionResultVM.Eps1, 1e-06) && Numeric.IsMore(interactionResultVM.CheckValueNM, interactionResultVM.CheckValue, 1e-06);
			var approximateCheckValue = Numeric.IsLess(interactionResultVM.CheckValueNM, interactionResultVM.CheckValue, 1e-06);
			// Shows U equal to U_NM. For example, Eps1 = 0, CheckValueNM = 0.8 and CheckValue =
			// 0.5 take this branch.
			if (approximateCheckValueNM)
			{
				var equationU = new DocumentEquationInLine(
							 new DocumentDoubleValue(this.Variables.Variable(EnumVariable.U), interactionResultVM.CheckValue),
							 new DocumentDoubleValue(this.Variables.Variable(EnumVariable.U_NM), interactionResultVM.CheckValueNM),
							 UnitSystem.METRIC);
				AddEquation(equationU);
			}
			else if (approximateCheckValue)
			{
				var equationU = new DocumentEquationInLine(
							 new DocumentDoubleValue(this.Variables.Variable(EnumVariable.U), interactionResultVM.CheckValue),
							 AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.V), interactionResultVM.Veff)),
							 new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Vr), interactionResultVM.Vr))),
							 UnitSystem.METRIC);
				AddEquation(equationU);
			}
			else
			{
				var equationU =
						new DocumentEquationInLine(
							 new DocumentDoubleValue(this.Variables.Variable(EnumVariable.U), interactionResultVM.CheckValue),
							 new DocumentLaTeXMax(AppendPercentageFactor(variables, new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.V), interactionResultVM.Veff)),
							 new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Vr), interactionResultVM.Vr))), new DocumentDoubleValue(this.Variables.Variable(EnumVariable.U_NM), interactionResultVM.CheckValueNM)),
							 UnitSystem.METRIC);
				AddEquation(equationU);
			}
		}
	}
}
