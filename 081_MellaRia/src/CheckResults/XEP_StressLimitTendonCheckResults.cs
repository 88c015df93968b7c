using System;
using System.Collections.Generic;
using System.Linq;
using MellaRia.Common;
using MellaRia.Infrastructure;
using MellaRia.Mapping;
using SyneLin.OpenModel.Concrete.CheckResult;
using JalteRex.EmdData.Interface;

namespace MellaRia.CheckResults
{
    /// <summary>
    /// Stress limitation check for prestressing tendons in one section and combination. The base is
    /// sized to 14 numeric and 4 text slots, matching the highest SLTcrType index (Mz_char = 13)
    /// and the SLTcrStrType values. Index 10 is left unassigned because N_char starts at 11.
    /// </summary>
    internal class XEP_StressLimitTendonCheckResults : XEP_BaseCheckResult
    {
        #region Own parameter and results descriptions

        /// <summary>
        /// Indexes of parameters and results displayed in the user interface 
        /// for the current selected type of the check.
        /// </summary>
        private enum SLTcrType
        {
            /// <summary>
            /// This is the unity check equal to the maximum stress ratios.
            /// </summary>
            UC,
            /// <summary>
            /// Normal force from the critial combination (maximum stress to the limit ratio).
            /// </summary>
            N,
            /// <summary>
            /// My from the critial combination (maximum stress ratio).
            /// </summary>
            My,
            /// <summary>
            /// Mz from the critial combination (maximum stress ratio).
            /// </summary>
            Mz,
            /// <summary>
            /// Maximum stress in a steel before anchoring.
            /// </summary>
            sigma_p_pa,
            /// <summary>
            /// Maximum stress preceding anchoring given in EC2 for a tendon.
            /// </summary>
            sigma_p_max,
            /// <summary>
            /// Transfer stress for a tendon after loss of initial prestressing in EC2.
            /// </summary>
            sigma_p_aa,
            /// <summary>
            /// Prestress at transfer in EC2 for a tendon after losses of initial prestressing.
            /// </summary>
            sigma_pm0,
            /// <summary>
            /// Maximum stress in characteristic combinations
            /// </summary>
            sigma_p_char,
            /// <summary>
            /// Maximum stress limit in characteristic combinations
            /// </summary>
            sigma_p_char_lim,
            /// <summary>
            /// Normal force from the critial combination (maximum stress to the limit ratio).
            /// </summary>
            N_char = 11,
            /// <summary>
            /// My from the critial combination (maximum stress ratio).
            /// </summary>
            My_char,
            /// <summary>
            /// Mz from the critial combination (maximum stress to the limit ratio).
            /// </summary>
            Mz_char
        }

        /// <summary>
        /// Indexes of parameters and results displayed in the user interface 
        /// for the current selected type of the check.
        /// </summary>
        private enum SLTcrStrType
        {
            UC = 0,          // Unity check
            State = 1,            // ULS | SLS typy
            Combi_char = 2, // Characteristic design situation
            /// <summary>
            /// Returned by GetStringListEWNIndex, so this slot must stay the last text index.
            /// </summary>
            ListEWN = 3                // List of EWN codes
        }

        #endregion

        // Constructor
        public XEP_StressLimitTendonCheckResults() : base(XEP_CheckResultsId.StressLimitation_Tendons,
          14, 4)
        {
        }

        public override int GetStringListEWNIndex()
        {
            return (int)SLTcrStrType.ListEWN;
        }

