/*
 * Builds the kfi equation for one direction as max(1 + beta × fief, 1). Subclasses supply the kfi
 * labels, the beta label and the reference. CreateEquation picks the direction result and the
 * labels, writes one line, then calls AddReference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public abstract class KPhiEquation : HtmlEquation
{
  protected abstract void AddReference();

  protected abstract EnumVariable GetKfiyVariable();

  protected abstract EnumVariable GetKfizVariable();

  protected abstract EnumVariable GetKfi1Variable();

  protected abstract EnumVariable GetKfi2Variable();

  protected KPhiEquation(DocumentSettings documentSettings, Variables variables)
    : base(documentSettings, variables)
  {
  }

  protected void CreateEquation(
    SecondOrderEffectResultVM secondOrderEffectResultVM,
    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
    EnumVariable betaEnum)
  {
    SecondOrderEffectResultDirectionVM directionResultVM = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
    bool calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;
    EnumVariable kfiEnum = this.GetKfiyVariable();
    // These defaults apply to Y outside the main-axis case. In the main-axis case, Y takes Kfi2
    // with EBetaYOrZIandHiZero2 and Z takes Kfi1 with EBetaYOrZandHiZero1, so the axis numbers
    // swap against the direction.
    EnumVariable fiefEnum = EnumVariable.EBetaYOrZIandHiZero;
    if (calculationInMainAxis)
    {
      kfiEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? this.GetKfi2Variable() : this.GetKfi1Variable();
      fiefEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.EBetaYOrZIandHiZero2 : EnumVariable.EBetaYOrZandHiZero1;
    }
    else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
    {
      kfiEnum = this.GetKfizVariable();
      fiefEnum = EnumVariable.EBetaYOrZandHiZero;
    }
    // Kfi, Beta and Fief all come from the direction result; this line only displays them. For
    // example, beta 0.35 and fief 2.0 give 1 + 0.7 = 1.7, while a negative product leaves 1.
    DocumentEquationInLine documentEquation = new DocumentEquationInLine((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(kfiEnum), directionResultVM.Kfi), (IDocumentValue) new DocumentLaTeXMax((IDocumentValue) new DocumentLaTeXPlus((IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 1.0, 1), (IDocumentValue) new DocumentLaTeXTimes((IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(betaEnum), directionResultVM.Beta), (IDocumentValue) new DocumentDoubleValue(this.Variables.Variable(fiefEnum), directionResultVM.Fief))), (IDocumentValue) new DocumentConstantValue(this.Variables.Variable(EnumVariable.EunitNumberField), 1.0, 1)), UnitSystem.NONE);
    this.AddEquation((DocumentEquation) documentEquation);
    this.AddReference();
  }
}
