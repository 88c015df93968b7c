using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class KrEquationEc : KrEquation
{
  public KrEquationEc(
    SecondOrderEffectResultVM secondOrderEffectResultVM,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    this.AddEquation(secondOrderEffectResultVM);
  }

  protected override void AddReference() => this.AddReference("1-1", "5.8.8.3 (3)");

  protected override EnumVariable GetKrVariable() => EnumVariable.EKr;
}
