/*
 * Shows e2 with a per-direction c factor under a Cy or Cz symbol. When a biaxial check marks e2 as
 * unused in this direction and the computed e2 is zero, it only states e2 = 0, with a different
 * reference.
 */
using IxveTix;


namespace MelnoVex.Document.Checks
{
    public class E2EquationEc23 : E2Equation
    {
        public E2EquationEc23(Results.SecondOrderEffectResultEC23VM secondOrderEffectResultEcVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction,
            DocumentSettings documentSettings,
            Variables variables) :
            base(documentSettings, variables)
        {
            var dirVm = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? secondOrderEffectResultEcVM.DirY
                : secondOrderEffectResultEcVM.DirZ;

            var notUsedE2 = false;
            // Without a biaxial check the full equation is always produced. The unused flag alone
            // is not enough: the stored E2Calc must also be zero, so a flagged direction with a
            // nonzero value still shows the formula.
            if (secondOrderEffectResultEcVM.BiaxialCheckVM != null)
            {
                notUsedE2 = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                    ? secondOrderEffectResultEcVM.BiaxialCheckVM.NotUsedE2Y
                    : secondOrderEffectResultEcVM.BiaxialCheckVM.NotUsedE2Z;

                notUsedE2 = notUsedE2 && Numeric.IsZero(dirVm.E2Calc);
            }

            if (notUsedE2)
            {
                // Returning here skips the standard reference, because the zero form adds its own.
                CreateZeroEquation(secondOrderEffectResultEcVM, direction);
                return;
            }
            var varFactorC = (direction == Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection.Y)
                ? EnumVariable.SecondOrder_Cy
                : EnumVariable.SecondOrder_Cz;
            // c is read from the EC23 direction result, not from the overall result as in the
            // other subclass.
            var c = (dirVm as Results.SecondOrderEffectResultDirectionEC23VM).SecondOrder_c;
            CreateEquation(secondOrderEffectResultEcVM, direction, c, varFactorC);
        }

        protected override void AddReference() => AddReference("", "O.7.2 (3)");

        private void CreateZeroEquation(Results.SecondOrderEffectResultVM secondOrderEffectResultVM,
            Results.SecondOrderEffectResultDirectionVM.SecondOrderEffectDirection direction)
        {
            var calculationInMainAxis = secondOrderEffectResultVM.CalculationInMainAxis;

            var varE2 = GetE2Enum(calculationInMainAxis, direction);

            var equE2 = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(varE2), 0.0));

            AddEquation(equE2);

            AddReference("", "7.4.4 (4)");
        }
    }
}
