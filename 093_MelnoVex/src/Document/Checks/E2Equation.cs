/*
 * Base for equations showing the second-order eccentricity e2 as the bracketed product of
 * curvature 1/r and L0² divided by a factor c. Derived classes call CreateEquation from their
 * constructor with the c value and its symbol. CreateEquation builds the shared formula through
 * GetE2Equation, picks the e2 symbol through GetE2Enum, adds a metric and an imperial version,
 * then calls the derived reference hook. GetE2Enum can also be used alone by derived output that
 * needs only the e2 symbol.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public abstract class E2Equation : HtmlEquation
    {
        protected E2Equation(DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
        }

        protected abstract void AddReference();

        protected virtual void CreateEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            double factorC,
            EnumVariable varFactorC)
        {
            // Any direction other than Y reads the Z result.
            var dirVm = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? secondOrderEffectResultVM.DirY
                : secondOrderEffectResultVM.DirZ;

            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            var e2Formula = GetE2Equation(secondOrderEffectResultVM, direction, factorC, varFactorC);

            var varE2 = GetE2Enum(calculationInMainAxis, direction);

            // The metric version multiplies the bracket by 1000; the imperial version shows it
            // unscaled. Both display the stored E2Calc, which is read from the result rather than
            // computed from the formula. Example: 1/r = 0.01, L0 = 5 and c = 10 give 0.025, shown
            // as 25 in metric.
            var equE2Metric = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(varE2), dirVm.E2Calc),
                new DocumentLaTeXTimes(e2Formula,
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.Thousand), "1000", true)),
                UnitSystem.METRIC);

            AddEquation(equE2Metric);

            var equE2Imperial = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(varE2), dirVm.E2Calc),
                e2Formula,
                UnitSystem.IMPERIAL);

            AddEquation(equE2Imperial);

            AddReference();
        }

        protected IDocumentValue GetE2Equation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            double factorC,
            EnumVariable varFactorC)
        {
            var dirVm = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? secondOrderEffectResultVM.DirY
                : secondOrderEffectResultVM.DirZ;

            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            var varOneR = EnumVariable.SecondOrderCurvature;
            var varL0 = EnumVariable.EffectiveLength;
            // Symbol choice follows one rule here and in GetE2Enum. Main-axis calculation selects
            // the main-axis symbols for each direction; otherwise Y keeps the plain symbols and Z
            // uses the Z-suffixed ones.
            if (calculationInMainAxis)
            {
                varOneR = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? EnumVariable.SecondOrderCurvatureMainAxisY
                    : EnumVariable.SecondOrderCurvatureMainAxisZ;
                varL0 = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? EnumVariable.EffectiveLengthMainAxisY
                    : EnumVariable.EffectiveLengthMainAxisZ;
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                varOneR = EnumVariable.SecondOrderCurvatureZ;
                varL0 = EnumVariable.EffectiveLengthZ;
            }

            IDocumentValue lengthValue = new DocumentDoubleValue(Variables.Variable(varL0), dirVm.L0);
            // The exponent 2 is a displayed constant so that L0 appears squared. The factor c is
            // printed with zero decimals.
            var exponent = new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), 2.0);

            return new DocumentLaTeXbrack(
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(varOneR), dirVm.One_r),
                    new DocumentLaTeXDivide(
                        new DocumentLaTeXPower(lengthValue, exponent),
                        new DocumentDoubleValue(Variables.Variable(varFactorC), factorC, 0))));
        }

        /// <summary>
        /// Returns only the e2 symbol; callers pass the main-axis flag separately from the result
        /// object.
        /// </summary>
        protected EnumVariable GetE2Enum(bool calculationInMainAxis,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var varE2 = EnumVariable.E2;
            if (calculationInMainAxis)
            {
                varE2 = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? EnumVariable.E2MainAxisY
                    : EnumVariable.E2MainAxisZ;
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                varE2 = EnumVariable.E2z;
            }

            return varE2;
        }
    }
}
