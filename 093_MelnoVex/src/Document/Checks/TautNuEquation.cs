/*
 * Shows the reduction factor nu as min(1 / (1 + 110·(EpsX·0.001 + (EpsX·0.001 + 0.001)·cot²θ)),
 * 1), referenced to G.3 (6). The left side is the result's Nu. The tree only displays the formula
 * and does not compute it. EpsX appears twice, and each time it is multiplied by the text constant
 * "0.001".
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
  public class TautNuEquation : HtmlEquation
  {
    public TautNuEquation(TorsionResultEC23VM torsionResultVM, DocumentSettings documentSettings, Variables variables)
      : base(documentSettings, variables)
    {
      // As an example of the displayed formula, take EpsX 1 and cot θ 1. Then EpsX·0.001 = 0.001,
      // and (0.001 + 0.001)·1 = 0.002. Their sum is 0.003, and 110·0.003 = 0.33. This gives 1 /
      // 1.33 ≈ 0.752, which the min with 1 leaves unchanged.
      DocumentEquationInLine deq = new DocumentEquationInLine(
        new DocumentDoubleValue(Variables.Variable(EnumVariable.nu_06_2_06_2), torsionResultVM.Nu),
        new DocumentLaTeXMin(
          new DocumentLaTeXfraction(
            new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1.0, 0),
            new DocumentLaTeXPlus(
              new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1.0, 0),
              new DocumentLaTeXTimes(
                new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 110.0, 0),
                new DocumentLaTeXparen(
                  new DocumentLaTeXPlus(
                    new DocumentLaTeXTimes(
                      new DocumentDoubleValue(Variables.Variable(EnumVariable.EpsX), torsionResultVM.EpsX),
                      new DocumentKConstantValue(Variables.Variable(EnumVariable.constant), "0.001")),
                    new DocumentLaTeXTimes(
                      new DocumentLaTeXparen(
                        new DocumentLaTeXPlus(
                          new DocumentLaTeXTimes(
                            new DocumentDoubleValue(Variables.Variable(EnumVariable.EpsX), torsionResultVM.EpsX), 
                            new DocumentKConstantValue(Variables.Variable(EnumVariable.constant), "0.001")),
                          new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 0.001, 3))),
                      new DocumentLaTeXPowerDouble(
                        new DocumentLaTeXCot(
                          new DocumentDoubleValue(Variables.Variable(EnumVariable.Theta), torsionResultVM.Theta),
                          1),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 2.0, 0)))))))),
          new DocumentConstantValue(Variables.Variable(EnumVariable.constant), 1.0, 0)));
      AddEquation(deq);
      AddReference("", "G.3 (6)");
    }
  }
}
