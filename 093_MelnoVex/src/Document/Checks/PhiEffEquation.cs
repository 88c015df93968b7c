/*
 * Shows the effective creep ratio φef for one direction in one of three forms: equal to φ(∞,t0),
 * as a bare value, or as φ(∞,t0) · M0Eqp / M0Ed. A derived class decides when the bare value is
 * enough and supplies the reference. Symbols follow the same main-axis and direction rule as the
 * other second-order equations.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public abstract class PhiEffEquation : HtmlEquation
	{
		protected abstract void AddReference();
		protected abstract bool PresentOnlyFiEff(Results.SecondOrderEffectResultDirectionVM dirVM);

		protected PhiEffEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
		}

		/// <summary>
		/// This overload takes the view model; the call below passes a DocumentEquation and so goes
		/// to the base AddEquation.
		/// </summary>
		protected void AddEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
		{
			Results.SecondOrderEffectResultDirectionVM dirVM = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

			double fi_inf_t0 = secondOrderEffectResultVM.Fi_inf_t0;

			bool calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
			bool phiEffCalculationError = secondOrderEffectResultVM.PhiEffCalculationError;

			EnumVariable fiEffVariable = EnumVariable.FaiEf;
			EnumVariable m0EqpVariable = EnumVariable.M0Eqp;
			EnumVariable m0EdVariable = EnumVariable.M0Ed;

			if (calculationInMainAxis)
			{
				fiEffVariable = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.FaiEffY : EnumVariable.FaiEfZ;

				m0EqpVariable = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ?
					EnumVariable.M0EqpY : EnumVariable.M0EqpZ;

				m0EdVariable = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ?
					EnumVariable.M0Edy : EnumVariable.M0Edz;
			}
			else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
			{
				fiEffVariable = EnumVariable.FaiEff_String;

				m0EqpVariable = EnumVariable.M0Eqp_String;
				m0EdVariable = EnumVariable.M0Ed_String;
			}

			DocumentEquation equation;

			// The short form is used only when the error flag is set and φef numerically equals
			// φ(∞,t0). The non-short-circuit `&` evaluates both sides but gives the same result as
			// `&&`. This test comes before PresentOnlyFiEff, so it wins even when the moments are
			// zero.
			if (Numeric.AreEquals(fi_inf_t0, dirVM.Fief) & phiEffCalculationError)
			{
				equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(fiEffVariable), dirVM.Fief), 
					new DocumentDoubleValue(Variables.Variable(EnumVariable.FaiInf_T0), fi_inf_t0), default(UnitSystem));
			}
			else if (PresentOnlyFiEff(dirVM))
			{
				equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(fiEffVariable), dirVM.Fief), default(UnitSystem));
			}
			else
			{
				// General form: φ(∞,t0) multiplied by the fraction M0Eqp over M0Ed, each shown
				// with its value.
				equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(fiEffVariable), dirVM.Fief), new DocumentLaTeXTimes(
					new DocumentDoubleValue(Variables.Variable(EnumVariable.FaiInf_T0), fi_inf_t0), new DocumentLaTeXDivide(
						new DocumentDoubleValue(Variables.Variable(m0EqpVariable), dirVM.M0Eqp), new DocumentDoubleValue(Variables.Variable(m0EdVariable), dirVM.M0Ed))), default(UnitSystem));
			}

			AddEquation(equation);

			AddReference();
		}
	}
}