        /// <summary>
        /// Internal function which for a nordevan combination gives response to which envelop results combination
        /// belongs (for the strain limit or stress limit calculation results).
        ///
        /// Constant Idea.EnvResCombType.* id provided:
        /// 0..Raw_Value   1..Characteristic_Combination   2..Frequent_Combination   3..Quasi_Permanent_Combination
        /// 4..ULS_Combination 5..Accidental_Combination_1 6..Accidental_Combination_2   7..Seismic_Combination
        /// </summary>
        private SyneLin.OpenModel.Concrete.CheckResult.CombinationType EMDCombiTypeConvert(int combiType)
        {
            switch (combiType)
            {
                case (int)NordevanCombiTypeBase.c_eEnvelopeUls:
                case (int)NordevanCombiTypeBase.c_eLinearUls:
                case (int)NordevanCombiType.eTC_ECEN_ULS_STR_GEO_SetB:
                case (int)NordevanCombiType.eTC_ECEN_ULS_STR_GEO_SetC:
                    return CombinationType.ULS_Combination;
                case (int)NordevanCombiType.eTC_ECEN_ULS_Accidental_Psi_1:
                case (int)NordevanCombiType.eTC_ECEN_ULS_Accidental_Psi_2:
                case (int)NordevanCombiType.eTC_ECEN_ULS_Seismic:
                    return CombinationType.Accidental_Combination_1;
                case -1:
                case (int)NordevanCombiTypeBase.c_eEnvelopeSls:
                case (int)NordevanCombiTypeBase.c_eLinearSls:
                case (int)NordevanCombiType.eTC_ECEN_SLS_Characteristic:
                    return CombinationType.Characteristic_Combination;
                case (int)NordevanCombiType.eTC_ECEN_SLS_Frequent:
                    return CombinationType.Frequent_Combination;
                case (int)NordevanCombiType.eTC_ECEN_SLS_Quasi_permanent:
                    return CombinationType.QuasiPermanent;
                // Any type not listed, including unknown ints, falls back to raw values.
                default:
                    return CombinationType.Raw_Value;
            }
        }

        /// <summary>
        /// Calculates result from calculation details provided from EMD.
        /// </summary>
        private SectionResult CalculateResultForTendon(double sigma_p_pa, double sigma_p_max, double sigma_p_aa,
            double sigma_pm0, IEnumerable<ConcreteSLSCheckResultStressLimitationEc2> stressLimitTendonCheckResultsLst,
            IXEP_EmdLoadCombiData lc)
        {
            // The result starts with the error UC, a NOT OK string and the anchoring warnings. It
            // keeps these unless the UC step below is reached.
            SectionResult result = CreateResult(sigma_p_pa, sigma_p_max, sigma_p_aa, sigma_pm0);

            // char 
            IEnumerable<ConcreteSLSCheckResultStressLimitationEc2> charTend = stressLimitTendonCheckResultsLst.Where(stressRes => IsCombiTypeCharacteristic(stressRes.CombiType) && stressRes.TypeCheck == TypeSLSLimitStressCheck.maximum_stress_in_tendons_EN_1992_1_1_7_2_5_NA);
            // Aggregate without a seed throws on an empty sequence. With no characteristic tendon
            // result, the error UC from CreateResult is returned unchanged.
            if (!charTend.Any()) return result;

            // This picks the highest stress-to-limit ratio. Ties keep the earlier entry. A NaN
            // ratio never wins the comparison, so it never replaces the current maximum.
            ConcreteSLSCheckResultStressLimitationEc2 c = charTend.Aggregate((maxVal, r) => (maxVal == null || (r.Stress / r.LimitStress) > (maxVal.Stress / maxVal.LimitStress)) ? r : maxVal);
            if (c != null)
            {
                result.doubleValues[(int)SLTcrType.N_char] = c.InternalForces.N;
                result.doubleValues[(int)SLTcrType.My_char] = c.InternalForces.My;
                result.doubleValues[(int)SLTcrType.Mz_char] = c.InternalForces.Mz;
                result.doubleValues[(int)SLTcrType.sigma_p_char] = c.Stress.GetNaNValue();
                result.doubleValues[(int)SLTcrType.sigma_p_char_lim] = c.LimitStress.GetNaNValue();
                result.stringValues[(int)SLTcrStrType.Combi_char] = GetStateFromCombiType(c.CombiType.ToString(), lc.CombiType);
            }

            // main values
            IEnumerable<ConcreteSLSCheckResultStressLimitationEc2> tend = stressLimitTendonCheckResultsLst.Where(stressRes => stressRes.CombiType == EMDCombiTypeConvert(lc.CombiType));
            // When nothing matches the converted combination type, the forces, state and warnings
            // stay at their empty defaults. The UC is still computed.
            ConcreteSLSCheckResultStressLimitationEc2 ca = tend.Count() > 0 ? tend.Aggregate((maxVal, r) => (maxVal == null || (r.Stress / r.LimitStress) > (maxVal.Stress / maxVal.LimitStress)) ? r : maxVal) : null;
            if (ca != null)
            {
                result.doubleValues[(int)SLTcrType.N] = ca.InternalForces.N;
                result.doubleValues[(int)SLTcrType.My] = ca.InternalForces.My;
                result.doubleValues[(int)SLTcrType.Mz] = ca.InternalForces.Mz;
                result.stringValues[(int)SLTcrStrType.State] = GetStateFromCombiType(ca.CombiType.ToString(), lc.CombiType);
                result.EWNCodes.AddRange(XEP_EWNProvider.Instance.GetEWNCodes(ca.NonConformities));
            }

            // calculation of UC - result of the unity check as a result of positions stress and analogue prestress check
            double sigma_p_char_max = result.doubleValues[(int)SLTcrType.sigma_p_char];
            double sigma_p_char_lim = result.doubleValues[(int)SLTcrType.sigma_p_char_lim];
            // UC is the largest of three ratios. For example, 1400/1476 = 0.949, 1400/1360 = 1.029
            // and 1100/1200 = 0.917 give UC 1.029. A zero characteristic limit makes that term
            // count as 0. A zero sigma_p_max or sigma_pm0 gives the error value instead.
            double ucP = sigma_p_max.IsEqual(0) || sigma_pm0.IsEqual(0) ? (UC_ERROR_VALUE) : (Math.Max(Math.Max(sigma_p_pa / sigma_p_max, sigma_p_aa / sigma_pm0), sigma_p_char_lim.IsEqual(0) ? 0 : (sigma_p_char_max / sigma_p_char_lim)));
            result.doubleValues[(int)SLTcrType.UC] = ucP;
            result.stringValues[(int)SLTcrStrType.UC] = GetUCResultString(ucP);
            return result;
        }

