/*
 * Extends the base 9.5.2 (2) minimum total longitudinal reinforcement equation and its variable
 * list for a DIN view model that carries MaxArea. When MaxArea is non-zero, three things change:
 * the formula gains a minimum against that area, the reported code version switches, and an extra
 * As row is listed.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class Ec_DIN_9_5_2_2_Equation : Ec_9_5_2_2_Equation
	{
		public Ec_DIN_9_5_2_2_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
			: base(detailingRulesResultVM, documentSettings, variables)
		{
		}

		public Ec_DIN_9_5_2_2_Equation(MinTotalLongReinfAsEC_DIN_VM vm, DocumentSettings documentSettings, Variables variables)
			: base(vm, documentSettings, variables)
		{
		}

		protected override IDocumentValue GetCodeFormula(MinTotalLongReinfAsECVM vm)
		{
			IDocumentValue result = base.GetCodeFormula(vm);
			// For a DIN view model with MaxArea 12, the formula renders as min(base formula, As =
			// 12 with AppendPercentageFactor applied). Any other view model, or a zero MaxArea,
			// returns the base formula as is.
			if (vm is MinTotalLongReinfAsEC_DIN_VM vm2 && !Numeric.IsZero(vm2.MaxArea))
			{
				return new DocumentLaTeXMin(result,
					HtmlEquation.AppendPercentageFactor(Variables,
						new DocumentDoubleValue(Variables.Variable(EnumVariable.As), vm2.MaxArea)));
			}

			return result;
		}

		protected override string GetEquationCodeVersionVariables(MinTotalLongReinfAsECVM vm)
		{
			if (vm is MinTotalLongReinfAsEC_DIN_VM minTotalLongReinfAsEC_DIN_VM && !Numeric.IsZero(minTotalLongReinfAsEC_DIN_VM.MaxArea))
			{
				return "DIN 2";
			}

			return "DIN 1-1";
		}
	}

	public class Ec_DIN_9_5_2_2_EquationVariables : Ec_9_5_2_2_EquationVariables
	{
		public Ec_DIN_9_5_2_2_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
			: base(detailingRulesResultVM, documentSettings, variables)
		{
		}

		/// <summary>
		/// Only calls AddVariables, so the base rows come first and the MaxArea row, shown in
		/// AREINF units, is appended after them.
		/// </summary>
		protected override void OnInitilize()
		{
			AddVariables();
		}

		protected override void AddVariables()
		{
			base.AddVariables();
			if (detailingRulesResultVM.Results.Find((OneDetailingRulesLineVM c) => c is MinTotalLongReinfAsEC_DIN_VM) is MinTotalLongReinfAsEC_DIN_VM { MaxArea: var maxArea } && !Numeric.IsZero(maxArea))
			{
				DocumentExpressValue value = new DocumentExpressValue(
					new DocumentDoubleValue(Variables.Variable(EnumVariable.As).ChangeSettingsUnitTo(Variables.Units.AREINF),
						maxArea), UnitSystem.NONE);
				AddEquation(value);
			}
		}
	}
}
