/*
 * A φef equation that builds itself in its constructor and cites 7.4.2 (2) with an empty first
 * reference argument. It falls back to the bare value when either M0Ed or M0Eqp is zero.
 */
namespace MelnoVex.Document.Checks
{
	public class PhiEffEquationEc23 : PhiEffEquation
	{
		public PhiEffEquationEc23(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
			DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			AddEquation(secondOrderEffectResultVM, direction);
		}

		protected override void AddReference()
		{
			base.AddReference("", "7.4.2 (2)");
		}

		protected override bool PresentOnlyFiEff(Results.SecondOrderEffectResultDirectionVM dirVM)
		{
			// Unlike the other variant, a zero numerator also suppresses the fraction, so a ratio
			// of 0/x is never shown.
			return Numeric.IsZero(dirVM.M0Ed) || Numeric.IsZero(dirVM.M0Eqp);
		}
	}
}
