/*
 * Builds the report block for the effective reinforcement ratio Ro_p_eff, and the form it takes
 * depends on the result's PointType. For reinforcement the ratio is As / Ac_eff, for tendons it is
 * Ap / Ac_eff, and for both it is (As + Zeta1² · Ap) / Ac_eff. Each case adds two equations in
 * order. The first multiplies the ratio by a constant shown as "100", and the second shows the
 * bare ratio. Both equations show the same stored Ro_p_eff on the left. Only the three known point
 * types add a clause reference.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class RopeffEquation : HtmlEquation
    {
        public RopeffEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // Exactly one helper runs for each recognised point type, and each helper adds its own
            // pair of equations.
            switch (crackWidthResultVM.PointType)
            {
                case PointType.eTendon:
                    RopeffTendon(crackWidthResultVM);
                    break;
                case PointType.eReinf:
                    RopeffReinf(crackWidthResultVM);
                    break;
                case PointType.eReinAndTendon:
                    ReinfAndTendon(crackWidthResultVM);
                    break;

                // Any other PointType returns before AddReference, so the block keeps no equation
                // and no reference.
                default:
                    return;
            }

            // This is reached only after one of the three helpers has run.
            AddReference("1-1", "7.3.4 (2)");
            
        }

        /// <summary>
        /// Shows the reinforcement-only ratio twice: first as (As / Ac_eff) · 100, then as As /
        /// Ac_eff. For example, As = 10 and Ac_eff = 200 show 0.05, and 5 in the scaled form. Both
        /// equations use METRIC units.
        /// </summary>
        private void RopeffReinf(CrackWidthResultEc2VM crackWidthResultVM)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                      new DocumentLaTeXTimes(new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                                                                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                                                            new DocumentKConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), "100", true)
                                                            ),
                                      UnitSystem.METRIC);


            AddEquation(documentEquationInLine);

            // This is the unscaled equation. It is added after the scaled one, so it appears
            // second.
            DocumentEquationInLine documentEquationInLine2 =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                      new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                                                                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)
                                                                                     ),
                                      UnitSystem.METRIC);


            AddEquation(documentEquationInLine2);
        }
        /// <summary>
        /// This follows the reinforcement case but uses the tendon area Ap in place of As. For
        /// example, Ap = 6 and Ac_eff = 300 show 0.02, and 2 in the scaled form.
        /// </summary>
        private void RopeffTendon(CrackWidthResultEc2VM crackWidthResultVM)
        {
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                      new DocumentLaTeXTimes(new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap),
                                                                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                                                            new DocumentKConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), "100", true)
                                                           ),
                                      UnitSystem.METRIC);


            AddEquation(documentEquationInLine);

            DocumentEquationInLine documentEquationInLine2 =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                      new DocumentLaTeXDivide(new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap),
                                                                                     new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)
                                                                                     ),
                                      UnitSystem.METRIC);


            AddEquation(documentEquationInLine2);

        }
        /// <summary>
        /// Combines both areas, weighting the tendon area by Zeta1 squared. For example, As = 10,
        /// Ap = 5, Zeta1 = 0.6 and Ac_eff = 200 give (10 + 0.36 · 5) / 200 = 11.8 / 200 = 0.059,
        /// shown as 5.9 in the scaled form.
        /// </summary>
        private void ReinfAndTendon(CrackWidthResultEc2VM crackWidthResultVM)
        {
            // The exponent 2 is a constant node with no-unit formatting, used as the power of
            // Zeta1.
            DocumentConstantValue documentConstantValue1 = new DocumentConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), 2.0, (int)Constants.NoUnitFormat);
            DocumentEquationInLine documentEquationInLine =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                      new DocumentLaTeXTimes(new DocumentLaTeXDivide(
                                                                new DocumentLaTeXparen(
                                                                    new DocumentLaTeXPlus(
                                                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                                                                        new DocumentLaTeXTimes(
                                                                            new DocumentLaTeXPower(new DocumentDoubleValue(Variables.Variable(EnumVariable.Zeta1), crackWidthResultVM.Zeta1), documentConstantValue1), 
                                                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap)
                                                                            )
                                                                        )
                                                                     ),
                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)
                                                                                     ),
                                                            new DocumentKConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), "100", true)
                                                           ),
                                      UnitSystem.METRIC);


            AddEquation(documentEquationInLine);

            // A second exponent node is built for the unscaled equation, so each expression tree
            // has its own instance instead of sharing documentConstantValue1.
            DocumentConstantValue documentConstantValue2 = new DocumentConstantValue(Variables.Variable(EnumVariable.ALPHA_LOWER), 2.0, (int)Constants.NoUnitFormat);
            DocumentEquationInLine documentEquationInLine2 =
                new DocumentEquationInLine(
                                      new DocumentDoubleValue(Variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff),
                                      new DocumentLaTeXDivide(new DocumentLaTeXparen(
                                                                    new DocumentLaTeXPlus(
                                                                        new DocumentDoubleValue(Variables.Variable(EnumVariable.As), crackWidthResultVM.As),
                                                                        new DocumentLaTeXTimes(
                                                                            new DocumentLaTeXPower(new DocumentDoubleValue(Variables.Variable(EnumVariable.Zeta1), crackWidthResultVM.Zeta1), documentConstantValue2),
                                                                            new DocumentDoubleValue(Variables.Variable(EnumVariable.Ap), crackWidthResultVM.Ap)
                                                                            )
                                                                        )
                                                                     ),
                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.Ac_eff), crackWidthResultVM.Ac_eff)),
                                      UnitSystem.METRIC);


            AddEquation(documentEquationInLine2);

        }

    }
}
