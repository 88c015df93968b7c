using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class UtEquation : HtmlEquation
    {
        public UtEquation(TorsionResultVM torsionResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // Taking the absolute value keeps a negative design torque from printing as a negative
            // utilisation. For example, TEd −30 over 60 shows as 0.5.
            var absTEd = new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(EnumVariable.TEd),
                                                                  torsionResultVM.TEd));
            // Combined shear and torsion divides by TRd. Otherwise the concrete-only TRdc is used,
            // so the denominator follows IsNecessaryShearAndTorsion.
            var denom = torsionResultVM.IsNecessaryShearAndTorsion ? new DocumentDoubleValue(Variables.Variable(EnumVariable.TRd), torsionResultVM.TRd)
                                          : new DocumentDoubleValue(Variables.Variable(EnumVariable.TRdc), torsionResultVM.TRdc);
            // The fraction passes through AppendPercentageFactor before it becomes the right side.
            // The left side is the view model's U.
            var documentEquationInLine = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.utorsion),
                                                                                        torsionResultVM.U),
                                                                    AppendPercentageFactor(variables, new DocumentLaTeXfraction(absTEd, denom)), UnitSystem.NONE);
            AddEquation(documentEquationInLine);
        }
    }
}
