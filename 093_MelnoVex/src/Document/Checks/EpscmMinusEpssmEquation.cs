/*
 * Builds the displayed check that the mean strain difference between steel and concrete is at
 * least 0.6·σs/Es, as a tree of LaTeX nodes filled with view-model values. The constructor wraps
 * the tree in one inline inequation and registers it together with a reference. GetStringEquation
 * later reads that registered equation and three stored values to produce a flat string.
 * HceffEquation uses the same pattern, with a single inline equation for the effective tension
 * depth. Every number shown is taken from the view model and is not recomputed here.
 */
using IxveTix;
using UnitSystem = IxveTix.UnitSystem;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public class EpscmMinusEpssmEquation : HtmlEquation
    {
        /// <summary>
        /// All three fields use the Eps_sm_minus_Eps_cm symbol but hold different view-model values
        /// (the result, Limitation and Equation). Only GetStringEquation reads them; the displayed
        /// inequation builds its own nodes.
        /// </summary>
        private readonly DocumentDoubleValue eps_sm_minus_Eps_cm;
        private readonly DocumentDoubleValue limitation;
        private readonly DocumentDoubleValue bodyEquation;

        public EpscmMinusEpssmEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            eps_sm_minus_Eps_cm = new DocumentDoubleValue(variables.Variable(EnumVariable.Eps_sm_minus_Eps_cm), crackWidthResultVM.Eps_sm_minus_Eps_cm);
            limitation = new DocumentDoubleValue(variables.Variable(EnumVariable.Eps_sm_minus_Eps_cm), crackWidthResultVM.Limitation);
            bodyEquation = new DocumentDoubleValue(variables.Variable(EnumVariable.Eps_sm_minus_Eps_cm), crackWidthResultVM.Equation);
            // This one E_s node goes into both fractions, so the same object appears twice in the
            // tree: as the left-hand denominator and in the lower bound.
            DocumentDoubleValue E_s = new DocumentDoubleValue(variables.Variable(EnumVariable.EsLine), crackWidthResultVM.Es);
            // The numerator is σs − kt·(fct_eff/ρp,eff)·(1 + αe·ρp,eff). Example: σs=200, kt=0.4,
            // fct_eff=2.9, ρp,eff=0.02, αe=6 gives 2.9/0.02=145 and 1+0.12=1.12, so
            // 0.4·145·1.12=64.96 and the numerator is 135.04.
            DocumentLaTeXMinus diffSigmaFormula = new DocumentLaTeXMinus(new DocumentDoubleValue(variables.Variable(EnumVariable.SigmaS_Not_Reduced), crackWidthResultVM.SigmaS),
            new DocumentLaTeXTimes(
                new DocumentDoubleValue(variables.Variable(EnumVariable.Kt_Alternative), crackWidthResultVM.Kt),
                new DocumentLaTeXTimes(
                    new DocumentLaTeXparen(
                        new DocumentLaTeXDivide(
                            new DocumentDoubleValue(variables.Variable(EnumVariable.Fct_eff), crackWidthResultVM.Fct_eff),
                            new DocumentDoubleValue(variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff)
                            )),
                    new DocumentLaTeXparen(
                        new DocumentLaTeXPlus(
                            new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 1, 1),
                            new DocumentLaTeXTimes(
                                new DocumentDoubleValue(variables.Variable(EnumVariable.alpha_e), crackWidthResultVM.Alpha_e),
                                new DocumentDoubleValue(variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff))
                            ))
                           ))
            );
            // The left side pairs the view model's result with numerator/E_s. With Es=200000, the
            // example above gives 135.04/200000 = 0.000675.
            DocumentEquationOnlyValue epsFormula = new DocumentEquationOnlyValue(
                new DocumentDoubleValue(variables.Variable(EnumVariable.Eps_sm_minus_Eps_cm), crackWidthResultVM.Eps_sm_minus_Eps_cm),
                new DocumentLaTeXfraction(diffSigmaFormula, E_s),
            UnitSystem.NONE);
            // The lower bound is 0.6·σs/E_s. In the example that is 0.6·200/200000 = 0.0006, so
            // the left side of 0.000675 meets the ≥. Only the display is built here; the outcome
            // of the check comes from the view model.
            DocumentLaTeXTimes sigmasRMaxAndEs = new DocumentLaTeXTimes(
                new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 0.6, 1),
                new DocumentLaTeXfraction(
                    new DocumentDoubleValue(variables.Variable(EnumVariable.SigmaS_Not_Reduced), crackWidthResultVM.SigmaS),
                    E_s)
            );
            DocumentInequationInLine epsInequation = new DocumentInequationInLine(
                epsFormula,
                new DocumentLaTeXGreaterThanOrEqualTo(),
                sigmasRMaxAndEs,
                UnitSystem.NONE);
            // Only this one equation is added, so equations[0] in GetStringEquation is always this
            // inequation.
            AddEquation(epsInequation);
            AddReference("1-1", "7.3.4 (2)");
        }

        /// <summary>
        /// Produces "abbrev;value;symbol=body≥limit=result". A unit abbreviation is appended only
        /// when ShowUnitsInSubstitution is false.
        /// </summary>
        public override string GetStringEquation()
        {
            return equations[0].TeXAbbrevitation + Symbols.Semicolon.Tex + equations[0].Value + Symbols.Semicolon.Tex +
                eps_sm_minus_Eps_cm.TeXAbbrevitation + Symbols.Equal.Tex + bodyEquation.Value + Symbols.GreaterThanOrEqualTo.Tex + limitation.Value + Symbols.Equal.Tex + eps_sm_minus_Eps_cm.Value +
                (EquationFormatConfig.ShowUnitsInSubstitution ? string.Empty : eps_sm_minus_Eps_cm.TeXUnitAbbrevitation);
        }


    }

    /// <summary>
    /// Presents the effective tension depth as the minimum of 2.5(h−d), (h−x)/3 and h/2. For example,
    /// with h=500, d=450 and x=150, the terms are 125, 116.7 and 250, giving 116.7.
    /// </summary>
    public class HceffEquation : HtmlEquation
    {
        public HceffEquation(CrackWidthResultEc2VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The min node lists its terms in the order given in the summary, with the third term
            // wrapped in parentheses. The Hc_eff on the left comes from the view model and is not
            // evaluated from these terms.
            DocumentEquationInLine hceffEquation = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.Hc_eff), crackWidthResultVM.Hc_eff),
                new DocumentLaTeXMin(
                    new DocumentLaTeXTimes(
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 2.5, 1),
                        new DocumentLaTeXparen(
                            new DocumentLaTeXMinus(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.H), crackWidthResultVM.H),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.D), crackWidthResultVM.D)))
                        ),
                    new DocumentLaTeXDivide(
                        new DocumentLaTeXparen(
                            new DocumentLaTeXMinus(
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.H), crackWidthResultVM.H),
                                new DocumentDoubleValue(Variables.Variable(EnumVariable.X), crackWidthResultVM.X))),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 3, 0)
                        ),
                    new DocumentLaTeXparen(
                        new DocumentLaTeXDivide(
                        new DocumentDoubleValue(Variables.Variable(EnumVariable.H), crackWidthResultVM.H),
                        new DocumentConstantValue(Variables.Variable(EnumVariable.Const), 2, 0)
                        ))
                    ), UnitSystem.NONE);
            AddEquation(hceffEquation);
        }
    }
}
