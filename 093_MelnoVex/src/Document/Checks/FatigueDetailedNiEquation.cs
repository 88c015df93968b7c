/*
 * Builds the document equations that show how the number of cycles to failure N is made up for
 * each extreme point of a fatigue result. One of three builders is chosen from the presentation
 * passed in. Each builder walks the matching intermediate result list, builds a LaTeX expression
 * tree from the stored stresses, factors and exponents, and adds one in-line equation per item.
 * The value printed on the left side comes from the stored cycle data, not from evaluating the
 * tree, so the tree only displays how that value is formed.
 */
namespace MelnoVex.Document.Checks
{
    using System;
    using System.Collections.Generic;
    using MelnoVex.Results;

    /// <summary>
    /// Class represents math equations for detailed N-i calculation.
    /// </summary>
    public class FatigueDetailedNiEquation : HtmlEquation
    {
        /// <summary>
        /// Swap references.
        /// </summary>
        public void Swap<T>(ref T lhs, ref T rhs)
        {
            // Exchanges the two variables through a temporary; the concrete builder uses it to
            // reorder its stress ratios.
            T temp;
            temp = lhs;
            lhs = rhs;
            rhs = temp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FatigueDetailedNiEquation"/> class.
        /// </summary>
        /// <param name="fatigueResultECVM">Fatigue result model.</param>
        /// <param name="documentSettings">Document settings.</param>
        /// <param name="variables">List of variables.</param>
        public FatigueDetailedNiEquation(FatigueResultEcVm fatigueResultECVM, DocumentSettings documentSettings, Variables variables, EFatiguePresentations fatiguePresentation)
            : base(documentSettings, variables)
        {
            // Shear struts and concrete share one builder and differ only in the list they pass;
            // any other presentation leaves the equation empty.
            switch (fatiguePresentation)
            {
                case EFatiguePresentations.ShearStruct:
                    this.FatigueDetailedNiEquationConcrete(fatigueResultECVM.ShearStructIntermediateResults);
                    break;
                case EFatiguePresentations.Concrete:
                    this.FatigueDetailedNiEquationConcrete(fatigueResultECVM.ConcreteIntermediateResults);
                    break;
                case EFatiguePresentations.Reinforcement:
                    this.FatigueDetailedNiEquationReinforcement(fatigueResultECVM, fatigueResultECVM.ReinforcementIntermediateResults);
                    break;
                case EFatiguePresentations.Tendon:
                    this.FatigueDetailedNiEquationTendons(fatigueResultECVM, fatigueResultECVM.TendonIntermediateResults);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds one equation per concrete extreme of the form N = 10^(14 (1 - sigma) / sqrt(1 -
        /// R)), with both terms built as ratios to the reference stress.
        /// </summary>
        private void FatigueDetailedNiEquationConcrete(IEnumerable<ConcreteData> extremes)
        {
            foreach (ConcreteData extreme in extremes)
            {
                // ---- create eq 2 ----
                var sigma1 = extreme.Sigmas.SigmaMin / extreme.Sigmas.ReferenceSigma;
                var sigma2 = extreme.Sigmas.SigmaMax / extreme.Sigmas.ReferenceSigma;
                // When SigmaMin is the smaller raw stress, the swap makes sigma1 the SigmaMax
                // ratio and sigma2 the SigmaMin ratio. Example: SigmaMin -10, SigmaMax -4 and
                // ReferenceSigma -20 give sigma1 0.5 and sigma2 0.2, which are swapped to 0.2 and
                // 0.5.
                if (extreme.Sigmas.SigmaMin < extreme.Sigmas.SigmaMax)
                {
                    this.Swap(ref sigma1, ref sigma2);
                }

                // Continuing the example, R is 0.2 / 0.5 = 0.4, and 0.5 is the value shown as the
                // stress ratio in the numerator.
                var R_sigma = sigma1 / sigma2;
                var Sigma_ref = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_cd_max_equ), sigma2);
                var R_sigma_value = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Rsigma), R_sigma);

                var One = new DocumentConstantValue(this.Variables.Variable(EnumVariable.Factor), 1.0, 0);
                var Ten = new DocumentConstantValue(this.Variables.Variable(EnumVariable.Factor), 10.0, 0);
                var Fourteen = new DocumentConstantValue(this.Variables.Variable(EnumVariable.Factor), 14.0, 0);

                // Builds the exponent bottom-up: (1 - sigma) over sqrt(1 - R), multiplied by 14,
                // then put in parentheses as the power of ten.
                var minus1_3 = new DocumentLaTeXMinus(One, Sigma_ref);
                var sqrt_nu = new DocumentLaTeXSqrt(new DocumentLaTeXMinus(One, R_sigma_value));
                var mianownik = new DocumentLaTeXfraction(minus1_3, sqrt_nu);
                var times_nom = new DocumentLaTeXTimes(Fourteen, mianownik);

                var exp_Ti = new DocumentLaTeXExp(Ten, new DocumentLaTeXparen(times_nom));
                // The left side prints the stored NumberOfCycles_Ni with the "E2" format argument;
                // it is not evaluated from the expression on the right.
                var refer_2 = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.N_of_Cycles), extreme.DataCycles.NumberOfCycles_Ni, "E2"), exp_Ti);
                this.AddEquation(refer_2);
            }

