/*
 * Lists the L0 values of the Y and Z directions as plain values, or lists nothing in the main-axis
 * case. Subclasses add their own values around this call.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class ImperfectionsVariablesEquation : HtmlEquation
{
  /// <summary>
  /// Set by AddEquations and kept for subclasses; it stays false until AddEquations runs.
  /// </summary>
  protected bool calculationInMainAxis;

  public ImperfectionsVariablesEquation(DocumentSettings documentSettings, Variables variables)
    : base(documentSettings, variables)
  {
  }

  protected virtual void AddEquations(SecondOrderEffectResultVM secondOrderEffectResultVM)
  {
    this.calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
    if (this.calculationInMainAxis)
      return;
    this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EL0H), secondOrderEffectResultVM.DirY.L0), UnitSystem.NONE));
    this.AddEquation((DocumentEquation) new DocumentExpressValue((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.EL0Z), secondOrderEffectResultVM.DirZ.L0), UnitSystem.NONE));
  }

  /// <summary>
  /// Renders the equations collected so far with the string builder helper.
  /// </summary>
  public override string GetStringEquation() => this.GetStringEquationUsingStringBuilder(this.equations);
}
