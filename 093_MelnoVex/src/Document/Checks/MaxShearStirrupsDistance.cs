/*
 * Builds the document entries for the maximum shear stirrup spacing check. The two equation
 * classes search the detailing rule lines for the first MaxShearStirrupsDistanceECVM. If they find
 * one, they add an inline ratio equation built by the static MaxShearStirrupsDistanceEquation
 * helper, followed by a clause reference; the EC23 class differs only in the reference it adds.
 * The two variables classes share one abstract base that lists the sw, D and Alpha inputs from the
 * same line. When no matching line exists, none of these classes adds anything.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
  public sealed class Ec_9_2_2_6_Equation : HtmlEquation
  {
    public Ec_9_2_2_6_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // Find plus the type pattern keeps only a MaxShearStirrupsDistanceECVM line; if none
      // matches, the pattern fails and neither the equation nor the reference is added.
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxShearStirrupsDistanceECVM)) is MaxShearStirrupsDistanceECVM vm)
      {
        this.AddEquation((DocumentEquation) MaxShearStirrupsDistanceEquation.PresentEquation(vm, this.Variables));
        this.AddReference("1-1", "9.2.2 (6)");
      }
    }

    /// <summary>
    /// Overload for callers that already hold the result line: it adds the same equation and
    /// reference without searching, so vm is dereferenced directly and must be supplied.
    /// </summary>
    public Ec_9_2_2_6_Equation(MaxShearStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.AddEquation((DocumentEquation) MaxShearStirrupsDistanceEquation.PresentEquation(vm, this.Variables));
      this.AddReference("1-1", "9.2.2 (6)");
    }
  }

  /// <summary>
  /// Same lookup and equation as Ec_9_2_2_6_Equation, with only the clause reference changed;
  /// unlike that class it has no overload taking the line directly.
  /// </summary>
  public class Ec23_12_3_1_1_MaxShearSpacing_Equation : HtmlEquation
  {
    public Ec23_12_3_1_1_MaxShearSpacing_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxShearStirrupsDistanceECVM)) is MaxShearStirrupsDistanceECVM vm)
      {
        this.AddEquation((DocumentEquation) MaxShearStirrupsDistanceEquation.PresentEquation(vm, this.Variables));
        this.AddReference("", "12.3.1 (1)");
      }
    }
  }

  public static class MaxShearStirrupsDistanceEquation
  {
    /// <summary>
    /// Writes ratio = sw / (0.75·D·(1 + cot α)) and appends the percentage factor to the fraction;
    /// the ratio shown on the left is vm.CheckValue as stored, not recomputed from the right-hand
    /// side here.
    /// </summary>
    public static DocumentEquationInLine PresentEquation(MaxShearStirrupsDistanceECVM vm, Variables Variables) => new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(Variables.Variable(EnumVariable.ratio), vm.CheckValue), HtmlEquation.AppendPercentageFactor(Variables, (IDocumentValue) new DocumentLaTeXfraction((IDocumentValue) new DocumentDoubleValue(Variables.Variable(EnumVariable.sw), vm.Value), MelnoVex.Document.Checks.MaxShearStirrupsDistanceEquation.GetBaseFormula(vm, Variables))), UnitSystem.METRIC);

    /// <summary>
    /// Builds the limit 0.75·D·(1 + cot α) as an expression tree. For example, D = 400 and cot α =
    /// 0 give 0.75·400·1 = 300, and cot α = 1 doubles the limit to 600, so sw = 240 would be shown
    /// as 240/300 in the first case.
    /// </summary>
    public static IDocumentValue GetBaseFormula(
      MaxShearStirrupsDistanceECVM vm,
      Variables Variables)
    {
      return (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentConstantValue(Variables.Variable(EnumVariable.cFactor), 0.75, 2), (IDocumentValue) new DocumentDoubleValue(Variables.Variable(EnumVariable.D), vm.D), (IDocumentValue) new DocumentLaTeXparen((IDocumentValue) new DocumentLaTeXPlus((IDocumentValue) new DocumentConstantValue(Variables.Variable(EnumVariable.cFactor), 1.0, 0), (IDocumentValue) new DocumentLaTeXCot((IDocumentValue) new DocumentDoubleValue(Variables.Variable(EnumVariable.Alpha), vm.Alpha), 1))));
    }
  }

  public class Ec_9_2_2_6_EquationVariables : MaxShearStirrupsDistanceEquationVariables
  {
    public Ec_9_2_2_6_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(detailingRulesResultVM, documentSettings, variables)
    {
    }
  }

  public class Ec23_12_3_1_1_MaxShearSpacing_EquationVariables : MaxShearStirrupsDistanceEquationVariables
  {
    public Ec23_12_3_1_1_MaxShearSpacing_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(detailingRulesResultVM, documentSettings, variables)
    {
    }
  }

  /// <summary>
  /// Lists the spacing check inputs sw, D and Alpha as separate expressed values, always in that
  /// order, taken from the first matching result line; the two subclasses only select the type and
  /// add nothing of their own.
  /// </summary>
  public abstract class MaxShearStirrupsDistanceEquationVariables : HtmlEquation
  {
    protected MaxShearStirrupsDistanceEquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxShearStirrupsDistanceECVM)) is MaxShearStirrupsDistanceECVM shearStirrupsDistanceEcvm)
      {
        this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sw), shearStirrupsDistanceEcvm.Value), UnitSystem.METRIC));
        this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.D), shearStirrupsDistanceEcvm.D), UnitSystem.METRIC));
        this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Alpha), shearStirrupsDistanceEcvm.Alpha), UnitSystem.METRIC));
      }
    }

    /// <summary>
    /// Renders the value lines gathered by the constructor through the shared string builder
    /// helper.
    /// </summary>
    public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(this.equations);
  }
}
