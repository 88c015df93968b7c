/*
 * Reuses the base 9.5.2 (1) equation unchanged and only swaps the code reference it reports to
 * "DIN 1-1".
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
	public class Ec_DIN_9_5_2_1_Equation : Ec_9_5_2_1_Equation
	{
		public Ec_DIN_9_5_2_1_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
			: base(detailingRulesResultVM, documentSettings, variables)
		{
		}

		protected override string GetCodeReference()
		{
			return "DIN 1-1";
		}
	}
}
