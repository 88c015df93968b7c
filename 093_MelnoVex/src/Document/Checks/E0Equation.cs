/*
 * Base for equations that display the first-order eccentricity e0 as |M/N|, scaled by 1000 in the
 * metric unit system. The constructor runs the whole build. It asks two virtual hooks for the e0
 * value and symbol and for the moment, axial force and their symbols, then builds the |M/N| term
 * and lets the derived class wrap it through GetFormula. Finally it adds the equation and the
 * derived class's reference. Derived classes supply the final formula shape and the reference, and
 * may override which values and symbols are used.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public abstract class E0Equation : HtmlEquation
    {
        protected E0Equation(
            Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables)
            : base(documentSettings, variables) => AddEquationE0(secondOrderEffectResultVM, direction);

        protected abstract void AddE0Reference();

        protected abstract IDocumentValue GetFormula(IDocumentValue forceEccFormula,
            Results.SecondOrderEffectResultDirectionVM directionVM);

        private void AddEquationE0(
            Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            EnumVariable e0Enum = EnumVariable.E0;
            var e0Value = 0.0;
            GetE0Data(secondOrderEffectResultVM, direction, ref e0Value, ref e0Enum);
            EnumVariable mEnum = EnumVariable.M;
            EnumVariable nEnum = EnumVariable.N;
            var mValue = 0.0;
            var nValue = 0.0;
            GetForcesData(secondOrderEffectResultVM, direction, ref mValue, ref nValue, ref mEnum, ref nEnum);

            // dirVm is handed to GetFormula so a derived class can add direction-specific terms
            // around the force eccentricity.
            var dirVm = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? secondOrderEffectResultVM.DirY
                : secondOrderEffectResultVM.DirZ;

            IDocumentValue formula;
            // Metric output appends a constant factor of 1000 to the ratio; imperial shows the
            // bare ratio. Example: M = 50 and N = 1000 give 0.05, shown as 0.05 × 1000 = 50 in
            // metric.
            if (_equationUnitSystem == UnitSystem.METRIC)
            {
                formula = new DocumentLaTeXTimes(
                    new DocumentLaTeXAbs(new DocumentLaTeXDivide(
                        new DocumentDoubleValue(Variables.Variable(mEnum), mValue),
                        new DocumentDoubleValue(Variables.Variable(nEnum), nValue))),
                    new DocumentKConstantValue(Variables.Variable(EnumVariable.Thousand), "1000", true));
            }
            else
            {
                formula = new DocumentLaTeXAbs(new DocumentLaTeXDivide(
                    new DocumentDoubleValue(Variables.Variable(mEnum), mValue),
                    new DocumentDoubleValue(Variables.Variable(nEnum), nValue)));
            }

            IDocumentValue equFormula = GetFormula(formula, dirVm);

            // The formula contains an absolute value, so a negative stored e0 is matched by a
            // leading factor of −1. For example, e0 = −50 is displayed as −1 × |M/N| × 1000.
            DocumentEquation equationE0 = (Numeric.IsLess(e0Value, 0.0))
                ? new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(e0Enum), e0Value),
                    new DocumentLaTeXTimes(new DocumentConstantValue(Variables.Variable(EnumVariable.Thousand), -1), equFormula))
                : new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(e0Enum), e0Value), equFormula);

            AddEquation(equationE0);
            AddE0Reference();
        }

        protected virtual void GetE0Data(Results.SecondOrderEffectResultVM secondOrderEffectResultVM, Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            ref double e0Value, ref EnumVariable e0Enum)
        {
            e0Enum = EnumVariable.E0;
            // For the symbol, main-axis calculation takes precedence over direction. The value
            // itself always comes from the direction's E0.
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                e0Enum = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.E0MainAxisY : EnumVariable.E0MainAxisZ;
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                e0Enum = EnumVariable.E0z;
            }
            e0Value = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultVM.DirY.E0 : secondOrderEffectResultVM.DirZ.E0;
        }

        protected virtual void GetForcesData(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction, ref double mValue,
            ref double nValue, ref EnumVariable mEnum, ref EnumVariable nEnum)
        {
            mEnum = EnumVariable.M;
            if (secondOrderEffectResultVM.CalculationInMainAxis)
            {
                mEnum = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? EnumVariable.MzMainAxis : EnumVariable.MyMainAxis;
            }
            else if (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Z)
            {
                mEnum = EnumVariable.M_z;
            }

            // Direction Y pairs with moment Mz and Z with My. N is taken from the original forces
            // rather than from Forces, and its symbol is the same for both directions.
            mValue = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y) ? secondOrderEffectResultVM.Forces.Mz : secondOrderEffectResultVM.Forces.My;
            nValue = secondOrderEffectResultVM.OriginalForces.N;
            nEnum = EnumVariable.N;
        }
    }
}
