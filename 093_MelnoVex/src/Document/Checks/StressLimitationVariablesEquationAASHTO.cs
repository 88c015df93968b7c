/*
 * Builds the block of input variables shown next to AASHTO stress limitation results. Both
 * constructors first add Age and Fc for an AASHTO concrete component. They then collect tendon
 * strengths into a list and emit each one as an equation, so the output order is concrete values
 * first and tendon values after. Only the constructor that takes a result object also reads the
 * prior-anchoring table. GetStringEquation renders whatever the chosen constructor added.
 */
using System;
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;
using MelnoVex.Document;

namespace MelnoVex.Document.Checks
{
  public class StressLimitationVariablesEquationAASHTO : HtmlEquation
  {
    public StressLimitationVariablesEquationAASHTO(StressLimitationResultVM stressLimitationResultVM,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM, int componentId,
      DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
    {
      var resultTable = stressLimitationResultVM.ResultTable;

      // A componentId of 0 takes the first component in the list; otherwise the component whose Id
      // matches is used. No match gives null, and the null-conditional then skips the concrete
      // block.
      var reinfCompVM = reinforcedCrossSectionVM.Components.Find(c => componentId == 0 || c.Id == componentId);
      // Age and the material's Fc are shown only for AASHTO concrete; any other material adds
      // nothing here.
      if (reinfCompVM?.Material is ConcreteMaterialAashtoVm)
      {
        DocumentExpressValue calcdocumentExpressValueAgeIssued = new DocumentExpressValue(new DocumentDoubleValue(
            Variables.Variable(EnumVariable.Age),
            reinfCompVM.Age), UnitSystem.NONE);
        AddEquation(calcdocumentExpressValueAgeIssued);

        var concreteMaterial = reinfCompVM.Material as ConcreteMaterialAashtoVm;
        calcdocumentExpressValueAgeIssued = new DocumentExpressValue(new DocumentDoubleValue(
          Variables.Variable(EnumVariable.FpcAashto),
          concreteMaterial.Fc), UnitSystem.NONE);
        AddEquation(calcdocumentExpressValueAgeIssued);
      }

      var variablesWhichShouldBeShown = new List<Tuple<EnumVariable, double>>();

      var checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_AfterAnchoring;
      // Finds the first after-anchoring tendon line; lines of other types fail the is-test and are
      // passed over.
      var tendonLine = resultTable.Find(
        (StressLimitationResultsLineVM x) => x is StressLimitationTendonResultsLineAASHTOVM && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as
          StressLimitationTendonResultsLineAASHTOVM;

      // A missing line, or one whose UC is not below 10, adds no tendon variable.
      if (tendonLine != null && Numeric.IsLess(tendonLine.UC, 10))
      {
        var enumVariable = EnumVariable.Fpy;
        var enumVariableValue = tendonLine.Fpy;

        // StressType is a flag set, and either immediate flag switches the shown value from Fpy to
        // Fpu. For example, a line flagged AtSpanImmed shows Fpu, while a line with neither flag
        // shows Fpy.
        if ((tendonLine.StressType & ETendonStressLimitTypeAAs.AtAnchorageImmed) != 0
          || (tendonLine.StressType & ETendonStressLimitTypeAAs.AtSpanImmed) != 0)
        {
          enumVariable = EnumVariable.Fpu;
          enumVariableValue = tendonLine.Fpu;
        }

        variablesWhichShouldBeShown.Add(Tuple.Create(enumVariable, enumVariableValue));
      }

      // The lambda above captured checkType as a variable, but its Find has already run, so this
      // reassignment affects only the search below.
      checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_PriorAnchoring;
      if (stressLimitationResultVM is StressLimitationResultAASHTOVM vm)
      {
        tendonLine = vm.TendonPAResultTable.Find((StressLimitationResultsLineVM x) => x is StressLimitationTendonResultsLineAASHTOVM
          && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as StressLimitationTendonResultsLineAASHTOVM;

        if (tendonLine != null && Numeric.IsLess(tendonLine.UC, 10))
        {
          // Fpy is added at most once. If the after-anchoring line already gave Fpy, nothing is
          // added here; if it gave Fpu, the list ends as Fpu then Fpy.
          if (!variablesWhichShouldBeShown.Exists((Tuple<EnumVariable, double> c) => c.Item1 == EnumVariable.Fpy))
          {
            variablesWhichShouldBeShown.Add(Tuple.Create(EnumVariable.Fpy, tendonLine.Fpy));
          }
        }
      }

      // Each collected variable becomes one equation, emitted after Age and Fc in the order
      // collected.
      foreach (var variableWhichShouldBeShown in variablesWhichShouldBeShown)
      {
        var calcdocumentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(
          Variables.Variable(variableWhichShouldBeShown.Item1),
          variableWhichShouldBeShown.Item2), UnitSystem.NONE);
        AddEquation(calcdocumentExpressValue);
      }
    }

    /// <summary>
    /// Takes a plain line list instead of a result object. It repeats the concrete and
    /// after-anchoring steps but has no prior-anchoring step, so Fpy can come only from the
    /// after-anchoring line.
    /// </summary>
    public StressLimitationVariablesEquationAASHTO(List<StressLimitationResultsLineVM> resultTable,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM, int componentId,
      DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
    {
      //concrete calc
      var reinfCompVM = reinforcedCrossSectionVM.Components.Find(c => componentId == 0 || c.Id == componentId);
      if (reinfCompVM?.Material is ConcreteMaterialAashtoVm)
      {
        DocumentExpressValue calcdocumentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(
            Variables.Variable(EnumVariable.Age),
            reinfCompVM.Age), UnitSystem.NONE);
        AddEquation(calcdocumentExpressValue);

        var concreteMaterial = reinfCompVM.Material as ConcreteMaterialAashtoVm;
        calcdocumentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(
          Variables.Variable(EnumVariable.FpcAashto),
          concreteMaterial.Fc), UnitSystem.NONE);
        AddEquation(calcdocumentExpressValue);
      }

      var variablesWhichShouldBeShown = new List<Tuple<EnumVariable, double>>();

      var checkType = EStressLimitCheckTypeAAs.e5_9_2_2_2_AfterAnchoring;
      var tendonLine = resultTable.Find(
        (StressLimitationResultsLineVM x) => x is StressLimitationTendonResultsLineAASHTOVM && (x as StressLimitationTendonResultsLineAASHTOVM).CheckType == checkType) as
          StressLimitationTendonResultsLineAASHTOVM;

      if (tendonLine != null && Numeric.IsLess(tendonLine.UC, 10))
      {
        var enumVariable = EnumVariable.Fpy;
        var enumVariableValue = tendonLine.Fpy;

        if ((tendonLine.StressType & ETendonStressLimitTypeAAs.AtAnchorageImmed) != 0
          || (tendonLine.StressType & ETendonStressLimitTypeAAs.AtSpanImmed) != 0)
        {
          enumVariable = EnumVariable.Fpu;
          enumVariableValue = tendonLine.Fpu;
        }

        variablesWhichShouldBeShown.Add(Tuple.Create(enumVariable, enumVariableValue));
      }

      foreach (var variableWhichShouldBeShown in variablesWhichShouldBeShown)
      {
        var calcdocumentExpressValue = new DocumentExpressValue(new DocumentDoubleValue(
          Variables.Variable(variableWhichShouldBeShown.Item1),
          variableWhichShouldBeShown.Item2), UnitSystem.NONE);
        AddEquation(calcdocumentExpressValue);
      }
    }

    /// <summary>
    /// Renders the equations collected by whichever constructor ran, through the base helper.
    /// </summary>
    public override string GetStringEquation()
    {
      return GetStringEquationUsingStringBuilder(equations);
    }

  }
}
