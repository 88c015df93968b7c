/*
 * An rm equation that shows rm as a bare value for unbraced members and leaves the M01/M02 ratio
 * to the base class for braced ones. It cites O.6 (1) with an empty first reference argument.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class RmEquationEc23 : RmEquation
	{
		/// <summary>
		/// This is assigned in the constructor before AddEquation runs. That order is required
		/// because AddEquation calls AddUnbracedFormula, which reads it.
		/// </summary>
		private readonly bool isBraced;

		public RmEquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultVM, 
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
			DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
			Results.SecondOrderEffectResultDirectionVM dirVM = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

			// The `as` cast gives null if the direction view model is not the EC23 type, and
			// reading IsBraced would then throw NullReferenceException.
			isBraced = (dirVM as Results.SecondOrderEffectResultDirectionEC23VM).IsBraced;

			AddEquation(secondOrderEffectResultVM, direction);
		}

		protected override void AddReference()
		{
			base.AddReference("", "O.6 (1)");
		}

		protected override bool AddUnbracedFormula(double rmValue, EnumVariable rmEnum)
		{
			// Returning true tells the base class that the equation is already added, so it skips
			// the fraction.
			if (!isBraced)
			{
				DocumentEquation equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(rmEnum), rmValue), default(UnitSystem));
				AddEquation(equation);
				return true;
			}

			return false;
		}
	}
}
