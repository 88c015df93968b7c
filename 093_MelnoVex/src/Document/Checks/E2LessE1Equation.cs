/*
 * Base for the check that e2 is below a tenth of the first-order eccentricity e1, where e1 = |e0|
 * + ei. Derived classes call CreateEquation from their constructor and supply only the reference
 * through the abstract hook. The symbols for e2, e0 and ei follow the main-axis flag and direction
 * in the same way as in the other second-order equations.
 */
using IxveTix;

using System;

namespace MelnoVex.Document.Checks
{
    public abstract class E2LessE1Equation : HtmlEquation
    {
        protected E2LessE1Equation(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        protected abstract void AddReference();

        protected void CreateEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            // Any direction other than Y reads the Z result.
            var dirVm = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? secondOrderEffectResultVM.DirY
                : secondOrderEffectResultVM.DirZ;

            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            var varE2 = EnumVariable.E2;
            var varE0 = EnumVariable.E0;
            var varEi = EnumVariable.Ei;
            if (calculationInMainAxis)
            {
                varE2 = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? EnumVariable.E2MainAxisY
                    : EnumVariable.E2MainAxisZ;
                varE0 = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? EnumVariable.E0MainAxisY
                    : EnumVariable.E0MainAxisZ;
                varEi = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? EnumVariable.EiMainAxisY
                    : EnumVariable.EiMainAxisZ;
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                varE2 = EnumVariable.E2z;
                varE0 = EnumVariable.E0z;
                varEi = EnumVariable.EiZ;
            }

            // The absolute value keeps a negative e0 from reducing e1. Example: e0 = −40 and ei =
            // 20 give e1 = 60, so the bound is 6 and the inequality reads e2 < 6.
            var e1 = Math.Abs(dirVm.E0) + dirVm.Ei;

            // The bound is computed here as 0.1 · e1 and printed next to its expansion. The e2
            // side is the stored E2Calc.
            var inequE2 = new DocumentInequationInLine(
                new DocumentDoubleValue(Variables.Variable(varE2), dirVm.E2Calc),
                new DocumentLaTeXLess(),
                new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(varE0), 0.1 * e1),
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 0.1, 1),
                        new DocumentLaTeXparen(
                            new DocumentLaTeXPlus(
                                new DocumentLaTeXAbs(new DocumentDoubleValue(Variables.Variable(varE0), dirVm.E0)),
                                new DocumentDoubleValue(Variables.Variable(varEi), dirVm.Ei))))));

            AddEquation(inequE2);

            AddReference();
        }
    }
}
