/*
 * Builds a report block of strength values that are recovered from Eurocode stress limit results
 * by dividing each limit by its setup factor. The k3 line is used for Fyk if one exists, and
 * otherwise the k4 line. The k5 line, looked up separately, gives Fpk. The first constructor then
 * adds tendon material strengths for the tendon named by the maximum stressing force. The second
 * constructor runs the same lookups on a caller-supplied table and has no tendon step.
 * GetStringEquation renders everything added, in the order it was added.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
	public class StressLimitationVariablesEquationEC : HtmlEquation
  {
		public StressLimitationVariablesEquationEC(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultVM stressLimitationResultVM, DocumentSettings documentSettings, Variables variables) 
      : base(documentSettings, variables)
    {
			DocumentExpressValue documentExpressValue = null;

      // List.Find returns the first matching line. The k4 line is searched only when no k3 line
      // exists, so at most one Fyk value is shown.
      var res = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k3) as StressLimitationResultsLineECVM;
      if (res != null)
      {
				// The shown Fyk is the limit divided by the k3 factor. For example, Sigma_lim 400
				// and K3SetupValue 0.8 give 400 / 0.8 = 500.
				var expr_k1 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), res.Sigma_lim / res.K3SetupValue);
        documentExpressValue = new DocumentExpressValue(expr_k1);
        AddEquation(documentExpressValue);
      }
      else
      {
        res = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k4) as StressLimitationResultsLineECVM;
				if (res != null)
        {
					var expr_k2 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), res.Sigma_lim / res.K4SetupValue);
					documentExpressValue = new DocumentExpressValue(expr_k2);
          AddEquation(documentExpressValue);
        }
      }

			// The k5 search does not depend on the k3/k4 branch, so an Fpk line can appear next to
			// an Fyk line.
			res = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k5) as StressLimitationResultsLineECVM;
      if (res != null)
      {
				var expr_k3 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), res.Sigma_lim / res.K5SetupValue);
        documentExpressValue = new DocumentExpressValue(expr_k3);
        AddEquation(documentExpressValue);
      }

			// The tendon values are added last, after the values derived from the limits. This
			// step needs the cross section, so only this constructor performs it.
			AddExpressEquation(reinforcedCrossSectionVM, stressLimitationResultVM);
    }

    /// <summary>
    /// This constructor repeats the k3/k4/k5 lookups on a table passed in directly. It has no cross
    /// section, so it adds no tendon material values.
    /// </summary>
    public StressLimitationVariablesEquationEC(List<StressLimitationResultsLineVM> resultTable, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      DocumentExpressValue documentExpressValue = null;

      var res = resultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k3) as StressLimitationResultsLineECVM;
      if (res != null)
      {
        var expr_k1 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), res.Sigma_lim / res.K3SetupValue);
        documentExpressValue = new DocumentExpressValue(expr_k1);
        AddEquation(documentExpressValue);
      }
      else
      {
        res = resultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k4) as StressLimitationResultsLineECVM;
        if (res != null)
        {
          var expr_k2 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyk), res.Sigma_lim / res.K4SetupValue);
          documentExpressValue = new DocumentExpressValue(expr_k2);
          AddEquation(documentExpressValue);
        }
      }

      res = resultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k5) as StressLimitationResultsLineECVM;
      if (res != null)
      {
        var expr_k3 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), res.Sigma_lim / res.K5SetupValue);
        documentExpressValue = new DocumentExpressValue(expr_k3);
        AddEquation(documentExpressValue);
      }
    }

		private void AddExpressEquation(ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultVM stressLimitationResultVM)
    {
      DocumentExpressValue documentExpressValue = null;

      // Result VMs that are not the Eurocode type, or that have no MaximumStressingForce, add
      // nothing here.
      StressLimitationResultECVM vmEC = stressLimitationResultVM as StressLimitationResultECVM;
      if (vmEC != null && vmEC.MaximumStressingForce != null)
      {
        // The tendon must match both the component id and the owner id. If none matches, Find
        // returns null and the null-conditional makes material null, which skips the rest.
        var tendon = reinforcedCrossSectionVM.PostTendons.Find(c => c.Id == vmEC.MaximumStressingForce.IdCompoment && c.OwnerId == vmEC.MaximumStressingForce.OwnerId);
        var material = tendon?.Material as TendonMaterialEcVm;
        if (material != null)
        {
          var resultLine = stressLimitationResultVM.ResultTable.Find(x => x is StressLimitationResultsLineECVM && (x as StressLimitationResultsLineECVM).CheckType == EStressLimitCheckTypeEC.e7_2_5_k5) as StressLimitationResultsLineECVM;
          // Fpk comes from the material only when no k5 line exists, so Fpk is not listed a second
          // time after the constructor's k5 step.
          if (resultLine is null)
          {
            var expr_fp1 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fpk), material.Fpk);
            documentExpressValue = new DocumentExpressValue(expr_fp1);
            AddEquation(documentExpressValue);
          }
		      // Fp01k is added whenever a matching tendon material was found, whether or not a k5
		      // line exists.
		      var expr_fp01 = new DocumentDoubleValue(Variables.Variable(EnumVariable.Fp01k), material.Fp01k);
          documentExpressValue = new DocumentExpressValue(expr_fp01);
          AddEquation(documentExpressValue);
        }
      }
    }

		public override string GetStringEquation()
		{
      return GetStringEquationUsingStringBuilder(equations);
		}
	}
}
