/*
 * A φef equation that builds itself in its constructor and cites 5.8.4 (2) of part 1-1. It shows
 * only the bare φef value when M0Ed is zero, so the fraction never has a zero denominator.
 */
namespace MelnoVex.Document.Checks
{
	public class PhiEffEquationEc : PhiEffEquation
	{
		public PhiEffEquationEc(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
			DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			AddEquation(secondOrderEffectResultVM, direction);
		}

		protected override void AddReference()
		{
			base.AddReference("1-1", "5.8.4 (2)");
		}

		protected override bool PresentOnlyFiEff(Results.SecondOrderEffectResultDirectionVM dirVM)
		{
			return Numeric.IsZero(dirVM.M0Ed);
		}
	}
}