        protected override SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData combi, List<ConcreteCheckResults> ideaResults)
        {
            SectionResult result = CheckResultCount.CreateEmptyResult();

            List<ConcreteCheckResultBase> sltCheckResResult = GetCheckResultByResultType(ideaResults, CheckResultType.StressLimitationEc2);
            // With no stress limitation results there is nothing to check, so the empty result is
            // returned.
            if (sltCheckResResult == null) return result;
            // The direct cast throws InvalidCastException if any returned entry is not of this
            // type.
            List<ConcreteSLSCheckResultStressLimitationEc2> stressLimitCheckResults = sltCheckResResult.ConvertAll(r => (ConcreteSLSCheckResultStressLimitationEc2)r);

            // Only tendons whose bars lie in this section take part.
            List<IXEP_EmdTendonData> tendonBars = XEP_EmdDir.GetData().TendonFile.GetTendonBars().Where(t => t.SectionID == section.ID).ToList();
            // there is at least on tendon in the section, stress results exist
            if (tendonBars.Any() && stressLimitCheckResults.Any())
            {
                IXEP_EmdSetupData setup = XEP_EmdDir.GetData().SetupFile.GetSetupData();
                IXEP_EmdSetupNAData setupNA = XEP_EmdDir.GetData().SetupNAFile.GetSetupNAData();
                // k1 is the first list entry and k4 the second. A missing entry becomes 0, which
                // drives the limit below toward zero.
                double k1 = setupNA.k_5_10_2_1_1_k_1_lst.Count != 0 ? setupNA.k_5_10_2_1_1_k_1_lst[0] : 0;
                double k4 = setupNA.k_5_10_2_1_1_k_1_lst.Count > 1 ? setupNA.k_5_10_2_1_1_k_1_lst[1] : 0;

                List<SectionResult> allTendonResults = new List<SectionResult>();
                for (int iTen = 0; iTen < tendonBars.Count; iTen++)
                {
                    IXEP_EmdTendonData tendon = tendonBars[iTen];
                    var tendonDirectory = XEP_EmdDir.GetTendon(tendon.TendonLink);
                    // One missing tendon directory abandons the whole section, discarding tendons
                    // already evaluated.
                    if (tendonDirectory == null) return CheckResultCount.CreateEmptyResult();   // Empty result

                    int tendonSectionID = tendon.TendonSectionID;
                    // Only the first record that matches both the tendon section and this
                    // combination is used.
                    IXEP_EmdTendonStressData stress = (from t in tendonDirectory.TendonStressesFile.GetTendonStresses() where t.SectionID == tendonSectionID && t.LcID == combi.ID select t).ToList().FirstOrDefault();
                    IXEP_EmdTendonLossesData losses = (from t in tendonDirectory.TendonLossesFile.GetTendonLosses() where t.SectionID == tendonSectionID && t.LcID == combi.ID select t).ToList().FirstOrDefault();
                    // A tendon without a stress or losses record for this combination is left out.
                    if (stress == null || losses == null) continue;

                    // geometry - read material
                    IXEP_EmdTendonGeomData geometry = tendonDirectory.TendonGeomFile.GetTendonData();
                    string matName = XEP_EmdDir.GetData().MaterialEmdFile.GetMaterialName4MaterialIDOrName(geometry.RefMaterial);
                    var material = (from mat in XEP_EmdDir.GetData().MaterialEmdFile.GetPrestressMaterialsList() where mat.Name == matName select mat).FirstOrDefault();
                    // If no prestress material matches the name, fpk and fp01k stay 0. The limits
                    // then become 0, and the UC step reports the error value.
                    double fpk = 0;
                    double fp01k = 0;
                    if (material != null)
                    {
                        fpk = material.fpk;
                        fp01k = material.fp01k;
                    }

                    // calculation
                    double sigma_p_pa = stress.SAT;          // stress preceding anchoring - Ep*ka
                    double sigma_p_ai = losses.Anchorage_loss;// stress drop due to initial losses of anchoring
                    // With measured jacking forces the limit is k_5_10_2_1_2 * fp01k. Otherwise it
                    // is the smaller of k1*fpk and k4*fp01k. For example, 0.8*1860 = 1488 and
                    // 0.9*1640 = 1476 give 1476.
                    double sigma_p_max = setup.MeasJackingForces ? (setupNA.k_5_10_2_1_2 * fp01k) : (Math.Min(k1 * fpk, k4 * fp01k));
                    double sigma_p_aa = sigma_p_pa;

                    // sigma_pm0 is the smaller of k7*fpk and k8*fp01k.
                    var sigma_pm0 = Math.Min(setupNA.k_5_10_3_2_k_7 * fpk, setupNA.k_5_10_3_2_k_8 * fp01k);

                    // generate a result for a tendon
                    SectionResult T_result = CalculateResultForTendon(sigma_p_pa, sigma_p_max, sigma_p_aa, sigma_pm0, stressLimitCheckResults, combi);

                    // map a EWN
                    T_result.EWNCodes.AddRange(XEP_EWNProvider.Instance.GetEWNCodes(stressLimitCheckResults.FirstOrDefault()?.NonConformities));

                    // store UC from a tendon only 
                    allTendonResults.Add(T_result);
                }

                // aggregate max value from all tendons, store also its properties
                if (allTendonResults.Any())
                {
                    // Index 0 is the UC. The tendon with the highest UC supplies the whole section
                    // result, and ties keep the earlier tendon.
                    result = allTendonResults.Aggregate((maxVal, r) => (maxVal == null || (r.doubleValues[0] > maxVal.doubleValues[0])) ? r : maxVal);
                }

                // all tendons behind a strSectionName are calculated
            }

            return result;
        }

