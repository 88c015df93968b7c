/*
 * Shows the moment ratio rm for one direction, either as rm = M01 / M02 or as a bare value when
 * both end moments are zero. A derived class gets the first chance through AddUnbracedFormula.
 * Returning true means it has already added its own equation and the base adds nothing more. The
 * reference is appended in every case.
 */
using System;
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public abstract class RmEquation : HtmlEquation
	{
		protected abstract void AddReference();
		protected abstract bool AddUnbracedFormula(double rmValue, EnumVariable rmEnum);

		protected RmEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
		{
		}

		protected void AddEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, 
			Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
		{
			Results.SecondOrderEffectResultDirectionVM dirVM = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

			bool calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

			EnumVariable rmEnum = EnumVariable.Rm;
			EnumVariable m01Enum = EnumVariable.M01;
			EnumVariable m02Enum = EnumVariable.M02;

			// Main-axis calculation uses Y- or Z-suffixed symbols. Otherwise only Z switches to
			// the string variants, and Y keeps the plain rm, M01 and M02.
			if (calculationInMainAxis)
			{
				rmEnum = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.Rmy : EnumVariable.Rmz;
				m01Enum = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.M01y : EnumVariable.M01z;
				m02Enum = direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.M02y : EnumVariable.M02z;
			}
			else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
			{
				rmEnum = EnumVariable.Rm_STRING;

				m01Enum = EnumVariable.M01_String;
				m02Enum = EnumVariable.M02_String;
			}

			if (AddUnbracedFormula(dirVM.Rm, rmEnum) == false)
			{
				// Math.Abs makes the test independent of sign. For example, M01 = −30 and M02 = 0
				// still shows the fraction, because |−30| > 0. Only when both moments are zero, as
				// judged by Numeric.IsMore, does the bare value line appear.
				if (Numeric.IsMore(Math.Abs(dirVM.M01), 0) || Numeric.IsMore(Math.Abs(dirVM.M02), 0))
				{
					DocumentEquation equation = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(rmEnum), dirVM.Rm), 
						new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(m01Enum), dirVM.M01), 
							new DocumentDoubleValue(Variables.Variable(m02Enum), dirVM.M02)), default(UnitSystem));

					AddEquation(equation);
				}
				else
				{
					DocumentEquation equation = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(rmEnum), dirVM.Rm), default(UnitSystem));
					AddEquation(equation);
				}
			}

			AddReference();
		}
	}
}
