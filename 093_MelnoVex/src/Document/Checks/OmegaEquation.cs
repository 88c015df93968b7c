/*
 * Documents Omega as one inline equation: As times Fyd divided by the parenthesised product of Ac
 * and Fcd. The left value is read from the result's Omega, and the subclass's reference is added
 * after the equation.
 */
using MelnoVex;
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public abstract class OmegaEquation : HtmlEquation
    {


        protected OmegaEquation(DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
        }

        /// <summary>
        /// Adds the omegaEdEquations
        /// </summary>
        /// <param name="secondOrderEffectResultVM"></param>
        protected void AddEquation(SecondOrderEffectResultVM secondOrderEffectResultVM)
        {
            //Original
            var divider = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.As).ChangeSettingsUnitTo(Variables.Units.LCROSSD2), secondOrderEffectResultVM.As),
                new DocumentDoubleValue(Variables.Variable(EnumVariable.fsdy), secondOrderEffectResultVM.Fyd));
            // Before being shown, the As variable passes through ChangeSettingsUnitTo with
            // LCROSSD2, while the other variables keep their settings.
            var numerator = new DocumentLaTeXparen(
                new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac), secondOrderEffectResultVM.Ac),
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Fcd), secondOrderEffectResultVM.Fcd)));

            // No unit system is applied to the equation as a whole, unlike the metric form of the
            // axial force equation.
            DocumentEquationInLine orig = new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.Omega), secondOrderEffectResultVM.Omega),
                new DocumentLaTeXDivide(divider, numerator), UnitSystem.NONE);
             AddEquation(orig);
            AddReference();
        }

        protected abstract void AddReference();
    }


}
