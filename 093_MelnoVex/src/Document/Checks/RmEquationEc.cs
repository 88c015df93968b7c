namespace MelnoVex.Document.Checks
{
	public class RmEquationEc : RmEquation
	{
		public RmEquationEc(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, 
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
			DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			AddEquation(secondOrderEffectResultVM, direction);
		}

		protected override void AddReference()
		{
			base.AddReference("1-1", "5.8.3.1 (1)");
		}

		/// <summary>
		/// This code has no separate unbraced form, so the base class always builds the formula.
		/// </summary>
		protected override bool AddUnbracedFormula(double rmValue, EnumVariable rmEnum)
		{
			return false;
		}
	}
}
