/*
 * Builds one inline report line, 1/r = Kr · Kφ · 1/r0, for one bending direction of a second-order
 * effect result. A derived class supplies the symbols for Kr and the Kφ variants, and the
 * reference added after the equation. The base class chooses the symbol set and reads the values.
 * Nothing here calls CreateEquation, so a derived class must call it.
 */
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public abstract class One_rEquation : HtmlEquation
	{
		protected abstract void AddReference();
		protected abstract EnumVariable GetKrVariable();
		protected abstract EnumVariable GetKfiyVariable();
		protected abstract EnumVariable GetKfizVariable();
		protected abstract EnumVariable GetKfi1Variable();
		protected abstract EnumVariable GetKfi2Variable();

		protected One_rEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
		}

		/// <summary>
		/// Symbol choice: with main-axis calculation, Y gets the Y-suffixed 1/r and 1/r0 symbols
		/// with GetKfi2Variable, and Z gets the Z ones with GetKfi1Variable. Otherwise Y keeps the
		/// plain symbols with GetKfiyVariable, and Z switches to the string variants with
		/// GetKfizVariable. 1/r, Kφ and 1/r0 come from DirY or DirZ, but Kr comes from the shared
		/// result and is the same for both directions.
		/// </summary>
		protected void CreateEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, 
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
		{
			Results.SecondOrderEffectResultDirectionVM dirVM = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

			bool calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
			double kr = secondOrderEffectResultVM.Kr;

			EnumVariable one_rVariable = EnumVariable.One_r;
			EnumVariable kfiVariable = GetKfiyVariable();
			EnumVariable one_r0Variable = EnumVariable.One_r0;

			if (calculationInMainAxis)
			{
				one_rVariable = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.One_rY : EnumVariable.One_rZ;
				kfiVariable = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? GetKfi2Variable() : GetKfi1Variable();
				one_r0Variable = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.One_r0Y : EnumVariable.One_r0Z;
			}
			else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
			{
				one_rVariable = EnumVariable.One_r_String;
				kfiVariable = GetKfizVariable();
				one_r0Variable = EnumVariable.One_r0_String;
			}

			DocumentEquation equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(one_rVariable), dirVM.One_r),
				new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(GetKrVariable()), kr),
					new DocumentDoubleValue(Variables.Variable(kfiVariable), dirVM.Kfi),
					new DocumentDoubleValue(Variables.Variable(one_r0Variable), dirVM.One_r0)), default(UnitSystem));

			AddEquation(equation);

			// The reference is added after the equation, so it follows the formula it cites.
			AddReference();
		}
	}
}