            // The reference is added once after the loop, so it appears even when the list has no
            // items.
            this.AddReference("2", "6.8.7 (6.106)");
        }

        /// <summary>
        /// Adds one equation per tendon extreme: N = N-dash times ((reference stress / gamma_sp)
        /// over (gamma_f times the stress range)) raised to the exponent K.
        /// </summary>
        private void FatigueDetailedNiEquationTendons(FatigueResultEcVm fatigueResultECVM, IEnumerable<TendonFatigueData> extremes)
        {
            foreach (TendonFatigueData extreme in extremes)
            {
                // The stress range is an absolute difference, so it does not depend on which
                // stress is larger; for example, 120 and 40 give 80.
                var deltasigma = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Detla_Sigma), Math.Abs(extreme.Sigmas.SigmaMax - extreme.Sigmas.SigmaMin));
                var sigma_ref = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_Ref), extreme.Sigmas.ReferenceSigma);
                var gamma_ff = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Gamma_FF), fatigueResultECVM.Gamma_f_fat);
                var gamma_Patl = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Gamma_P_Fat), fatigueResultECVM.Gamma_sp_fat);
                var ndash = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.NDash), extreme.Data.NDash);

                var gof = new DocumentLaTeXDivide(sigma_ref, gamma_Patl);
                var gff = new DocumentLaTeXTimes(gamma_ff, deltasigma);
                var ulamek = new DocumentLaTeXfraction(gof, gff);
                IDocumentValue exponent = null;
                // Index_k only chooses the symbol printed for the exponent; the value shown is K
                // in both branches.
                if (extreme.Data.Index_k == 1)
                {
                    exponent = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.RM), extreme.Data.K, 0);
                }
                else
                {
                    exponent = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Main_Exponent), extreme.Data.K, 0);
                }

                var power = new DocumentLaTeXPower(new DocumentLaTeXparen(ulamek), exponent);
                // As for concrete, the left side is the stored NumberOfCycles_Ni.
                var docEq2 = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.N_of_Cycles), extreme.DataCycles.NumberOfCycles_Ni, "E2"), new DocumentLaTeXTimes(ndash, power));
                this.AddEquation(docEq2);
            }
        }

        /// <summary>
        /// Same form as the tendon builder, but the bar quality factor eta is added to the
        /// denominator product and gamma_s replaces gamma_sp.
        /// </summary>
        private void FatigueDetailedNiEquationReinforcement(FatigueResultEcVm fatigueResultECVM, IEnumerable<ReinforcemenFatigueBarData> extremes)
        {
            foreach (ReinforcemenFatigueBarData extreme in extremes)
            {
                var deltasigma = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Detla_Sigma), Math.Abs(extreme.Sigmas.SigmaMax - extreme.Sigmas.SigmaMin));
                var sigma_ref = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Sigma_Ref), extreme.Sigmas.ReferenceSigma);
                var eta = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Quality_of_bar), extreme.Eta);
                var gamma_ff = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Gamma_FF), fatigueResultECVM.Gamma_f_fat);
                var gamma_sff = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Gamma_SFF), fatigueResultECVM.Gamma_s_fat);
                var ndash = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.NDash), extreme.Data.NDash);

                var gof = new DocumentLaTeXDivide(sigma_ref, gamma_sff);
                var gff = new DocumentLaTeXTimes(gamma_ff, deltasigma, eta);
                var ulamek = new DocumentLaTeXfraction(gof, gff);
                IDocumentValue exponent = null;
                if (extreme.Data.Index_k == 1)
                {
                    exponent = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.RM), extreme.Data.K, 0);
                }
                else
                {
                    exponent = new DocumentDoubleValue(this.Variables.Variable(EnumVariable.Main_Exponent), extreme.Data.K, 0);
                }

                var power = new DocumentLaTeXPower(new DocumentLaTeXparen(ulamek), exponent);
                DocumentEquationInLine docEq2 = null;
                // When the exponent's converted value is zero, the power equals one, so the left
                // side shows N-dash itself; for example, N-dash 2E6 gives N 2E6. Otherwise the
                // stored NumberOfCycles_Ni is shown.
                if (exponent.ConvertedValue.IsEquals(0))
                {
                    docEq2 = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.N_of_Cycles), ndash.ConvertedValue, "E2"), new DocumentLaTeXTimes(ndash, power));
                }
                else
                {
                    docEq2 = new DocumentEquationInLine(new DocumentDoubleValue(this.Variables.Variable(EnumVariable.N_of_Cycles), extreme.DataCycles.NumberOfCycles_Ni, "E2"), new DocumentLaTeXTimes(ndash, power));
                }

                this.AddEquation(docEq2);
            }
        }
    }
}
