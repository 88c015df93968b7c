/*
 * Shows the torsional shear stress TautEd as TEd divided by 2·Ak·teff, with each operand read from
 * the torsion result and referenced to clause 8.3.2 (2). The value on the left is the result's
 * TautEd and is not evaluated from the fraction.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
  public class TautEdEquation : HtmlEquation
  {
    public TautEdEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // The same fraction instance is used by both equations below.
      var fraction = new DocumentLaTeXfraction(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd), torsionResultVM.TEd),
        new DocumentLaTeXTimes(
          new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2.0, 0),
          new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak), torsionResultVM.Ak),
          new DocumentDoubleValue(Variables.Variable(EnumVariable.teff), torsionResultVM.Teff)
      ));
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TautEd), torsionResultVM.TautEd),
        fraction,
        UnitSystem.NONE);
      AddEquation(deq);

      // This second equation has the same left side and the same fraction as the first one, so the
      // block holds two identical lines.
      var textEquation = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TautEd), torsionResultVM.TautEd),
        fraction,
        UnitSystem.NONE);
      AddEquation(textEquation);
      AddReference("", "8.3.2 (2)");
    }
  }
}
