/*
 * Shows the crushing limit TautRdmax as nu·fcd divided by cot θ + tan θ, referenced to 8.3.4 (3).
 * All operands and the left side are read from the torsion result.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
  public class TautRdmaxEquation : HtmlEquation
  {
    public TautRdmaxEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // As a worked case, nu 0.6 and fcd 20 give a numerator of 12. With cot θ = tan θ = 1 the
      // denominator is 2, so the displayed formula gives 6.
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdmax), torsionResultVM.TautRdmax),
        new DocumentLaTeXfraction(
          new DocumentLaTeXTimes(
            new DocumentDoubleValue(Variables.Variable(EnumVariable.nu_06_2_06_2), torsionResultVM.Nu),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), torsionResultVM.Fcd)),
          new DocumentLaTeXPlus(
            new DocumentLaTeXCot(
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),
              1),
            new DocumentLaTeXTan(
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta), 
              1))));
      AddEquation(deq);
      AddReference("", "8.3.4 (3)");
    }
  }
}
