/*
 * Builds the equation Kr = min((nu − n) / (nu − n_bal), 1) from the result's values and adds a
 * reference. Subclasses supply the Kr label and the reference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public abstract class KrEquation : HtmlEquation
{
  protected abstract void AddReference();

  protected abstract EnumVariable GetKrVariable();

  protected KrEquation(DocumentSettings documentSettings, Variables variables)
    : base(documentSettings, variables)
  {
  }

  /// <summary>
  /// Overloads the inherited AddEquation with a result argument. The Kr value shown comes from the
  /// result, not from the formula. For example, nu 1.5, n 0.6 and n_bal 0.4 give 0.9 / 1.1 ≈ 0.82.
  /// With n below n_bal and nu above both, the fraction exceeds 1 and the minimum is 1.
  /// </summary>
  protected void AddEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
  {
    DocumentLaTeXMinus nuMinusN = new DocumentLaTeXMinus((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Enu), secondOrderEffectResultVM.SecondOrder_nu), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.En), secondOrderEffectResultVM.SecondOrder_n));
    DocumentLaTeXMinus nuMinusNBal = new DocumentLaTeXMinus((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Enu), secondOrderEffectResultVM.SecondOrder_nu), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(EnumVariable.En_bal), secondOrderEffectResultVM.SecondOrder_n_bal));
    DocumentEquationInLine documentEquation = new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(this.GetKrVariable()), secondOrderEffectResultVM.Kr), (IDocumentValue) new DocumentLaTeXMin((IDocumentValue) new DocumentLaTeXfraction((IDocumentValue) nuMinusN, (IDocumentValue) nuMinusNBal), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 1.0, 1)), UnitSystem.NONE);
    this.AddEquation((DocumentEquation) documentEquation);
    this.AddReference();
  }
}
