using IxveTix;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class BetaEquationEc : BetaEquation
    {
        public BetaEquationEc(SecondOrderEffectResultECVM secondOrderEffectResultVM, SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var betaEnum = EnumVariable.BetaNeaH;
            // Main-axis mode uses the per-axis symbols. Otherwise Z gets BetaZNeaH and Y keeps
            // BetaNeaH.
            if (secondOrderEffectResultVM.CalculationInMainAxis == true)
            {
                betaEnum = (direction == SecondOrderEffectDirection.Y ? EnumVariable.BetaNeaHAxisY : EnumVariable.BetaNeaHAxisZ);
            }
            else if (direction == SecondOrderEffectDirection.Z)
            {
                betaEnum = EnumVariable.BetaZNeaH;
            }
            CreateEquation(secondOrderEffectResultVM, direction, betaEnum);
        }

        protected override void AddReference()
        {
            AddReference("1-1", "5.8.8.3 (4)");
        }
    }
}
