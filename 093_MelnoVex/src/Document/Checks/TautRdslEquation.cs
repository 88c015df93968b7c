/*
 * Shows the longitudinal reinforcement limit TautRdsl as Asl·fyd divided by teff·uk·cot θ. Two
 * lines are built, referenced to 8.3.4 (2).
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
  public class TautRdslEquation : HtmlEquation
  {
    public TautRdslEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // One fraction object serves both equations. Its value is displayed from the torsion result
      // and not computed here.
      var fraction = new DocumentLaTeXfraction(
            new DocumentLaTeXTimes(
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Asl), torsionResultVM.Asl),
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Fyd), torsionResultVM.Fyd)),
            new DocumentLaTeXTimes(
              new DocumentDoubleValue(Variables.Variable(EnumVariable.teff), torsionResultVM.Teff),
              new DocumentDoubleValue(Variables.Variable(EnumVariable.Uk), torsionResultVM.Uk),
              new DocumentLaTeXCot(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),
                1)));
      // The first line multiplies the fraction by the text constant "100". For example, a fraction
      // of 0.5 displays as 0.5·100 = 50.
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdsl), torsionResultVM.TautRdsl),
        new DocumentLaTeXTimes(
          fraction,
          new DocumentKConstantValue(Variables.Variable(EnumVariable.constant),"100")),
        UnitSystem.NONE);
      AddEquation(deq);

      // The second line shows the same left side equal to the bare fraction, without the factor of
      // 100.
      var textEquation = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.TautRdsl), torsionResultVM.TautRdsl),
        fraction,
        UnitSystem.NONE);
      AddEquation(textEquation);
      AddReference("", "8.3.4 (2)");
    }
  }
}
