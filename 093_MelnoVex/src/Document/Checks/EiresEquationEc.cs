/*
 * Writes the Eires equation when constructed, taking thetaI from the result's Thetai and passing
 * "1-1" and "5.1 (7)" to AddReference.
 */
using MelnoVex.Document;
using MelnoVex.Document.Checks;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class EiresEquationEc : EiresEquation
{
  public EiresEquationEc(
    SecondOrderEffectResultECVM secondOrderEffectResultVM,
    DocumentSettings documentSettings,
    Variables variables)
    : base(documentSettings, variables)
  {
    this.CreateEquation(secondOrderEffectResultVM, secondOrderEffectResultVM.Thetai);
  }

  protected override void AddEiReference() => this.AddReference("1-1", "5.1 (7)");
}
