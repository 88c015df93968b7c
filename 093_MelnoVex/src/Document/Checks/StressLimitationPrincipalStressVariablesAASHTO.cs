/*
 * Builds an equation block with two values, Lambda and Fc_min, taken from the first line of the
 * AASHTO concrete principal stress table. An empty table, or a first line of another type, adds no
 * equations.
 */
using System.Linq;
using MelnoVex.Results;
using IxveTix;
using MelnoVex.Document;


namespace MelnoVex.Document.Checks
{
 public class StressLimitationPrincipalStressVariablesAASHTO : HtmlEquation
  {
    public StressLimitationPrincipalStressVariablesAASHTO(StressLimitationResultAASHTOVM stressLimitationResultVM,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM, int componentId,
      DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
    {
      var resultTable = stressLimitationResultVM.ConcretePrincipalStressTable;
      if(resultTable.Any())
      {
        // Only the first line supplies values; every later line in the table is ignored.
        if (resultTable.FirstOrDefault() is StressLimitationConcretePrincipalStressLineAASHTOVM stressLimitationRes)
        {
          DocumentExpressValue calcdocumentExpressValuePrincipalStress = new DocumentExpressValue(new DocumentDoubleValue(
            Variables.Variable(EnumVariable.Lambda),
            stressLimitationRes.Lambda), UnitSystem.NONE);
          AddEquation(calcdocumentExpressValuePrincipalStress);

          calcdocumentExpressValuePrincipalStress = new DocumentExpressValue(new DocumentDoubleValue(
            Variables.Variable(EnumVariable.Fc_min),
            stressLimitationRes.Fc), UnitSystem.NONE);
          AddEquation(calcdocumentExpressValuePrincipalStress);
        }
      }
    }

    /// <summary>
    /// Renders the equations added in the constructor through the base helper.
    /// </summary>
    public override string GetStringEquation()
    {
      return GetStringEquationUsingStringBuilder(equations);
    }

  }
}
