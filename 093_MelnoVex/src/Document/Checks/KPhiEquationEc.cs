/*
 * Writes the kfi equation for one direction when constructed. It chooses the beta label from the
 * main-axis flag and the direction, and supplies its own kfi labels and reference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class KPhiEquationEc : KPhiEquation
{
  public KPhiEquationEc(
    SecondOrderEffectResultECVM secondOrderEffectResultVM,
    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    // EbetaY applies to Y outside the main-axis case. The main-axis case uses EbetaIY for Y and
    // EbetaIZ for Z, and Z otherwise uses EbetaZ.
    EnumVariable betaEnum = EnumVariable.EbetaY;
    if (secondOrderEffectResultVM.CalculationInMainAxis)
      betaEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.EbetaIY : EnumVariable.EbetaIZ;
    else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
      betaEnum = EnumVariable.EbetaZ;
    this.CreateEquation((SecondOrderEffectResultVM) secondOrderEffectResultVM, direction, betaEnum);
  }

  protected override void AddReference() => this.AddReference("1-1", "5.8.8.3 (4)");

  protected override EnumVariable GetKfiyVariable() => EnumVariable.EKfiY;

  protected override EnumVariable GetKfizVariable() => EnumVariable.EKfiZ;

  protected override EnumVariable GetKfi1Variable() => EnumVariable.EKfiI1;

  protected override EnumVariable GetKfi2Variable() => EnumVariable.EKfiI2;
}
