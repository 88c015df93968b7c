/*
 * Presents ζ for one stiffness set and cites 9.29 in both cases. When the cracked fibre-state
 * method is used, only the stored ζ value is shown. Otherwise the equation ζ = max(1 −
 * β·(σsr/σs)², 0) is laid out with the set's values.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class ZetaEquationEC23 : HtmlEquation
    {
        public ZetaEquationEC23(StiffnessSetVM stiffnessSet, DocumentSettings documentSettings, Variables variables)
            : base(documentSettings, variables)
        {
            // In the fibre-state branch, β, σsr and σs are not displayed.
            if (stiffnessSet.UseFibreStateMethodCracked)
            {
                var eqFibreState = new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.Stiffness_Zeta), stiffnessSet.Zeta));
                AddEquation(eqFibreState);
                // Both branches cite 9.29 with an empty first argument.
                AddReference(string.Empty, "9.29");
            }
            else
            {
                // Definition of zeta:
                // zeta = max( 1 - beta * ( sigma_sr / sigma_s )^2 , 0)
                var zetaRatio = new DocumentLaTeXPower(
                    new DocumentLaTeXparen(new DocumentLaTeXfraction(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Stiffness_SigmaSr), stiffnessSet.SigmaSr),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.Stiffness_SigmaS), stiffnessSet.SigmaS)
                            )),
                            new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 2d, 0));

                var zetaTimesRatio = new DocumentLaTeXTimes(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Stiffness_Beta), stiffnessSet.Beta),
                    zetaRatio);

                // The displayed formula clamps at 0. For example, β = 1, σsr = 100 and σs = 200
                // give a ratio of 0.5, a square of 0.25 and ζ = 0.75. With β = 1 and σsr above σs,
                // the bracket goes below zero and the max gives 0.
                var zetaMax = new DocumentLaTeXMax(
                    new DocumentLaTeXMinus(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 1d, 0),
                        zetaTimesRatio),
                    new DocumentConstantValue(Variables.Variable(EnumVariable.OnlySettings), 0d, 1));

                var eqZeta = new DocumentEquationInLine(
                    new DocumentDoubleValue(Variables.Variable(EnumVariable.Stiffness_Zeta), stiffnessSet.Zeta),
                    zetaMax);

                AddEquation(eqZeta);
                AddReference(string.Empty, "9.29");
            }
        }
    }
}
