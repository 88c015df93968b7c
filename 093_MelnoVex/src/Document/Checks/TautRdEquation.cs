/*
 * Shows the torsional resistance TautRd as the minimum of the stirrup, longitudinal and crushing
 * limits read from the torsion result, referenced to 8.3.4 (1).
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
  public class TautRdEquation : HtmlEquation
  {
    public TautRdEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // Each operand and the left side come straight from the result. For example, TautRdsw 3.2,
      // TautRdsl 2.5 and TautRdmax 4.0 display next to a TautRd meant to be 2.5.
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRd), torsionResultVM.TautRd),
        new DocumentLaTeXMin(
          new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdsw), torsionResultVM.TautRdsw),
          new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdsl), torsionResultVM.TautRdsl),
          new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdmax), torsionResultVM.TautRdmax)));
      AddEquation(deq);
      AddReference("", "8.3.4 (1)");
    }
  }
}
