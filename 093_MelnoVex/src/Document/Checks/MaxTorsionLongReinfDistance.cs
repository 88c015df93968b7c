/*
 * Builds the document entries for the longitudinal torsion reinforcement spacing check. Both
 * concrete equation classes find the first MaxTorsionLongReinfDistanceECVM in the detailing
 * results and pass it to the base PresentEquation. That method adds one equation and then calls
 * the abstract AddReference, so each subclass attaches its own clause. The variables classes pass
 * the whole result set to an inherited PresentEquation overload and add nothing themselves.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
  public class Ec_9_2_3_4_Equation : MaxTorsionLongReinfDistanceEquation
  {
    public Ec_9_2_3_4_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // If no line of this type exists, PresentEquation is skipped, so this instance carries
      // neither an equation nor a reference.
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxTorsionLongReinfDistanceECVM)) is MaxTorsionLongReinfDistanceECVM vm)
        this.PresentEquation(vm);
    }

    /// <summary>
    /// Overload taking the line directly; it skips the search, so vm must not be null.
    /// </summary>
    public Ec_9_2_3_4_Equation(MaxTorsionLongReinfDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.PresentEquation(vm);
    }

    protected override void AddReference() => this.AddReference("1-1", "9.2.3 (4)");
  }

  public class Ec23_12_3_3_9_Equation : MaxTorsionLongReinfDistanceEquation
  {
    public Ec23_12_3_3_9_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // Unlike the EC class, this variant has no overload that accepts the result line directly.
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxTorsionLongReinfDistanceECVM)) is MaxTorsionLongReinfDistanceECVM vm)
        this.PresentEquation(vm);
    }

    protected override void AddReference() => this.AddReference("", "12.3.3 (9)");
  }

  public abstract class MaxTorsionLongReinfDistanceEquation : HtmlEquation
  {
    protected abstract void AddReference();

    protected MaxTorsionLongReinfDistanceEquation(DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
    }

    /// <summary>
    /// The form depends on LimitPoints. When it is null, only the bare value ratio = CheckValue is
    /// expressed. Otherwise the ratio is written as sw over LimitValue with the percentage factor
    /// appended; for example, sw = 250 and LimitValue = 350 are shown as 250/350.
    /// </summary>
    protected void PresentEquation(MaxTorsionLongReinfDistanceECVM vm)
    {
      DocumentEquation equation;
      if (vm.LimitPoints == null)
        equation = (DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ratio), vm.CheckValue), UnitSystem.METRIC);
      else
        equation = (DocumentEquation) new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ratio), vm.CheckValue), HtmlEquation.AppendPercentageFactor(this.Variables, (IDocumentValue) new DocumentLaTeXfraction((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sw), vm.Value), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.LimitValueLongSpacing), vm.LimitValue))), UnitSystem.METRIC);
      this.AddEquation(equation);
      // The subclass hook runs only after an equation has been added, so a missing result line
      // never leaves a reference without its equation.
      this.AddReference();
    }
  }

  public class Ec_9_2_3_4_EquationVariables : MaxTorsionLongReinfDistanceEquationVariables
  {
    public Ec_9_2_3_4_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.PresentEquation(detailingRulesResultVM);
    }
  }

  public class Ec23_12_3_3_9_EquationVariables : MaxTorsionLongReinfDistanceEquationVariables
  {
    public Ec23_12_3_3_9_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.PresentEquation(detailingRulesResultVM);
    }
  }
}
