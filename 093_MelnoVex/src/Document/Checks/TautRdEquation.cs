using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
  /// <summary>
  /// The torsional resistance is the smallest of the stirrup, longitudinal and crushing limits.
  /// </summary>
  public class TautRdEquation : HtmlEquation
  {
    public TautRdEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // Only the three component values are printed; the minimum itself comes from TautRd as
      // computed upstream.
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.tautRd), torsionResultVM.TautRd),
        new DocumentLaTeXMin(
          new DocumentDoubleValue(Variables.Variable(EnumVariable.tautrdsw), torsionResultVM.TautRdsw),
          new DocumentDoubleValue(Variables.Variable(EnumVariable.tautrdsl), torsionResultVM.TautRdsl),
          new DocumentDoubleValue(Variables.Variable(EnumVariable.tautRdmax), torsionResultVM.TautRdmax)));
      AddEquation(deq);
      AddReference("", "8.3.4 (1)");
    }
  }
}
