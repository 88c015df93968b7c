/*
 * EC23 counterpart of BetaEquationEc: it uses the same symbol selection with the 23-suffixed beta
 * symbols and the same formula from BetaEquation. Its reference has an empty part string and
 * clause "O.7.3 (4)".
 */
using IxveTix;
using static MelnoVex.Results.SecondOrderEffectResultDirectionVM;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class BetaEquationEc23 : BetaEquation
    {
        public BetaEquationEc23(SecondOrderEffectResultEC23VM secondOrderEffectResultVM, SecondOrderEffectDirection direction, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            var betaEnum = EnumVariable.BetaNeaH23;
            // As in the Ec class, main-axis mode picks the per-axis symbols, and otherwise only Z
            // changes the symbol.
            if (secondOrderEffectResultVM.CalculationInMainAxis == true)
            {
                betaEnum = (direction == SecondOrderEffectDirection.Y ? EnumVariable.BetaNeaHAxisY23 : EnumVariable.BetaNeaHAxisZ23);
            }
            else if (direction == SecondOrderEffectDirection.Z)
            {
                betaEnum = EnumVariable.BetaZNeaH23;
            }
            CreateEquation(secondOrderEffectResultVM, direction, betaEnum);
        }

        protected override void AddReference()
        {
            AddReference("", "O.7.3 (4)");
        }
    }
}
