using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class ThetaiEquationEC23 : HtmlEquation
	{
		public ThetaiEquationEC23(SecondOrderEffectResultEC23VM secondOrderEffectResultECVM,
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
			DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			// The `as` cast gives null if DirY or DirZ is not the EC23 type, and the property
			// reads below would then throw NullReferenceException.
			Results.SecondOrderEffectResultDirectionEC23VM secondOrderEffectResultDirectionEC23VM = secondOrderEffectResultECVM.DirY as SecondOrderEffectResultDirectionEC23VM;

			EnumVariable alpham = EnumVariable.Alpham_ECBraced;
			EnumVariable thetai = EnumVariable.Thetai0BracedY;

			if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
			{
				secondOrderEffectResultDirectionEC23VM = secondOrderEffectResultECVM.DirZ as SecondOrderEffectResultDirectionEC23VM;

				alpham = EnumVariable.Alpham_ECBracedZ;
				thetai = EnumVariable.Thetai0BracedZ;
			}

			// The constant 1 over Theta0Coeff is shown as a fraction, so a coefficient of 200
			// reads as 1/200 in the product.
			DocumentConstantValue valueNumerator = new DocumentConstantValue(Variables.Variable(EnumVariable.K), 1, 0);
			DocumentConstantValue valueDenominator = new DocumentConstantValue(Variables.Variable(EnumVariable.K), secondOrderEffectResultECVM.Theta0Coeff, 0);

			DocumentEquation equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(thetai),
					secondOrderEffectResultDirectionEC23VM.Thetai), new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.AlphaH), secondOrderEffectResultECVM.Alphah),
						new DocumentDoubleValue(Variables.Variable(alpham), secondOrderEffectResultDirectionEC23VM.Alpham), 
						new DocumentLaTeXfraction(valueNumerator, valueDenominator)), default(UnitSystem));

			AddEquation(equation);

			AddReference("", "7.2.1.2 (2)");
		}
	}
}
