/*
 * Builds the displayed equation for the factor A of one direction of a second-order result. The
 * full form is A = 1/(1 + 0.2·φef); the short form shows only the value of A and is used when φef
 * is zero and the subclass allows it. Subclasses choose the form through PresentEqNoCreepCoeff and
 * supply the reference through AddReference, and AddEquation calls both hooks. The numbers shown
 * come from the result's DirY or DirZ entry, and nothing here recomputes A.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public abstract class AEquation : HtmlEquation
    {
        protected abstract void AddReference();
        protected abstract bool PresentEqNoCreepCoeff();

        protected AEquation(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Reads DirY for direction Y and DirZ for any other direction, then picks the symbols for
        /// A and φef.
        /// </summary>
        protected void AddEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var directionVM = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultVM.DirY : secondOrderEffectResultVM.DirZ;

            bool calcInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            EnumVariable aEnum = EnumVariable.GammaCssA;
            EnumVariable fiefEnum = EnumVariable.CreepCoefficient;
            // In main-axis mode, Y maps to ResistantMomentA2 and GammaCreepCoeffYTwo, and Z maps
            // to the "1" variants. Otherwise Y keeps the default symbols and only Z switches to
            // its own.
            if (calcInMainAxis == true)
            {
                aEnum = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.ResistantMomentA2 : EnumVariable.ResistantMomentA1);
                fiefEnum = ((direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.GammaCreepCoeffYTwo : EnumVariable.GammaCreepCoeffYOne);
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                aEnum = EnumVariable.GammaCssAZ;
                fiefEnum = EnumVariable.GammaCreepCoeffZ;
            }

            // A tolerance of 1e-06 treats tiny creep coefficients as zero. The early return skips
            // the full formula, but AddEquationNoCreepCoeff adds the reference itself, so exactly
            // one reference follows the equation in either branch.
            if (Numeric.IsZero(directionVM.Fief, 1e-06) && PresentEqNoCreepCoeff() == true)
            {
                AddEquationNoCreepCoeff(directionVM.A, aEnum);
                return;
            }

            // Example: φef = 2.0 shows A = 1/(1 + 0.2·2.0) next to the stored A, which for
            // consistent data is 1/1.4 ≈ 0.714.
            var documentEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(aEnum), directionVM.A),
                new DocumentLaTeXDivide(
                    new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 1, 1),
                    new DocumentLaTeXparen(
                        new DocumentLaTeXPlus(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 1, 1),
                            new DocumentLaTeXTimes(
                                new DocumentConstantValue(Variables.Variable(EnumVariable.Number), 0.2, 1),
                                new DocumentDoubleValue(Variables.Variable(fiefEnum), directionVM.Fief)
                                )
                            )
                        )
                    ),
                UnitSystem.NONE);
            AddEquation(documentEquation);
            AddReference();
        }

        /// <summary>
        /// Short form that shows only the symbol and value of A, with no unit, followed by the
        /// subclass reference.
        /// </summary>
        private void AddEquationNoCreepCoeff(double aValue, EnumVariable aEnum)
        {
            var documentEquation = new DocumentExpressValue(
                new DocumentDoubleValue(Variables.Variable(aEnum), aValue),
                UnitSystem.NONE);
            AddEquation(documentEquation);
            AddReference();
        }
    }
}
