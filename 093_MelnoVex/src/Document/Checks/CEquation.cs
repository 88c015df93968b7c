/*
 * Base for the display of c = 1.7 − rm for one direction of a second-order result, with c and rm
 * read from DirY or DirZ. Subclasses call AddEquation from their constructors and supply the
 * reference through AddReference, which runs after the equation is added.
 */
using IxveTix;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class CEquation : HtmlEquation
    {
        protected abstract void AddReference();
        protected CEquation(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Main-axis mode picks per-axis symbols for both c and rm. Otherwise Y keeps CNea and
        /// CreepMomentCoeff, and Z switches to CZNea and CreepMomentCoeffCZRe.
        /// </summary>
        protected void AddEquation(SecondOrderEffectResultVM secondOrderEffectResultVM, SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {

            var directionVM = (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;
            bool calcInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            EnumVariable cEnum = EnumVariable.CNea;
            EnumVariable rEnum = EnumVariable.CreepMomentCoeff;
            if (calcInMainAxis == true)
            {
                cEnum = (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.CNeaAxisY : EnumVariable.CNeaAxisZ);
                rEnum = (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y ? EnumVariable.CreepMomentCoeffAxisY : EnumVariable.CreepMomentCoeffAxisZ);
            }
            else if (direction == SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                cEnum = EnumVariable.CZNea;
                rEnum = EnumVariable.CreepMomentCoeffCZRe;
            }

            // Example: rm = 0.5 shows c = 1.7 − 0.5, which for consistent data gives 1.2; the left
            // side is the stored C.
            var documentEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(cEnum), directionVM.C),
                new DocumentLaTeXMinus(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 1.7, 1),
                    new DocumentDoubleValue(Variables.Variable(rEnum), directionVM.Rm)
                    ),
                UnitSystem.NONE);
            AddEquation(documentEquation);
            AddReference();
        }
    }
}
