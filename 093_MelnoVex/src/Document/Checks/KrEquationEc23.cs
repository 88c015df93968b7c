/*
 * Writes the Kr equation when constructed, using the EKrEc23 label and passing an empty first
 * argument with "O.7.3 (3)" to the two-argument AddReference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class KrEquationEc23 : KrEquation
{
  public KrEquationEc23(
    SecondOrderEffectResultVM secondOrderEffectResultVM,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    this.AddEquation(secondOrderEffectResultVM);
  }

  protected override void AddReference() => this.AddReference("", "O.7.3 (3)");

  protected override EnumVariable GetKrVariable() => EnumVariable.EKrEc23;
}
