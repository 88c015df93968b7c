/*
 * Builds the document entries for the maximum torsion stirrup spacing check. The concrete equation
 * classes locate the relevant result line and call the base PresentEquation. That method writes
 * ratio = sw / min(code term, 0.75·D·(1 + cot α)) and then adds the clause reference. Each
 * subclass supplies the code term through GetCodeEquation and the clause through AddReference: the
 * EC variant uses sl/8, while the EC23 variant also bounds the term by CssWidth and CssHeight. The
 * variables classes list sw, sl, D and Alpha, and the EC23 one then appends bk and hk.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
  public class Ec_9_2_3_3_Equation : MaxTorsionSpacingEquation
  {
    public Ec_9_2_3_3_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // The type test matches MaxTorsionStirrupsDistanceECVM and any derived line such as
      // MaxTorsionStirrupsDistanceEC23VM, which the EC23 class casts to this type. Without a
      // match, nothing is added.
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxTorsionStirrupsDistanceECVM)) is MaxTorsionStirrupsDistanceECVM vm)
        this.PresentEquation(vm);
    }

    public Ec_9_2_3_3_Equation(MaxTorsionStirrupsDistanceECVM vm, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.PresentEquation(vm);
    }

    /// <summary>
    /// EC code term sl/8; for sl = 1600 it reads 1600/8 = 200.
    /// </summary>
    protected override IDocumentValue GetCodeEquation(MaxTorsionStirrupsDistanceECVM vm) => (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sl), vm.U), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 8.0, 0));

    protected override void AddReference() => this.AddReference("1-1", "9.2.3 (3)");
  }

  public class Ec23_12_3_1_1_MaxTorsionSpacing_Equation : MaxTorsionSpacingEquation
  {
    public Ec23_12_3_1_1_MaxTorsionSpacing_Equation(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // Searches only for the EC23 line type, so a plain EC line is ignored here and this instance
      // stays empty.
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxTorsionStirrupsDistanceEC23VM)) is MaxTorsionStirrupsDistanceEC23VM vm)
        this.PresentEquation((MaxTorsionStirrupsDistanceECVM) vm);
    }

    /// <summary>
    /// With the EC23 type the term is min(sl/8, bk, hk); any other line falls back to sl/8 alone.
    /// For example, sl = 1600, CssWidth = 250 and CssHeight = 400 give min(200, 250, 400) = 200,
    /// while CssWidth = 150 would make the width govern at 150.
    /// </summary>
    protected override IDocumentValue GetCodeEquation(MaxTorsionStirrupsDistanceECVM vm)
    {
      if (!(vm is MaxTorsionStirrupsDistanceEC23VM distanceEc23Vm))
        return (IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sl), vm.U), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 8.0, 0));
      return (IDocumentValue) new DocumentLaTeXMin((IDocumentValue) new DocumentLaTeXDivide((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sl), vm.U), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 8.0, 0)), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.bk), distanceEc23Vm.CssWidth), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.hk), distanceEc23Vm.CssHeight));
    }

    protected override void AddReference() => this.AddReference("", "12.3.1 (1)");
  }

  public abstract class MaxTorsionSpacingEquation : HtmlEquation
  {
    protected abstract IDocumentValue GetCodeEquation(MaxTorsionStirrupsDistanceECVM vm);

    protected abstract void AddReference();

    protected MaxTorsionSpacingEquation(DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
    }

    /// <summary>
    /// The outer min compares the subclass code term with 0.75·D·(1 + cot α). For example, a code
    /// term of 200 with D = 300 and cot α = 0 gives min(200, 225) = 200, so sw = 180 appears as
    /// 180/200 beside the stored CheckValue.
    /// </summary>
    protected void PresentEquation(MaxTorsionStirrupsDistanceECVM vm)
    {
      DocumentEquationInLine equation = new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.ratio), vm.CheckValue), HtmlEquation.AppendPercentageFactor(this.Variables, (IDocumentValue) new DocumentLaTeXfraction((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sw), vm.Value), (IDocumentValue) new DocumentLaTeXMin(this.GetCodeEquation(vm), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 0.75, 2), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.D), vm.D), (IDocumentValue) new DocumentLaTeXparen((IDocumentValue) new DocumentLaTeXPlus((IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.cFactor), 1.0, 0), (IDocumentValue) new DocumentLaTeXCot((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Alpha), vm.Alpha), 1))))))), UnitSystem.METRIC);
      this.AddEquation((DocumentEquation) equation);
      // The reference is added only when PresentEquation is reached, and always after the
      // equation.
      this.AddReference();
    }
  }

  public class Ec_9_2_3_3_EquationVariables : MaxTorsionSpacing_EquationVariables
  {
    public Ec_9_2_3_3_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.CreateEquation(detailingRulesResultVM);
    }

    /// <summary>
    /// Renders the collected values through the shared string builder helper, as the base also
    /// does.
    /// </summary>
    public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(this.equations);
  }

  public class Ec23_12_3_1_1_MaxTorsionSpacing_EquationVariables : MaxTorsionSpacing_EquationVariables
  {
    public Ec23_12_3_1_1_MaxTorsionSpacing_EquationVariables(DetailingRulesResultVM detailingRulesResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      this.CreateEquation(detailingRulesResultVM);
      // CreateEquation has already added sw, sl, D and Alpha. The bk and hk bounds follow only for
      // an EC23 line; otherwise the constructor returns early with just the four shared values.
      if (!(detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxTorsionStirrupsDistanceEC23VM)) is MaxTorsionStirrupsDistanceEC23VM distanceEc23Vm))
        return;
      // The widths are listed in the order width then height, matching their order in the EC23 min
      // term.
      DocumentExpressValue documentExpressValue1 = new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.bk), (double) distanceEc23Vm.CssWidth), UnitSystem.METRIC);
      this.AddEquation((DocumentEquation) documentExpressValue1);
      DocumentExpressValue documentExpressValue2 = new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.hk), (double) distanceEc23Vm.CssHeight), UnitSystem.METRIC);
      this.AddEquation((DocumentEquation) documentExpressValue2);
    }
  }

  public abstract class MaxTorsionSpacing_EquationVariables : HtmlEquation
  {
    protected MaxTorsionSpacing_EquationVariables(DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
    }

    /// <summary>
    /// Writes sw, sl, D and Alpha, in that order, from the first MaxTorsionStirrupsDistanceECVM
    /// line; a derived EC23 line also matches. When no such line exists, nothing is written.
    /// </summary>
    protected void CreateEquation(DetailingRulesResultVM detailingRulesResultVM)
    {
      if (detailingRulesResultVM.Results.Find((System.Predicate<OneDetailingRulesLineVM>) (c => c is MaxTorsionStirrupsDistanceECVM)) is MaxTorsionStirrupsDistanceECVM distanceEcvm)
      {
        DocumentExpressValue documentExpressValue1 = new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sw), distanceEcvm.Value), UnitSystem.METRIC);
        this.AddEquation((DocumentEquation) documentExpressValue1);
        DocumentExpressValue documentExpressValue2 = new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.sl), distanceEcvm.U), UnitSystem.METRIC);
        this.AddEquation((DocumentEquation) documentExpressValue2);
        DocumentExpressValue documentExpressValue3 = new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.D), distanceEcvm.D), UnitSystem.METRIC);
        this.AddEquation((DocumentEquation) documentExpressValue3);
        DocumentExpressValue documentExpressValue4 = new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Alpha), distanceEcvm.Alpha), UnitSystem.METRIC);
        this.AddEquation((DocumentEquation) documentExpressValue4);
      }
    }

    public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(this.equations);
  }
}
