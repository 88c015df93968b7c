/*
 * Turns the concrete capacity and response-ratio check results for one section and load
 * combination into a flat record of 37 numbers and 6 strings.
 * CalculateAndFillValuesForSectionCombi picks the capacity and response results whose combination
 * type matches the load combination. It copies resistances, internal forces and extreme strains
 * and stresses into indexed slots, then derives utilisations as value over limit and takes their
 * maxima. The error and no-calculation variants start from the base-class records and overwrite
 * only the five utilisation slots. The two private enums fix the slot layout, and the constructor
 * sizes the arrays from them.
 */
using MellaRia.Infrastructure;
using MellaRia.Mapping;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete.CheckResult;
using System;
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdData.Interface;
using static MellaRia.Common.Extensions;

namespace MellaRia.CheckResults
{
    /// <summary>
    /// Capacity check results
    /// </summary>
    internal class XEP_CapacityCheckResults : XEP_BaseCheckResult
    {
        /// <summary>
        /// Xep capacity check results ctor
        /// </summary>
        public XEP_CapacityCheckResults() : base(XEP_CheckResultsId.CapacityCheck_NM_ULS, (int)CcrType.N_Edz_tot + 1,
                                                 (int)CcrStrType.ListEWN + 1)
        { }

        /// <summary>
        /// Reports slot 5 as the one for the EWN list; the constructor sizes the string array as
        /// ListEWN + 1 = 6, so this slot always exists.
        /// </summary>
        public override int GetStringListEWNIndex()
        {
            return (int)CcrStrType.ListEWN;
        }

