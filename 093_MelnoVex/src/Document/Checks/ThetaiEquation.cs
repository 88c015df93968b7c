/*
 * Shows θi twice. The first line is θi = θ0 · αh with θ0's value. The second gives the same result
 * with θ0 written as the fraction 1 / Theta0Coeff. The reference chosen depends on IsCode1992_2.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class ThetaiEquation : HtmlEquation
	{
		public ThetaiEquation(Results.SecondOrderEffectResultECVM secondOrderEffectResultECVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			DocumentEquation equation1 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Thetai),
					secondOrderEffectResultECVM.Thetai), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta0), secondOrderEffectResultECVM.Theta0),
						new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaH), secondOrderEffectResultECVM.Alphah)), default(UnitSystem));

			// The numerator constant is 1 and the denominator is Theta0Coeff, so the fraction
			// stands in for θ0. For example, a coefficient of 200 shows as 1/200.
			DocumentConstantValue valueNumerator = new DocumentConstantValue(Variables.Variable(EnumVariable.K), 1, 0);
			DocumentConstantValue valueDenominator = new DocumentConstantValue(Variables.Variable(EnumVariable.K), secondOrderEffectResultECVM.Theta0Coeff, 0);

			DocumentEquation equation2 = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Thetai),
					secondOrderEffectResultECVM.Thetai), new DocumentLaTeXTimes(new DocumentLaTeXfraction(valueNumerator, valueDenominator),
						new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaH), secondOrderEffectResultECVM.Alphah)), default(UnitSystem));

			// The order matters: GetStringEquation reads equations[0] and equations[1] by
			// position.
			AddEquation(equation1);
			AddEquation(equation2);

			if (secondOrderEffectResultECVM.IsCode1992_2)
			{
				AddReference("2", "5.1 (105)");
			}
			else
			{
				AddReference("1-1", "5.1 (5)");
			}
		}

		/// <summary>
		/// Joins the left-hand symbol of the first line with the value of the second line, the
		/// fraction form, and ends with the first line's unit.
		/// </summary>
		public override string GetStringEquation()
		{
			return equations[0].TeXAbbrevitation + equations[1].Value + equations[0].TeXUnitAbbrevitation;
		}
	}
}
