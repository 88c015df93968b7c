/*
 * Builds report fragments for interaction checks. Each constructor reads precomputed results from
 * a view model and wraps them as named document values through Variables. It then registers them
 * with AddEquation on its HtmlEquation base, sometimes adding a clause reference. No arithmetic
 * happens here: the result shown on the left of each formula is the stored view-model value, so
 * the printed formula and the number beside it agree only if the upstream calculation matches. A
 * value type that renders as a dash with no attributes closes the file.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class InteractionConcreteStrutDINEquation : HtmlEquation
	{
		public InteractionConcreteStrutDINEquation(InteractionResultVM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
			UnitSystem unitSystem = UnitSystem.METRIC;
			
			// The tree prints as [ (|VEd|/VRdmax)^2 + (|TEd|/TRdmax)^2 ], using the constant 2 as
			// the exponent, and is then passed through AppendPercentageFactor. For VEd = -300,
			// VRdmax = 600, TEd = 40 and TRdmax = 100, the terms are 0.25 and 0.16, which sum to
			// 0.41. The absolute value bars only change what is shown, since squaring already
			// removes the sign.
			IDocumentValue unit = AppendPercentageFactor(variables, new DocumentLaTeXbrack(new DocumentLaTeXPlus(
                new DocumentLaTeXPowerDouble(new DocumentLaTeXparen(new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), interactionResultVM.VEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), interactionResultVM.VRdmax))), new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANT), 2, 0)),
                new DocumentLaTeXPowerDouble(new DocumentLaTeXparen(new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd), interactionResultVM.TEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdmax), interactionResultVM.TRdmax))), new DocumentConstantValue(Variables.Variable(EnumVariable.CONSTANT), 2, 0))
                )));

			// U is paired with interactionResultVM.U_ct, so the printed result is the stored value
			// and is not derived from the tree above.
			AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U), interactionResultVM.U_ct), unit, unitSystem));

			AddReference("1-1", "6.3.2 (4)");
		}
	}

	public class InteractionConcreteStrutEquation : HtmlEquation
	{
		public InteractionConcreteStrutEquation(InteractionResultVM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
			UnitSystem unitSystem = UnitSystem.METRIC;

			// This has the same layout as the squared variant but uses linear ratios: [
			// |VEd|/VRdmax + |TEd|/TRdmax ]. With 300/600 and 40/100 the sum is 0.9 instead of
			// 0.41, so for ratios below 1 this form gives the larger figure.
			IDocumentValue unit = AppendPercentageFactor(variables, new DocumentLaTeXbrack(new DocumentLaTeXPlus(
                new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.VEd), interactionResultVM.VEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.VRdmax), interactionResultVM.VRdmax)),
                new DocumentLaTeXfraction(new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd), interactionResultVM.TEd)), new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdmax), interactionResultVM.TRdmax))
                )));

			AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.U), interactionResultVM.U_ct), unit, unitSystem));

			AddReference("1-1", "6.3.2 (4)");
		}
	}

	public class InteractionCrackWidthEquationAASHTO : HtmlEquation
	{
		public InteractionCrackWidthEquationAASHTO(InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
			AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.CRACKWIDTH), interactionResultVM.CrackWidth), UnitSystem.METRIC));
		}
	}

	public class InteractionEps1EquationAASHTO : HtmlEquation
	{
		public InteractionEps1EquationAASHTO(InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
			// Eps1 and Theta are emitted as two separate stated values, in this order, with no
			// formula.
			AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Eps1), interactionResultVM.Eps1), UnitSystem.METRIC));
            AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), interactionResultVM.Theta), UnitSystem.METRIC));
        }
	}

	public class InteractionF2EquationAASHTO : HtmlEquation
	{
		public InteractionF2EquationAASHTO(InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
			// This only displays F2 < F2max with both stored values; nothing here checks whether
			// the inequality actually holds.
			AddEquation(new DocumentInequationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.F2), interactionResultVM.F2), new DocumentLaTeXLess(), new DocumentDoubleValue(Variables.Variable(EnumVariable.F2MAX), interactionResultVM.F2max), UnitSystem.METRIC));
		}
	}

	public class InteractionFvEquationAASHTO : HtmlEquation
	{
		public InteractionFvEquationAASHTO(InteractionResultAASHTOVM interactionResultVM, DocumentSettings documentSettings, Variables variables)
			: base(documentSettings, variables)
		{
			AddEquation(new DocumentInequationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.FV), interactionResultVM.Fv), new DocumentLaTeXLess(), new DocumentDoubleValue(Variables.Variable(EnumVariable.Fy), interactionResultVM.Fy), UnitSystem.METRIC));
		}
	}

	/// <summary>
	/// Renders a dash in place of its number. The value passed to the base is kept, but Value
	/// ignores it. Attributes returns a new empty dictionary on every read, so changes a caller
	/// makes to it are not kept.
	/// </summary>
	class DocumentDoubleValueHtmlDash : DocumentDoubleValueHtml
	{
		public DocumentDoubleValueHtmlDash(DependentValue baseValue, double value) : base(baseValue, value)
		{
		}

		public override string Value { get { return "-"; } }

		public override Dictionary<string, string> Attributes
		{
			get
			{
				var attributes = new Dictionary<string, string>();

				return attributes;
			}
		}
	}
}