        /// <summary>
        /// Fills one record in three stages: capacity values, then response values, then
        /// utilisations and strings. A missing or mistyped result ends the method early, so later
        /// slots keep the values from CreateEmptyResult.
        /// </summary>
        protected override SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData lc, List<ConcreteCheckResults> ideaResults)
        {
            SectionResult result = CheckResultCount.CreateEmptyResult();

            // Both lookups below use this same combination type, so the capacity and response
            // values always describe the same combination.
            CombinationType combiType = GetResultCombiType(lc);

            // If no capacity result exists, the record is returned with no slots filled and
            // without EWN codes.
            List<ConcreteCheckResultBase> capacityCheckResults = GetCheckResultByResultType(ideaResults, CheckResultType.Capacity);
            if (capacityCheckResults == null)
            {
                return result;
            }

            // Only the first result with a matching combination type is used; any later duplicates
            // are ignored.
            var capacity = capacityCheckResults
                           .FirstOrDefault(cr => cr.CombiType == combiType);

            // The `is` check comes before the `as` cast below, so cap can never be null there.
            if (capacity == null || !(capacity is ConcreteULSCheckResultDiagramCapacityEc2))
            {
                return result;
            }

            var cap = capacity as ConcreteULSCheckResultDiagramCapacityEc2;

            // The plus resistances come from Fu2 and the minus resistances come from Fu1.
            result.doubleValues[(int)CcrType.N_Rd_plus] = cap.Fu2.N;
            result.doubleValues[(int)CcrType.M_Rdy_plus] = cap.Fu2.My;
            result.doubleValues[(int)CcrType.M_Rdz_plus] = cap.Fu2.Mz;

            result.doubleValues[(int)CcrType.N_Rd_minus] = cap.Fu1.N;
            result.doubleValues[(int)CcrType.M_Rdy_minus] = cap.Fu1.My;
            result.doubleValues[(int)CcrType.M_Rdz_minus] = cap.Fu1.Mz;

            result.doubleValues[(int)CcrType.N_Ed] = cap.InternalForces.N;
            result.doubleValues[(int)CcrType.M_Edy] = cap.InternalForces.My;
            result.doubleValues[(int)CcrType.M_Edz] = cap.InternalForces.Mz;

            // UC_diagram is written here and written again further down with the same CheckValue.
            // That way the record still holds it if the response lookup returns early.
            result.doubleValues[(int)CcrType.UC_diagram] = cap.CheckValue;

            // If this lookup fails, the capacity slots are already filled, but the UC slots, the
            // strings and the EWN codes are left unset.
            List<ConcreteCheckResultBase> responseCheckResults = GetCheckResultByResultType(ideaResults, CheckResultType.ResponseRatio);
            if (responseCheckResults == null)
            {
                return result;
            }

            var response = responseCheckResults
                           .FirstOrDefault(cr => cr.CombiType == combiType);

            if (response == null || !(response is ConcreteULSCheckResultResponseEc2))
            {
                return result;
            }

            var resp = response as ConcreteULSCheckResultResponseEc2;
            result.doubleValues[(int)CcrType.X] = resp.Xu;
            result.doubleValues[(int)CcrType.D] = resp.D;
            result.doubleValues[(int)CcrType.Z] = resp.Z;

            result.doubleValues[(int)CcrType.N_ed_tot] = resp.InternalForces.N;
            result.doubleValues[(int)CcrType.N_Edy_tot] = resp.InternalForces.My;
            result.doubleValues[(int)CcrType.N_Edz_tot] = resp.InternalForces.Mz;

            // Each Aggregate below starts from the first element, so the null test in its lambda
            // never fires once Any() has passed.
            if (resp.Concrete.Any())
            {
                // The strain minimum and the stress minimum are searched separately and may be
                // different points. Each limit is read from the point that gave its value.
                var minEpsConcrete = resp.Concrete.Aggregate((minVal, c) =>
                    ((minVal == null) || (c.Strain < minVal.Strain)) ? c : minVal);

                var minSigmaConcrete = resp.Concrete.Aggregate((minVal, c) =>
                    ((minVal == null) || (c.Stress < minVal.Stress)) ? c : minVal);

                result.doubleValues[(int)CcrType.Eps_cc] = minEpsConcrete.Strain;
                result.doubleValues[(int)CcrType.Sigma_cc] = minSigmaConcrete.Stress;

                result.doubleValues[(int)CcrType.Eps_cc_lim] = minEpsConcrete.LimStrain;
                result.doubleValues[(int)CcrType.Sigma_cc_lim] = minSigmaConcrete.LimStress;
            }
            // Compression and tension are split by sign. Negative values pick the most negative
            // point and positive values pick the largest. For example, bar strains of -1.2e-3,
            // 0.5e-3 and 2.0e-3 give Eps_sc = -1.2e-3 and Eps_st = 2.0e-3.
            if (resp.Reinforcements.Any())
            {
                var minCompStrainReinf = resp.Reinforcements.Any(r => r.Strain < 0) ? resp.Reinforcements.Where(r => r.Strain < 0)
                                       .Aggregate((minVal, r) => ((minVal == null) || (r.Strain < minVal.Strain)) ? r : minVal) : null;

                var minCompStressReinf = resp.Reinforcements.Any(r => r.Stress < 0) ? resp.Reinforcements.Where(r => r.Stress < 0)
                                       .Aggregate((minVal, r) => ((minVal == null) || (r.Stress < minVal.Stress)) ? r : minVal) : null;

                var maxCompStrainReinf = resp.Reinforcements.Any(r => r.Strain > 0) ? resp.Reinforcements.Where(r => r.Strain > 0)
                                       .Aggregate((minVal, r) => ((minVal == null) || (r.Strain > minVal.Strain)) ? r : minVal) : null;

                var maxCompStressReinf = resp.Reinforcements.Any(r => r.Stress > 0) ? resp.Reinforcements.Where(r => r.Stress > 0)
                                       .Aggregate((minVal, r) => ((minVal == null) || (r.Stress > minVal.Stress)) ? r : minVal) : null;

                // A slot pair stays untouched when no bar has a value of that sign, for example
                // Eps_sc when every bar strain is zero or positive.
                if (minCompStrainReinf != null)
                {
                    result.doubleValues[(int)CcrType.Eps_sc] = minCompStrainReinf.Strain;
                    result.doubleValues[(int)CcrType.Eps_sc_lim] = minCompStrainReinf.LimStrain;
                }

                if (minCompStressReinf != null)
                {
                    result.doubleValues[(int)CcrType.Sigma_sc] = minCompStressReinf.Stress;
                    result.doubleValues[(int)CcrType.Sigma_sc_lim] = minCompStressReinf.LimStress;
                }

                if (maxCompStrainReinf != null)
                {
                    result.doubleValues[(int)CcrType.Eps_st] = maxCompStrainReinf.Strain;
                    result.doubleValues[(int)CcrType.Eps_st_lim] = maxCompStrainReinf.LimStrain;
                }

                if (maxCompStressReinf != null)
                {
                    result.doubleValues[(int)CcrType.Sigma_st] = maxCompStressReinf.Stress;
                    result.doubleValues[(int)CcrType.Sigma_st_lim] = maxCompStressReinf.LimStress;
                }
            }

            if (resp.Tendons.Any())
            {
                // For tendons only points with positive strain or stress are searched. The strain
                // point supplies Eps_tt_lim and the stress point supplies Sigma_tt_lim.
                var maxTension = resp.Tendons.Any(t => t.Strain > 0) ? resp.Tendons.Where(t => t.Strain > 0)
                                       .Aggregate((maxVal, t) => ((maxVal == null) || (t.Strain > maxVal.Strain)) ? t : maxVal) : null;

                var maxForce = resp.Tendons.Any(t => t.Stress > 0) ? resp.Tendons.Where(t => t.Stress > 0)
                                       .Aggregate((maxVal, t) => ((maxVal == null) || (t.Stress > maxVal.Stress)) ? t : maxVal) : null;

                if (maxTension != null)
                {
                    result.doubleValues[(int)CcrType.Eps_tt] = maxTension.Strain;
                    result.doubleValues[(int)CcrType.Eps_tt_lim] = maxTension.LimStrain;
                }

                if (maxForce != null)
                {
                    result.doubleValues[(int)CcrType.Sigma_tt] = maxForce.Stress;
                    result.doubleValues[(int)CcrType.Sigma_tt_lim] = maxForce.LimStress;
                }
            }

            // Each utilisation is the value divided by its limit, and it becomes 0.0 when
            // IsEqual(0.0, 1e-06) reports the limit as zero. For example, Eps_cc = -2.0e-3 over
            // Eps_cc_lim = -3.5e-3 gives 0.571.
            double ucEcc = result.doubleValues[(int)CcrType.Eps_cc_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Eps_cc] / result.doubleValues[(int)CcrType.Eps_cc_lim];

            double ucEst = result.doubleValues[(int)CcrType.Eps_st_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Eps_st] / result.doubleValues[(int)CcrType.Eps_st_lim];

            double ucEsc = result.doubleValues[(int)CcrType.Eps_sc_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Eps_sc] / result.doubleValues[(int)CcrType.Eps_sc_lim];

            double ucEtt = result.doubleValues[(int)CcrType.Eps_tt_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Eps_tt] / result.doubleValues[(int)CcrType.Eps_tt_lim];

            // Concrete, compressed steel, tensioned steel and tendon strain ratios are combined
            // into a single maximum.
            double ucEpsMax = Math.Max(Math.Max(ucEcc, ucEst), Math.Max(ucEsc, ucEtt));

            //Stress
            double ucScc = result.doubleValues[(int)CcrType.Sigma_cc_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Sigma_cc] / result.doubleValues[(int)CcrType.Sigma_cc_lim];

            double ucSsc = result.doubleValues[(int)CcrType.Sigma_sc_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Sigma_sc] / result.doubleValues[(int)CcrType.Sigma_sc_lim];

            double ucSst = result.doubleValues[(int)CcrType.Sigma_st_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Sigma_st] / result.doubleValues[(int)CcrType.Sigma_st_lim];

            double ucStt = result.doubleValues[(int)CcrType.Sigma_tt_lim].IsEqual(0.0, 1e-06) ? 0.0 :
                           result.doubleValues[(int)CcrType.Sigma_tt] / result.doubleValues[(int)CcrType.Sigma_tt_lim];

            // Built the same way as the strain maximum, using the four stress ratios.
            double ucSigmaMax = Math.Max(Math.Max(ucScc, ucSsc), Math.Max(ucSst, ucStt));

            // With no concrete, reinforcement or tendon points, both maxima are replaced by
            // NcalcCheck from the setup data instead of the zero ratios above.
            if (!resp.Concrete.Any() && !resp.Reinforcements.Any() && !resp.Tendons.Any())
            {
                var memberData = XEP_EmdDir.GetData().SetupFile.GetSetupData();
                ucEpsMax = memberData.NcalcCheck;
                ucSigmaMax = memberData.NcalcCheck;
            }

            // The overall section utilisation is the largest of the diagram check value, the
            // strain maximum and the stress maximum.
            double ucEpsSigMax = Math.Max(ucSigmaMax, ucEpsMax);
            double ucDiagram = ((ConcreteCheckResultBase)cap).CheckValue;

            double ucSectionMax = Math.Max(ucDiagram, ucEpsSigMax);

            result.doubleValues[(int)CcrType.UC] = ucSectionMax;
            result.doubleValues[(int)CcrType.UC_eps] = ucEpsMax;
            result.doubleValues[(int)CcrType.UC_sigma] = ucSigmaMax;
            result.doubleValues[(int)CcrType.UC_diagram] = ucDiagram;
            result.doubleValues[(int)CcrType.UC_sigma_eps] = ucEpsSigMax;

            // Each utilisation is also turned into a string by the base-class helper
            // GetUCResultString.
            result.stringValues[(int)CcrStrType.UC] = GetUCResultString(ucSectionMax);
            result.stringValues[(int)CcrStrType.UC_diagram] = GetUCResultString(ucDiagram);
            result.stringValues[(int)CcrStrType.UC_sigma] = GetUCResultString(ucSigmaMax);
            result.stringValues[(int)CcrStrType.UC_epsilon] = GetUCResultString(ucEpsMax);
            result.stringValues[(int)CcrStrType.Method] = CheckMethodToString();

            // The capacity and response non-conformities are merged into one list before it is
            // converted to EWN codes.
            var nonConformities = ((ConcreteCheckResultBase)cap).NonConformities;
            nonConformities.AddRange(((ConcreteCheckResultBase)resp).NonConformities);
            result.EWNCodes = XEP_EWNProvider.Instance.GetEWNCodes(nonConformities);

            return result;
        }

