/*
 * Builds the result row for one section and one load combination in the combined N, M, V and T
 * check. From the checker's result list it picks the response, interaction, shear and torsion
 * results that match the combination's type. It merges their non-conformities into EWN codes and
 * copies forces, strains, stresses and limits into fixed numbered slots. It picks the
 * reinforcement point and the tendon point with the highest check value in the interaction
 * response. It then looks up the same point indices in the plain response to fill the NM strain
 * and stress, and the larger check value becomes the overall UC.
 */
namespace MellaRia.CheckResults
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SyneLin.OpenModel;
    using SyneLin.OpenModel.Concrete;
    using SyneLin.OpenModel.Concrete.CheckResult;
    using SyneLin.OpenModel.Message;

    using JalteRex.EmdData.Interface;

    using Mapping;
    using Common;

    using Infrastructure;

    internal class XEP_InteractionCheckResults : XEP_BaseCheckResult
    {
        /// <summary>
        /// Slot indices into doubleValues. Values run from 0 to 26 in order, then Delta_Eps_sV is
        /// pinned to 28, so 27 has no name here. Delta_Eps_sT at 29 is the last of the 30 double
        /// slots given to the base constructor.
        /// </summary>
        private enum IcrType
        {
            UC = 0,
            N_Ed,
            M_Edy,
            M_Edz,
            T_Ed,
            V_Edy,
            V_Edz,
            Delta_F_TdV,
            Delta_F_TdT,
            Eps_s_NM,
            Delta_eps_s_VT,
            Eps_s,
            Sigma_s,
            Sigma_s_NM,
            Delta_Sigma_s_VT,
            Eps_s_lim,
            Sigma_s_lim,
            UC_s_NMVT,
            Eps_p_NM,
            Delta_eps_p_VT,
            Eps_p,
            Sigma_p,
            Sigma_p_NM,
            Delta_Sigma_p_VT,
            Eps_p_lim,
            Sigma_p_lim,
            UC_p_NMVT,
            Delta_Eps_sV = 28,
            Delta_Eps_sT,
        }

        /// <summary>
        /// Slot indices into stringValues; the four entries match the 4 string slots passed to the
        /// base constructor.
        /// </summary>
        private enum IcrStrType
        {
            UC_s_NMVT = 0,
            UC_p_NMVT,
            UC,
            ListEWN,
        }

        /// <summary>
        /// Every result row of this check is sized as 30 doubles and 4 strings, under the
        /// Interaction_NMVT_ULS id.
        /// </summary>
        public XEP_InteractionCheckResults()
            : base(XEP_CheckResultsId.Interaction_NMVT_ULS, 30, 4)
        {
        }

        /// <summary>
        /// Callers find the EWN list in string slot 3.
        /// </summary>
        public override int GetStringListEWNIndex()
        {
            return (int)IcrStrType.ListEWN;
        }

        protected override SectionResult CalculateAndFillValuesForSectionCombi(
            IXEP_EmdSectionData section,
            IXEP_EmdLoadCombiData lc,
            List<ConcreteCheckResults> ideaResults)
        {
            // This empty row is returned unchanged when any of the four source results is missing.
            SectionResult ret = this.CheckResultCount.CreateEmptyResult();
            CombinationType combiType = this.GetResultCombiType(lc);

            // Each query takes the first result of its kind whose combination type matches. The as
            // cast also yields null when that result is not of the expected Ec2 class.
            var respResults = (from cr in this.GetCheckResultByResultType(ideaResults, CheckResultType.Response)
                               where cr.CombiType == combiType
                               select cr).FirstOrDefault() as ConcreteULSCheckResultResponseEc2;
            var intResults = (from cr in this.GetCheckResultByResultType(ideaResults, CheckResultType.Interaction)
                              where cr.CombiType == combiType
                              select cr).FirstOrDefault() as ConcreteULSCheckResultInteractionEc2;
            var shearResults = (from cr in this.GetCheckResultByResultType(ideaResults, CheckResultType.Shear)
                                where cr.CombiType == combiType
                                select cr).FirstOrDefault() as ConcreteULSCheckResultShearEc2;
            var torsionResults = (from cr in this.GetCheckResultByResultType(ideaResults, CheckResultType.Torsion)
                                  where cr.CombiType == combiType
                                  select cr).FirstOrDefault() as ConcreteULSCheckResultTorsionEc2;

            // All four results are needed, since the steps below read from each without further
            // null checks.
            if (respResults == null || intResults == null || shearResults == null || torsionResults == null)
            {
                return ret;
            }

            // Non-conformities from all four results are gathered first and then turned into EWN
            // codes.
            List<NonConformity> nonCon = respResults.NonConformities;
            nonCon.AddRange(intResults.NonConformities);
            nonCon.AddRange(shearResults.NonConformities);
            nonCon.AddRange(torsionResults.NonConformities);

            ret.EWNCodes = XEP_EWNProvider.Instance.GetEWNCodes(nonCon);

            // Hollow-core slab members get one extra EWN code on top of those from the checker.
            if (XEP_ConcreteMemberDataFromSetupMapping.MemberTypeFromEmd() == ConcreteMemberType.SlabHollowCore)
            {
                ret.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(XEP_EWNProvider.TorsionInteractionCheckBeamAsSlabHollowCoreAsSlabEWN));
            }

            // FB_DEFNOT is passed to GetNaNValue, and the check near the end compares Delta_Eps_sT
            // against FB_DEFNOT to mark the whole row as an error.
            ret.doubleValues[(int)IcrType.Delta_Eps_sV] = intResults.Epss.GetNaNValue(FB_DEFNOT);
            ret.doubleValues[(int)IcrType.Delta_Eps_sT] = intResults.Epst.GetNaNValue(FB_DEFNOT);
 
            ret.doubleValues[(int)IcrType.Delta_F_TdV] = shearResults.Fs;
            ret.doubleValues[(int)IcrType.Delta_F_TdT] = torsionResults.Ft;

            // Without internal forces, the force slots keep their empty values. Torsion comes from
            // Mx and the two shears from Qy and Qz.
            if (intResults.InternalForces != null)
            {
                ret.doubleValues[(int)IcrType.N_Ed] = intResults.InternalForces.N;
                ret.doubleValues[(int)IcrType.M_Edy] = intResults.InternalForces.My;
                ret.doubleValues[(int)IcrType.M_Edz] = intResults.InternalForces.Mz;
                ret.doubleValues[(int)IcrType.T_Ed] = intResults.InternalForces.Mx;
                ret.doubleValues[(int)IcrType.V_Edy] = intResults.InternalForces.Qy;
                ret.doubleValues[(int)IcrType.V_Edz] = intResults.InternalForces.Qz;
            }

            ConcreteULSCheckResultResponse respIntRes = intResults.Response;
            // Stays -1 when the interaction response has no reinforcement, so the lookup below can
            // then only match a point whose index is -1.
            int maxUCIntRespReinfID = -1;
            if (respIntRes != null && respIntRes.Reinforcements.Any())
            {
                // Aggregate without a seed starts from the first point and keeps the earlier point
                // on ties, because the comparison is strict. For check values 0.4, 0.9 and 0.9 it
                // returns the second point.
                CheckResultPointReinforcement maxUcPR = respIntRes.Reinforcements.Aggregate(
                    (maxVal, r) => maxVal == null || r.CheckValue > maxVal.CheckValue ? r : maxVal);
                maxUCIntRespReinfID = maxUcPR.PointIndex;
                     
                ret.doubleValues[(int)IcrType.Delta_eps_s_VT] = maxUcPR.AddStrain;
                ret.doubleValues[(int)IcrType.Eps_s] = maxUcPR.Strain;
                ret.doubleValues[(int)IcrType.Sigma_s] = maxUcPR.Stress;
                ret.doubleValues[(int)IcrType.Delta_Sigma_s_VT] = maxUcPR.AddStress;
                ret.doubleValues[(int)IcrType.Eps_s_lim] = maxUcPR.LimStrain;
                ret.doubleValues[(int)IcrType.Sigma_s_lim] = maxUcPR.LimStress;
                ret.doubleValues[(int)IcrType.UC_s_NMVT] = maxUcPR.CheckValue;
            }

            if (respResults.Reinforcements.Any())
            {
                // The same point index is looked up in the plain response, so the strain and
                // stress from N and M alone sit next to the interaction values for that point.
                CheckResultPointReinforcement pr = respResults.Reinforcements.Where(
                    r => r.PointIndex == maxUCIntRespReinfID).FirstOrDefault();
                if (pr != null)
                {
                    ret.doubleValues[(int)IcrType.Eps_s_NM] = pr.Strain;
                    ret.doubleValues[(int)IcrType.Sigma_s_NM] = pr.Stress;
                }
            }

            int maxUCIntRespTendonsID = -1;
            if (respIntRes != null && respIntRes.Tendons.Any())
            {
                // Tendon points are picked the same way as reinforcement points: highest check
                // value, with the earlier point kept on ties.
                CheckResultPointTendon maxUcPT = respIntRes.Tendons.Aggregate(
                    (maxVal, t) => maxVal == null || t.CheckValue > maxVal.CheckValue ? t : maxVal);
                maxUCIntRespTendonsID = maxUcPT.PointIndex;
 
                ret.doubleValues[(int)IcrType.Delta_eps_p_VT] = maxUcPT.AddStrain;
                ret.doubleValues[(int)IcrType.Eps_p] = maxUcPT.Strain;
                ret.doubleValues[(int)IcrType.Sigma_p] = maxUcPT.Stress;
                ret.doubleValues[(int)IcrType.Delta_Sigma_p_VT] = maxUcPT.AddStress;
                ret.doubleValues[(int)IcrType.Eps_p_lim] = maxUcPT.LimStrain;
                ret.doubleValues[(int)IcrType.Sigma_p_lim] = maxUcPT.LimStress;
                ret.doubleValues[(int)IcrType.UC_p_NMVT] = maxUcPT.CheckValue;
            }

            if (respResults.Tendons.Any())
            {
                CheckResultPointTendon pt = respResults.Tendons.Where(
                    t => t.PointIndex == maxUCIntRespTendonsID).FirstOrDefault();
                if (pt != null)
                {
                    ret.doubleValues[(int)IcrType.Eps_p_NM] = pt.Strain;
                    ret.doubleValues[(int)IcrType.Sigma_p_NM] = pt.Stress;
                }
            }

            // The governing UC is the larger of the steel and tendon values; for example, 0.85 and
            // 0.6 give 0.85.
            ret.doubleValues[(int)IcrType.UC] = Math.Max(ret.doubleValues[(int)IcrType.UC_s_NMVT], 
                                                         ret.doubleValues[(int)IcrType.UC_p_NMVT]);

            // A missing torsion strain term replaces the governing UC with the error value. The
            // steel and tendon UCs and their strings stay as computed.
            if (ret.doubleValues[(int)IcrType.Delta_Eps_sT].IsEqual(FB_DEFNOT, 0.000001))
            {
                ret.doubleValues[(int)IcrType.UC] = UC_ERROR_VALUE;
            }

            // Strings are made after that replacement, so the UC string reflects the error value.
            ret.stringValues[(int)IcrStrType.UC_s_NMVT] = GetUCResultString(ret.doubleValues[(int)IcrType.UC_s_NMVT]);
            ret.stringValues[(int)IcrStrType.UC_p_NMVT] = GetUCResultString(ret.doubleValues[(int)IcrType.UC_p_NMVT]);
            ret.stringValues[(int)IcrStrType.UC] = GetUCResultString(ret.doubleValues[(int)IcrType.UC]);

            return ret;
        }
    }
}
