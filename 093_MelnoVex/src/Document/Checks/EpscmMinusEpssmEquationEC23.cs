/*
 * Renders the strain-difference line as the max of two displayed expressions, with the result
 * taken from values already computed on the crack-width result rather than from the expressions
 * themselves. The first expression is (SigmaS − Kt·(Fct_eff/Ro_p_eff)·(1 + alpha_e·Ro_p_eff)) / Es
 * and the second (1 − Kt)·SigmaS / Es, both sharing one Es node. A reference labelled 9.11 follows
 * the equation.
 */
using MelnoVex.Results;
using IxveTix;
using System;

namespace MelnoVex.Document.Checks
{
    public class EpscmMinusEpssmEquationEC23 : HtmlEquation
    {
        private readonly DocumentDoubleValue eps_sm_minus_Eps_cm;
        private readonly DocumentDoubleValue limitation;
        private readonly DocumentDoubleValue bodyEquation;

        public EpscmMinusEpssmEquationEC23(CrackWidthOneResultEC23VM crackWidthResultVM, DocumentSettings documentSettings, Variables variables) : base(documentSettings, variables)
        {
            // The three fields use the same symbol; limitation holds Equation_eps_diff_min, the
            // other two hold Equation_eps_diff.
            eps_sm_minus_Eps_cm = new DocumentDoubleValue(variables.Variable(EnumVariable.EpscmMinusEpssmEC23), crackWidthResultVM.Equation_eps_diff);
            limitation = new DocumentDoubleValue(variables.Variable(EnumVariable.EpscmMinusEpssmEC23), crackWidthResultVM.Equation_eps_diff_min);
            bodyEquation = new DocumentDoubleValue(variables.Variable(EnumVariable.EpscmMinusEpssmEC23), crackWidthResultVM.Equation_eps_diff);

            // v3 is built once and placed as the denominator of both fractions, so both show the
            // same Es value.
            DocumentDoubleValue v3 = new DocumentDoubleValue(variables.Variable(EnumVariable.Es), crackWidthResultVM.Es);
            // tmp1 nests as fraction(minus(SigmaS, times(Kt, times(paren(Fct_eff / Ro_p_eff),
            // paren(1 + alpha_e × Ro_p_eff)))), Es); the parens keep the ratio and the sum grouped
            // in the rendered output.
            DocumentLaTeXfraction tmp1 = new DocumentLaTeXfraction(
                                   new DocumentLaTeXMinus(
                                           new DocumentDoubleValue(variables.Variable(EnumVariable.SigmaS), crackWidthResultVM.SigmaS),
                                           new DocumentLaTeXTimes(
                                               new DocumentDoubleValue(variables.Variable(EnumVariable.Kt), crackWidthResultVM.Kt),
                                               new DocumentLaTeXTimes(
                                                   new DocumentLaTeXparen(
                                                       new DocumentLaTeXDivide(
                                                           new DocumentDoubleValue(variables.Variable(EnumVariable.Fct_eff), crackWidthResultVM.Fct_eff),
                                                           new DocumentDoubleValue(variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff))),
                                                    new DocumentLaTeXparen(
                                                      new DocumentLaTeXPlus(
                                                          new DocumentConstantValue(Variables.Variable(EnumVariable.OneHalf), 1),
                                                          new DocumentLaTeXTimes(
                                                                new DocumentDoubleValue(variables.Variable(EnumVariable.alpha_e), crackWidthResultVM.Alpha_e),
                                                                new DocumentDoubleValue(variables.Variable(EnumVariable.Ro_p_eff), crackWidthResultVM.Ro_p_eff))))))),

                                   v3
                                );
            // tmp2 parenthesises 1 − Kt so it renders as one factor before the SigmaS / Es
            // fraction.
            DocumentLaTeXTimes tmp2 = new DocumentLaTeXTimes(new DocumentLaTeXparen(
                                        new DocumentLaTeXMinus(
                                                new DocumentConstantValue(Variables.Variable(EnumVariable.OneHalf), 1),
                                                new DocumentDoubleValue(variables.Variable(EnumVariable.Kt), crackWidthResultVM.Kt))),
                                    new DocumentLaTeXfraction(
                                        new DocumentDoubleValue(variables.Variable(EnumVariable.SigmaS), crackWidthResultVM.SigmaS),
                                        v3)
                                    );

            // The shown result is the larger stored value: Equation_eps_diff 0.0008 and
            // Equation_eps_diff_min 0.0006 display 0.0008; if either is NaN, Math.Max returns NaN.
            double vl = Math.Max(crackWidthResultVM.Equation_eps_diff, crackWidthResultVM.Equation_eps_diff_min);
            DocumentEquationInLine eq = new DocumentEquationInLine(
                new DocumentDoubleValue(Variables.Variable(EnumVariable.EpscmMinusEpssmEC23), vl),
                new DocumentLaTeXMax(tmp1, tmp2), UnitSystem.NONE);
            AddEquation(eq);
            // The reference is added after the equation, with an empty first argument.
            AddReference("", "9.11");
        }
    }
}