        /// <summary>
        /// helper function
        /// </summary>
        /// <param name="ewnIds"> list of EWNIds </param>
        /// <returns></returns>
        public override SectionResult ErrorResultForSectionCombi(List<Guid> ewnIds)
        {
            SectionResult result = base.ErrorResultForSectionCombi(ewnIds);

            result.doubleValues[(int)CcrType.UC] = UC_ERROR_VALUE;

            result.doubleValues[(int)CcrType.UC_sigma] = UC_ERROR_VALUE;
            result.doubleValues[(int)CcrType.UC_eps] = UC_ERROR_VALUE;
            result.doubleValues[(int)CcrType.UC_diagram] = UC_ERROR_VALUE;
            result.doubleValues[(int)CcrType.UC_sigma_eps] = UC_ERROR_VALUE;

            return result;
        }

        /// <summary>
        /// Creates empty result for section combination where load combi was skipped
        /// </summary>
        /// <param name="ewnIds"> list of EWNIds </param>
        /// <returns></returns>
        public override SectionResult NoCalcResultForSectionCombi(List<Guid> ewnIds)
        {
            SectionResult result = base.NoCalcResultForSectionCombi(ewnIds);
            result.doubleValues[(int)CcrType.UC] = 0.0;

            result.doubleValues[(int)CcrType.UC_sigma] = 0.0;
            result.doubleValues[(int)CcrType.UC_eps] = 0.0;
            result.doubleValues[(int)CcrType.UC_diagram] = 0.0;
            result.doubleValues[(int)CcrType.UC_sigma_eps] = 0.0;

            return result;
        }

