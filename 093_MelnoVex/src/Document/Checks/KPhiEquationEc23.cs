/*
 * Writes the kfi equation for one direction when constructed, like KPhiEquationEc, but with its
 * own kfi labels, beta labels and reference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class KPhiEquationEc23 : KPhiEquation
{
  public KPhiEquationEc23(
    SecondOrderEffectResultEC23VM secondOrderEffectResultVM,
    SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    // EbetaIyAndZ applies to Y outside the main-axis case. Main-axis Y and Z use EbetaIYEc23 and
    // EbetaIZEc23, and Z otherwise uses EbetaIzAndY.
    EnumVariable betaEnum = EnumVariable.EbetaIyAndZ;
    if (secondOrderEffectResultVM.CalculationInMainAxis)
      betaEnum = direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.EbetaIYEc23 : EnumVariable.EbetaIZEc23;
    else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
      betaEnum = EnumVariable.EbetaIzAndY;
    this.CreateEquation((SecondOrderEffectResultVM) secondOrderEffectResultVM, direction, betaEnum);
  }

  /// <summary>
  /// Overrides the parameterless hook by calling the two-argument AddReference with an empty first
  /// argument and "O.7.3 (4)".
  /// </summary>
  protected override void AddReference() => this.AddReference("", "O.7.3 (4)");

  protected override EnumVariable GetKfiyVariable() => EnumVariable.EkfiYEc23;

  protected override EnumVariable GetKfizVariable() => EnumVariable.EkfiZEc23;

  protected override EnumVariable GetKfi1Variable() => EnumVariable.EkfiI1Ec23;

  protected override EnumVariable GetKfi2Variable() => EnumVariable.EkfiI2Ec23;
}
