/*
 * Builds the rendered formulas of a deflection check. Each class, when constructed, puts together
 * one formula as a tree of document nodes and passes it to the inherited AddEquation in metric
 * units. The tree has a labelled result on the left and sums, differences, products or a fraction
 * of labelled operands on the right. No constructor computes anything: every number, the result
 * included, comes from the caller, so the printed equality is right only if the caller's values
 * agree with it. Symbols are shared across classes, so a result such as wtot_char_abs in one
 * formula reappears as an operand in another.
 */
using MelnoVex.Document;
using IxveTix;

namespace MelnoVex.Document.Checks.Deflection
{
    /// <summary>
    /// Renders w1_rel as the product of the relative short-term term u_short_relatiu and its factor
    /// k_gt.
    /// </summary>
    public class W1RelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació de la part de la deixebria relativa que entra en directe a la classe.

        /// <summary>
        /// The result w1_rel is printed as given and is not recomputed. For example, uG_rel = 6 and
        /// kstG = 1.0 should come with w1_rel = 6 for the line to read true.
        /// </summary>
        public W1RelDeflEquationEC23(double uG_rel, double kstG, double w1_rel, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w1_rel), w1_rel),

                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_gt), kstG)),
                                      UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// A sum formula whose three symbols are all chosen by the caller, so the same class can print
    /// either an absolute or a relative total.
    /// </summary>
    public class W23DeflEquationEC23 : HtmlEquation
    {
        #region - Part comu per la posterior suma relativa i absoluta, depen de si ens centrem amb l'una o amb l'altre quedara un text o un altre.

        /// <summary>
        /// Renders resultVar = w2Var + w3Var. The enum arguments set only the labels, and the three
        /// doubles are printed beside them without checking that w23 equals w2 + w3.
        /// </summary>
        public W23DeflEquationEC23(EnumVariable resultVar, double w23, EnumVariable w2Var, double w2, EnumVariable w3Var, double w3, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine
                (new DocumentDoubleValue(Variables.Variable(resultVar), w23),

                new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(w2Var), w2), new DocumentDoubleValue(Variables.Variable(w3Var), w3)),
                UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders the absolute permanent-deflection term w2_abs. It takes the absolute-minus-relative
    /// difference of u_long_cr_abs and u_long_cr and adds the relative term scaled by (k_lt −
    /// k_st), plus wshr when shrinkage is included.
    /// </summary>
    public class W2AbsDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació per la situació de deixebria permanent.

        public W2AbsDeflEquationEC23(double uLong_abs, double uLong_rel, double kstlt, double kltlt, double wshr, double w2_abs, bool hasShrinkage, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The factor difference k_lt − k_st is built once and reused in both branches below.
            var ueqt = new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_lt), kltlt), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_st), kstlt));
            // The difference is wrapped in parentheses so that it prints as u_long_cr · (k_lt −
            // k_st) rather than reading as a product followed by a subtraction.
            var tmp = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_long_cr), uLong_rel), new DocumentLaTeXparen(ueqt));

            IDocumentValue tmp2;
            // The only difference between the branches is whether a wshr operand appears. When
            // hasShrinkage is false, the wshr argument is not printed at all.
            if (hasShrinkage)
            {
                var expr = tmp;
                // With shrinkage the tree is (u_long_cr_abs − u_long_cr) + (u_long_cr·(k_lt −
                // k_st) + wshr). For example, 12, 10, 1.5, 1.0 and 2 give 2 + (5 + 2) = 9.
                tmp2 = new DocumentLaTeXPlus

                    (new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_long_cr_abs), uLong_abs), new DocumentDoubleValue(Variables.Variable(EnumVariable.u_long_cr), uLong_rel)),

                    new DocumentLaTeXPlus(expr, new DocumentDoubleValue(Variables.Variable(EnumVariable.wshr), wshr)));
            }
            else
            {
                // Without shrinkage the tree is (u_long_cr_abs − u_long_cr) + u_long_cr·(k_lt −
                // k_st). The same numbers then give 2 + 5 = 7.
                tmp2 = new DocumentLaTeXPlus(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_long_cr_abs), uLong_abs), new DocumentDoubleValue(Variables.Variable(EnumVariable.u_long_cr), uLong_rel)), tmp);
            }
            // The caller's w2_abs is placed on the left unchanged, whichever branch built the
            // right-hand side.
            base.AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.w2_abs), w2_abs), tmp2, UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Relative version of the permanent term, without the absolute-minus-relative difference:
    /// w2_rel = u_long_cr·(k_lt − k_st), with + wshr optionally.
    /// </summary>
    public class W2RelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació per la situació de deixebria permanent relativa.

        /// <summary>
        /// The argument order differs from the absolute class because no uLong_abs is taken.
        /// Passing the arguments positionally in the wrong order would silently swap labels and
        /// numbers.
        /// </summary>
        public W2RelDeflEquationEC23(double uLong_rel, double kstlt, double kltlt, double wshr, double w2_rel, bool hasShrinkage, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            var ueqt = new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.k_lt), kltlt), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_st), kstlt));
            var tmp = new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_long_cr), uLong_rel), new DocumentLaTeXparen(ueqt));
            IDocumentValue tmp2;

            // With shrinkage and u_long_cr = 10, k_lt = 1.5, k_st = 1.0, wshr = 2, the formula
            // reads 10·(1.5 − 1.0) + 2 = 7.
            if (hasShrinkage)
            {
                var expr = tmp;
                tmp2 = new DocumentLaTeXPlus(expr, new DocumentDoubleValue(Variables.Variable(EnumVariable.wshr), wshr));
            }
            else
            {
                // Without shrinkage the bracketed product alone is the right-hand side, so the
                // formula reads 10·(1.5 − 1.0) = 5 for those numbers.
                tmp2 = tmp;
            }
            base.AddEquation(new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.w2_rel), w2_rel), tmp2, UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders the characteristic absolute w3 term. It is the change in absolute-minus-relative
    /// deflection between the total and short-term states, plus the difference of the factored
    /// relative terms.
    /// </summary>
    public class W3CharAbsDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació pel càlcul de la fletxa característic de la part de deixebria total poch a poc.

        /// <summary>
        /// Seven numbers map onto seven symbols, with w3_char_abs taken as given. The operands
        /// uG_rel and kstG print with the same symbols used in W1RelDeflEquationEC23, so w1 is
        /// subtracted here.
        /// </summary>
        public W3CharAbsDeflEquationEC23(double uTot_char_abs, double uTot_char_rel, double uG_abs, double uG_rel, double ksttot_char, double kstG, double w3_char_abs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // The first part is (u_tot_char_abs − u_tot_char_rel) − (u_gt_abs − u_short_relatiu).
            // The inner difference is parenthesised because it is subtracted as a whole.
            var tmp1 = new DocumentLaTeXMinus

                (new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_char_abs), uTot_char_abs), new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_char_rel), uTot_char_rel)),
                new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_gt_abs),  uG_abs),  new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel))));

            // The second part is u_tot_char_rel·k_tot_char_est − u_short_relatiu·k_gt, the same
            // expression that W3CharRelDeflEquationEC23 prints on its own.
            var tmp2 = new DocumentLaTeXMinus(

                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_char_rel), uTot_char_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_tot_char_est), ksttot_char)),
                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_gt), kstG)));


            // The printed result is the first part plus the second. For example, 20, 15, 8, 6 with
            // factors 1.2 and 1.0 give (5 − 2) + (18 − 6) = 15.
            base.AddEquation(
                new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.w3_char_abs), w3_char_abs), new DocumentLaTeXPlus(tmp1, tmp2), UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Relative counterpart of the characteristic w3 term: the total relative term times its
    /// factor, minus the short-term relative term times k_gt.
    /// </summary>
    public class W3CharRelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació pel càlcul de la fletxa característic de la part de deixebria total poch a poc relativa.

        /// <summary>
        /// For example, u_tot_char_rel = 15, k_tot_char_est = 1.2, u_short_relatiu = 6, k_gt = 1.0
        /// print as 15·1.2 − 6·1.0, which a consistent w3_char_rel of 12 matches.
        /// </summary>
        public W3CharRelDeflEquationEC23(double uTot_char_rel, double ksttot_char, double uG_rel, double kstG, double w3_char_rel, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w3_char_rel), w3_char_rel),

                new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_char_rel), uTot_char_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_tot_char_est), ksttot_char)),
                                      new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_gt), kstG))),
                                      UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Simplest form of the third term: w3 = d_short − w1, using the same d_short symbol that
    /// WTotDeflEquationEC23 adds.
    /// </summary>
    public class W3DeflEquationEC23 : HtmlEquation
    {
        #region - Realitza l'equació de la part tercera de la flexibilitat, que més endavant i depenent de la situació s'encabirà dins la equació general de la flexió de calcul realitzada per la norma.

        /// <summary>
        /// dShort = 10 and w1 = 6 should be passed with w3 = 4. The constructor does not subtract
        /// them itself.
        /// </summary>
        public W3DeflEquationEC23(double dShort, double w1, double w3, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w3), w3),

                new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.d_short), dShort), new DocumentDoubleValue(Variables.Variable(EnumVariable.w1), w1)),
                UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Frequent-combination copy of the characteristic absolute w3 term. It keeps the same tree
    /// shape with the u_tot_freq_* and k_tot_freq_est symbols in place of the characteristic ones.
    /// </summary>
    public class W3FreqAbsDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació pel càlcul de la fletxa característic de la part de deixebria total poch a poc en el cas de frequent absoluta.

        /// <summary>
        /// The short-term operands u_gt_abs, u_short_relatiu and k_gt are the same symbols as in
        /// the characteristic case, so only the total-state inputs differ between the two
        /// combinations.
        /// </summary>
        public W3FreqAbsDeflEquationEC23(double uTot_freq_abs, double uTot_freq_rel, double uG_abs, double uG_rel, double ksttot_freq, double kstG, double w3_freq_abs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            // (u_tot_freq_abs − u_tot_freq_rel) − (u_gt_abs − u_short_relatiu), with the
            // short-term difference kept in parentheses.
            var tmp1 = new DocumentLaTeXMinus

                (new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_freq_abs), uTot_freq_abs), new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_freq_rel), uTot_freq_rel)),
                new DocumentLaTeXparen(new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_gt_abs),  uG_abs),  new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel))));

            // u_tot_freq_rel·k_tot_freq_est − u_short_relatiu·k_gt, matching the right-hand side
            // of W3FreqRelDeflEquationEC23.
            var tmp2 = new DocumentLaTeXMinus(

                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_freq_rel), uTot_freq_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_tot_freq_est), ksttot_freq)),
                new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_gt), kstG)));


            // The sum of the two parts is printed against the caller's w3_freq_abs.
            base.AddEquation(
                new DocumentEquationInLine(new DocumentDoubleValue(Variables.Variable(EnumVariable.w3_freq_abs), w3_freq_abs), new DocumentLaTeXPlus(tmp1, tmp2), UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Frequent-combination relative w3 term, with the same shape as the characteristic relative
    /// class.
    /// </summary>
    public class W3FreqRelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació pel càlcul de la fletxa característic de la part de deixebria total poch a poc en el cas de frequent relatiu.

        /// <summary>
        /// For example, 12·1.1 − 6·1.0 prints for u_tot_freq_rel = 12, k_tot_freq_est = 1.1,
        /// u_short_relatiu = 6 and k_gt = 1.0, so a consistent w3_freq_rel would be 7.2.
        /// </summary>
        public W3FreqRelDeflEquationEC23(double uTot_freq_rel, double ksttot_freq, double uG_rel, double kstG, double w3_freq_rel, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w3_freq_rel), w3_freq_rel),

                new DocumentLaTeXMinus(new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_tot_freq_rel), uTot_freq_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_tot_freq_est), ksttot_freq)),
                                      new DocumentLaTeXTimes(new DocumentDoubleValue(Variables.Variable(EnumVariable.u_short_relatiu), uG_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.k_gt), kstG))),
                                      UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Shows the camber value wc on its own, not as an equation, so it can be quoted before the
    /// totals that add it and the maxima that subtract it.
    /// </summary>
    public class WcDeflEquationEC23 : HtmlEquation
    {
        #region - Realitza l'equació de la sobrealçada de l'element per la flexió de càlcul total, aquesta fletxa es sol tenir en compte com una 'compensació' de la fletxa, ja que facilita la realització de l'obra.

        /// <summary>
        /// Uses DocumentExpressValue instead of an in-line equation, so only the symbol wc and its
        /// number appear.
        /// </summary>
        public WcDeflEquationEC23(double wc, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentExpressValue(new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc), UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders a check of the form value ≤ limit. The relation printed is always ≤, and no
    /// comparison of the two numbers is made in this class.
    /// </summary>
    public class WCheckDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació de la comparació entre el valor de fletxa total a mostrar i el límit fixat per la flexió de càlcul admissible.

        /// <summary>
        /// Full form in which both labels are chosen, for example a maximum deflection set against
        /// a limit with its own symbol from WLimDeflEquationEC23.
        /// </summary>
        public WCheckDeflEquationEC23(EnumVariable lhsVariable, double wValue, EnumVariable rhsVariable, double wLim, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentInequationInLine

                (new DocumentDoubleValue(Variables.Variable(lhsVariable), wValue),

                new DocumentLaTeXLessThanOrEqualTo(),

                new DocumentDoubleValue(Variables.Variable(rhsVariable), wLim),
                UnitSystem.METRIC));
        }

        /// <summary>
        /// Chains to the full form with the right-hand symbol fixed to wlim. Only the left label
        /// varies.
        /// </summary>
        public WCheckDeflEquationEC23(EnumVariable lhsVariable, double wValue, double wLim, DocumentSettings settings, Variables vars)
            : this(lhsVariable, wValue, EnumVariable.wlim, wLim, settings, vars)
        {
        }

        /// <summary>
        /// Chains with both labels fixed, wtot ≤ wlim, which pairs with the result symbol of
        /// WTotDeflEquationEC23.
        /// </summary>
        public WCheckDeflEquationEC23(double wTot, double wLim, DocumentSettings settings, Variables vars)
            : this(EnumVariable.wtot, wTot, EnumVariable.wlim, wLim, settings, vars)
        {
        }

        #endregion
    }

    /// <summary>
    /// Renders the admissible limit as span over divisor times a printed constant: wlim = (L / N) ·
    /// 1000, where the constant is labelled with the Legs symbol.
    /// </summary>
    public class WLimDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació del límit per la flexió de càlcul admissible.
        /// <summary>
        /// Shorthand that labels the result wlim. The overload below lets a caller print a limit
        /// under a different symbol.
        /// </summary>
        public WLimDeflEquationEC23(double spanLength, double n, double wLim, DocumentSettings settings, Variables vars)
            : this(EnumVariable.wlim, spanLength, n, wLim, settings, vars)
        {
        }

        /// <summary>
        /// spanLength and n are printed as a fraction, and the constant is passed as the literal
        /// text "1000". For example, L = 6 and N = 250 read (6/250)·1000, which a consistent wLim
        /// of 24 matches.
        /// </summary>
        public WLimDeflEquationEC23(EnumVariable wlimVar, double spanLength, double n, double wLim, DocumentSettings settings, Variables vars)
            : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(wlimVar), wLim),

                new DocumentLaTeXTimes(new DocumentLaTeXfraction(new DocumentDoubleValue(Variables.Variable(EnumVariable.L), spanLength), new DocumentDoubleValue(Variables.Variable(EnumVariable.N), n)),
                                      new DocumentKConstantValue(Variables.Variable(EnumVariable.Legs), "1000", true)),
                                      UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders the characteristic absolute maximum as the total less the camber: w_max_char_abs =
    /// wtot_char_abs − wc.
    /// </summary>
    public class WMaxCharAbsDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació de la fletxa maxima característica respecte de la situació més desfavorable i la sobrealçada es va compensant.

        /// <summary>
        /// Because WTotCharAbsDeflEquationEC23 adds wc into the total, subtracting it here cancels
        /// it. With wc = 5 and a total of 19, the printed maximum is 14.
        /// </summary>
        public WMaxCharAbsDeflEquationEC23(double wtot_char_abs, double wc, double wmax_char_abs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w_max_char_abs), wmax_char_abs),

                new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot_char_abs), wtot_char_abs), new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc)),
                UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Relative counterpart: w_max_char_rel = wtot_char_rel − wc, using the same wc symbol as the
    /// absolute case.
    /// </summary>
    public class WMaxCharRelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació de la fletxa maxima característica relativa respecte de la situació més desfavorable i la sobrealçada es va compensant.

        /// <summary>
        /// wtot_char_rel = 15 and wc = 5 should come with wmax_char_rel = 10.
        /// </summary>
        public WMaxCharRelDeflEquationEC23(double wtot_char_rel, double wc, double wmax_char_rel, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w_max_char_rel), wmax_char_rel),

                new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot_char_rel), wtot_char_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc)),
                UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Frequent absolute maximum: w_max_freq_abs = wtot_freq_abs − wc.
    /// </summary>
    public class WMaxFreqAbsDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació de la fletxa maxima en el cas de la frequent absoluta respecte de la situació més desfavorable i la sobrealçada es va compensant.

        /// <summary>
        /// Only the left and first right symbols change from the characteristic class. wc is
        /// subtracted in the same way.
        /// </summary>
        public WMaxFreqAbsDeflEquationEC23(double wtot_freq_abs, double wc, double wmax_freq_abs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w_max_freq_abs), wmax_freq_abs),

                new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot_freq_abs), wtot_freq_abs), new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc)),
                UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Frequent relative maximum: w_max_freq_rel = wtot_freq_rel − wc.
    /// </summary>
    public class WMaxFreqRelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació de la fletxa maxima en el cas de la frequent relativa respecte de la situació més desfavorable i la sobrealçada es va compensant.

        /// <summary>
        /// For example, wtot_freq_rel = 12 and wc = 5 print as 12 − 5, which a consistent
        /// wmax_freq_rel of 7 matches.
        /// </summary>
        public WMaxFreqRelDeflEquationEC23(double wtot_freq_rel, double wc, double wmax_freq_rel, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.w_max_freq_rel), wmax_freq_rel),

                new DocumentLaTeXMinus(new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot_freq_rel), wtot_freq_rel), new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc)),
                UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders the shrinkage term as a three-factor product, wshr = ki · ks · deltaLtEpscs. Its
    /// result feeds the optional wshr operand of both w2 classes.
    /// </summary>
    public class WshrDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació del valor de fletxa modificada per la retracció del formigó.

        /// <summary>
        /// The product is built from three operands in one node rather than nested pairs. For
        /// example, 0.8, 1.2 and 10 print as 0.8·1.2·10, matching a wshr of 9.6.
        /// </summary>
        public WshrDeflEquationEC23(double wshr, double kI, double ks, double deltaLtEpscs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            var tet = new DocumentLaTeXTimes
            (new DocumentDoubleValue(Variables.Variable(EnumVariable.ki), kI),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.ks), ks),
            new DocumentDoubleValue(Variables.Variable(EnumVariable.deltaLtEpscs), deltaLtEpscs));

            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.wshr), wshr),tet, UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders the characteristic absolute total as wc + w1_abs + w2_abs + w3_char_abs. The camber
    /// is part of the sum that the maximum classes later reduce by wc.
    /// </summary>
    public class WTotCharAbsDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació pel càlcul de la suma de fletxes total característiques en el cas de la flexió absoluta.

        /// <summary>
        /// The sum nests to the right as wc + (w1 + (w2 + w3)). For example, 5 + 3 + 7 + 4 should
        /// be passed with wtot_char_abs = 19.
        /// </summary>
        public WTotCharAbsDeflEquationEC23(double wc, double w1_abs, double w2_abs, double w3_char_abs, double wtot_char_abs, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot_char_abs), wtot_char_abs),

                new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc),
                                     new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.w1_abs), w1_abs),
                                                          new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.w2_abs), w2_abs),
                                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.w3_char_abs), w3_char_abs)))),
                                               UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Relative characteristic total: wc + w1_rel + w2_rel + w3_char_rel, built the same way as the
    /// absolute total.
    /// </summary>
    public class WTotCharRelDeflEquationEC23 : HtmlEquation
    {
        #region - Realiza l'equació pel càlcul de la suma de fletxes total en el cas de la flexió característica relativa.

        /// <summary>
        /// The camber wc keeps the same symbol as in the absolute total, so one value is shared
        /// across both sums. For example, 5 + 6 + 7 + 12 gives 30.
        /// </summary>
        public WTotCharRelDeflEquationEC23(double wc, double w1_rel, double w2_rel, double w3_char_rel, double wtot_char_rel, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot_char_rel), wtot_char_rel),

                new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.wc), wc),
                                     new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.w1_rel), w1_rel),
                                                          new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.w2_rel), w2_rel),
                                                                               new DocumentDoubleValue(Variables.Variable(EnumVariable.w3_char_rel), w3_char_rel)))),
                                               UnitSystem.METRIC));
        }

        #endregion
    }

    /// <summary>
    /// Renders the total compared with the limit as the sum of the short-term and creep
    /// deflections: wtot = d_short + d_creep.
    /// </summary>
    public class WTotDeflEquationEC23 : HtmlEquation
    {
        #region - Realitza l'equació de la suma de les fletxes tant de la part de deixebria com de la sol·licitació, per realitzar la posterior comparació amb el límit. 

        /// <summary>
        /// dShort = 10 and dCreep = 8 should be passed with wTot = 18. That value can then go to
        /// the two-number WCheckDeflEquationEC23 constructor, which labels it wtot.
        /// </summary>
        public WTotDeflEquationEC23(double dShort, double dCreep, double wTot, DocumentSettings settings, Variables vars) : base(settings, vars)
        {
            base.AddEquation(new DocumentEquationInLine

                (new DocumentDoubleValue(Variables.Variable(EnumVariable.wtot), wTot),

                new DocumentLaTeXPlus(new DocumentDoubleValue(Variables.Variable(EnumVariable.d_short), dShort), new DocumentDoubleValue(Variables.Variable(EnumVariable.d_creep), dCreep)),
                UnitSystem.METRIC));
        }

        #endregion
    }
}
