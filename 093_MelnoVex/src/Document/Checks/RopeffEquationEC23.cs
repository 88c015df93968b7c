/*
 * Presents the effective ratio ρp,eff, choosing the formula by which of the As and Ap values are
 * positive. The constructor calls at most one of three helpers. Each helper adds two inline
 * equations: a form multiplied by a constant 100 and a plain fraction of the same terms. Both
 * forms are tagged METRIC and both show the view model's Ro_p_eff as their result. A reference is
 * added after the branch choice unless the view model is null.
 */
using IxveTix;
using MelnoVex.Results;
using UnitSystem = IxveTix.UnitSystem;

namespace MelnoVex.Document.Checks
{
    public class RopeffEquationEC23 : HtmlEquation
    {
        public RopeffEquationEC23(CrackWidthOneResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // A null view model leaves the object with no equations and no reference, because this
            // return skips AddReference.
            if (crackWidthResultVM is null)
            {
                return;
            }
            // The three conditions exclude each other, since each pairs > 0 with Numeric.IsZero.
            // When both values are zero, or either is negative, no equation is added but the
            // reference still is.
            if (crackWidthResultVM.As > 0 && crackWidthResultVM.Ap > 0)
            {
                ReinfAndTendon(crackWidthResultVM);
            }

            if (Numeric.IsZero(crackWidthResultVM.As) && crackWidthResultVM.Ap > 0)
            {
                RopeffTendon(crackWidthResultVM);
            }

            if (crackWidthResultVM.As > 0 && Numeric.IsZero(crackWidthResultVM.Ap))
            {
                RopeffReinf(crackWidthResultVM);
            }

            AddReference("", "9.12");
        }

        /// <summary>
        /// Covers As without Ap: Ro_p_eff = As/Ac_eff. Example: As=500 and Ac_eff=50000 give 0.01
        /// for the fraction, which the first form then multiplies by 100.
        /// </summary>
        private void RopeffReinf(CrackWidthOneResultEC23VM crackWidthResultVM)
        {
            DocumentEquationInLine ro_p_effFormulaSi = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                   new DocumentLaTeXTimes(
                       new DocumentLaTeXfraction(
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                       new DocumentKConstantValue(Variables.Variable(EnumVariable.Const), "100", true)),
                    UnitSystem.METRIC);
            AddEquation(ro_p_effFormulaSi);
            // The second form drops the 100 factor. Both forms get UnitSystem.METRIC and are added
            // in this order, with the scaled form first.
            DocumentEquationInLine ro_p_effFormulaMkN = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                   new DocumentLaTeXfraction(
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                    UnitSystem.METRIC);
            AddEquation(ro_p_effFormulaMkN);
        }

        /// <summary>
        /// Both the MkN form and the SI form divide Ksi1·Ap by Ac_eff;
        /// the displayed result is Ro_p_eff in both.
        /// </summary>
        private void RopeffTendon(CrackWidthOneResultEC23VM crackWidthResultVM)
        {
            DocumentEquationInLine ro_p_effFormulaSi = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                   new DocumentLaTeXTimes(
                       new DocumentLaTeXfraction(
                           new DocumentLaTeXTimes(
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi1), crackWidthResultVM.Ksi1),
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap)),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                       new DocumentKConstantValue(Variables.Variable(EnumVariable.Const), "100", true)),
                    UnitSystem.METRIC);
            AddEquation(ro_p_effFormulaSi);
            DocumentEquationInLine ro_p_effFormulaMkN = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                   new DocumentLaTeXfraction(
                       new DocumentLaTeXTimes(
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi1), crackWidthResultVM.Ksi1),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap)),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                    UnitSystem.METRIC);
            AddEquation(ro_p_effFormulaMkN);
        }



        /// <summary>
        /// Covers As and Ap together: (As + Ksi1·Ap)/Ac_eff. Example: As=500, Ksi1=0.5, Ap=100,
        /// Ac_eff=50000 give 500+50=550, then 550/50000=0.011, and 1.1 in the form scaled by 100.
        /// </summary>
        private void ReinfAndTendon(CrackWidthOneResultEC23VM crackWidthResultVM)
        {
            DocumentEquationInLine ro_p_effFormulaSi = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                   new DocumentLaTeXTimes(
                       new DocumentLaTeXfraction(
                        
                        new DocumentLaTeXPlus(
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                           new DocumentLaTeXTimes(
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi1), crackWidthResultVM.Ksi1),
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap))),
                           new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                       new DocumentKConstantValue(Variables.Variable(EnumVariable.Const), "100", true)),
                    UnitSystem.METRIC);
            AddEquation(ro_p_effFormulaSi);

            // Only this plain form wraps the sum in parentheses; the scaled form above uses the
            // bare sum as the fraction's numerator.
            DocumentEquationInLine ro_p_effFormulaMkN = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                   new DocumentLaTeXfraction(
                      new DocumentLaTeXparen(
                           new DocumentLaTeXPlus(
                               new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                               new DocumentLaTeXTimes(
                                   new DocumentDoubleValue(Variables.Variable(EnumVariable.Ksi1), crackWidthResultVM.Ksi1),
                                   new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap)))),
                       new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                    UnitSystem.METRIC);
            AddEquation(ro_p_effFormulaMkN);
        }
    }



}