        public override SectionResult ErrorResultForSectionCombi(List<Guid> ewnIds)
        {
            return base.ErrorResultForSectionCombi(ewnIds);
        }
        public override SectionResult NoCalcResultForSectionCombi(List<Guid> ewnIds)
        {
            return base.NoCalcResultForSectionCombi(ewnIds);
        }

        // helper function creating result
        private SectionResult CreateResult(double sigma_p_pa, double sigma_p_max, double sigma_p_aa, double sigma_pm0)
        {
            SectionResult result = CheckResultCount.CreateEmptyResult();
            result.doubleValues[(int)SLTcrType.UC] = UC_ERROR_VALUE;
            result.doubleValues[(int)SLTcrType.sigma_p_pa] = sigma_p_pa;
            result.doubleValues[(int)SLTcrType.sigma_p_max] = sigma_p_max;
            result.doubleValues[(int)SLTcrType.sigma_p_aa] = sigma_p_aa;
            result.doubleValues[(int)SLTcrType.sigma_pm0] = sigma_pm0;
            result.stringValues[(int)SLTcrStrType.UC] = S_NOT_OK;
            // A warning is raised only when the stress strictly exceeds its limit. Equality
            // passes.
            if (sigma_p_pa > sigma_p_max) result.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(XEP_EWNProvider.StressPriorAnchoringEWN));
            if (sigma_p_aa > sigma_pm0) result.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(XEP_EWNProvider.StressAfterAnchoringEWN));
            return result;
        }
    }
}
