/*
 * Renders the torsion resistance from shear reinforcement as two successive lines built from one
 * TorsionResultVM. The first line multiplies Constanta2·Ak, Asw·fywd and cot(theta) side by side
 * with an extra 0.1 factor. The second nests cot(theta) inside the Asw·fywd product. Both show the
 * same TRdsw on the left.
 */
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class TRdswEquation : HtmlEquation
    {
        /// <summary>
        /// Every displayed number is read from the view model's properties. Constanta2 is printed
        /// as a constant node, not with a variable symbol. Both lines read the same properties, so
        /// their operands always match.
        /// </summary>
        public TRdswEquation(TorsionResultVM torsionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // The first line carries a displayed 0.1 factor and is built with UnitSystem.METRIC, so
            // the factor appears in the shown product; the second line omits it.
            var documentEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tr_sw_EC), torsionResultVM.TRdsw),
                                            new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), torsionResultVM.Constanta2),
                                                                 new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak_EC),
                                                                                                   torsionResultVM.Ak)),
                                             new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.A_sw_EC),
                                                                                                        torsionResultVM.Asw),
                                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.f_ywd_EC),
                                                                                                      torsionResultVM.Fywd)),
                                                new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.theta_ch_EC),
                                                                                         torsionResultVM.Theta),
                                                                 1),
                                                new DocumentKConstantValue(Variables.Variable(EnumVariable.constant), "0.1", true)), UnitSystem.METRIC);

            // The line with the 0.1 factor is added first, so it precedes the other line in the
            // equation list.
            AddEquation(documentEquationInLine);
            // Unlike the first line, cot(theta) is nested inside the Asw times fywd product here,
            // and the line uses UnitSystem.METRIC with no 0.1 factor.
            var documentEquationWOUnits = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Tr_sw_EC), torsionResultVM.TRdsw),
                                                                 new DocumentLaTeXTimes(new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.constant), torsionResultVM.Constanta2),
                                                                                  new DocumentDoubleValue(Variables.Variable(EnumVariable.Ak_EC),
                                                                                                    torsionResultVM.Ak)),
                                                             new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.A_sw_EC),
                                                                                                        torsionResultVM.Asw),
                                                                new DocumentDoubleValue(Variables.Variable(EnumVariable.f_ywd_EC),
                                                                                                      torsionResultVM.Fywd),
                                                    new DocumentLaTeXCot(new DocumentDoubleValue(Variables.Variable(EnumVariable.theta_ch_EC),
                                                                                                         torsionResultVM.Theta), 1))),
                                                                 UnitSystem.METRIC);

            // This second line is added after the first and repeats the same operands.
            AddEquation(documentEquationWOUnits);
        }
    }
}