        /// <summary>
        /// Maps the Method value from the member setup data to a short label. Values 0 to 4 have
        /// labels; any other value gives an empty string.
        /// </summary>
        private string CheckMethodToString()
        {
            var checkMethod = XEP_EmdDir.GetData().MemberDataFromSetupFile.GetMemberDataFromSetupData().Method;
            switch (checkMethod)
            {
                case 0:
                    return "Nu";

                case 1:
                    return "Mu";

                case 2:
                    return "NuMu";

                case 3:
                    return "Muy";

                case 4:
                    return "Muz";

                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Indexes into stringValues. ListEWN must stay the last member, because both the array
        /// size and GetStringListEWNIndex depend on it.
        /// </summary>
        private enum CcrStrType : int
        {
            UC = 0,
            UC_diagram = 1,
            UC_sigma = 2,
            UC_epsilon = 3,
            Method = 4,
            ListEWN = 5,
        }

        /// <summary>
        /// Indexes into doubleValues, which has N_Edz_tot + 1 = 37 slots. Index 33 has no member,
        /// so slot 33 is never written here.
        /// </summary>
        private enum CcrType : int
        {
            UC = 0,
            N_Rd_plus = 1,
            M_Rdy_plus = 2,
            M_Rdz_plus = 3,
            N_Rd_minus = 4,
            M_Rdy_minus = 5,
            M_Rdz_minus = 6,
            N_Ed = 7,
            M_Edy = 8,
            M_Edz = 9,
            UC_sigma = 10,
            UC_eps = 11,
            UC_diagram = 12,
            UC_sigma_eps = 13,
            X = 14,
            D = 15,
            Z = 16,
            Eps_cc = 17,
            Eps_sc = 18,
            Eps_st = 19,
            Eps_cc_lim = 20,
            Eps_sc_lim = 21,
            Eps_st_lim = 22,
            Sigma_cc = 23,
            Sigma_sc = 24,
            Sigma_st = 25,
            Sigma_cc_lim = 26,
            Sigma_sc_lim = 27,
            Sigma_st_lim = 28,
            Sigma_tt = 29,
            Sigma_tt_lim = 30,
            Eps_tt = 31,
            Eps_tt_lim = 32,
            /// <summary>
            /// These three slots hold the response result's N, My and Mz, in that order.
            /// </summary>
            N_ed_tot = 34,
            N_Edy_tot = 35,
            N_Edz_tot = 36,
        }
    }
}
