/*
 * Turns the concrete check results calculated for one section and one load combination into a
 * SectionResult. The result holds numbered double and string slots and a list of EWN codes. The
 * shear and torsion class takes the first shear, torsion and interaction result, copies their
 * values into the slots and works out the unity checks. The overall UC is the largest of these
 * checks. The stress limitation class first rebuilds a map of reinforcement stress limits, keyed
 * by bar position, for the current section. It then picks the governing concrete and reinforcement
 * results and combines their unity checks. In both classes private enums give the slot indices,
 * and the base constructor receives the slot counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MellaRia.Common;
using MellaRia.Infrastructure;
using MellaRia.Mapping;
using SyneLin.OpenModel;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Message;
using SyneLin.OpenModel.Result;
using IdeaModel = SyneLin.OpenModel.Model;
using JalteRex.EmdData.Interface;
using SyneLin.OpenModel.Concrete.CheckResult;
using SyneLin.OpenModel.Concrete;
using JalteRex;


namespace MellaRia.CheckResults
{

    internal class XEP_ShearTorsionCheckResults : XEP_BaseCheckResult
    {
        #region GetStringCR list


        /// <summary>
        /// Indexes into result.doubleValues. Slots 7 and 39 have no member, and slot 37 is written
        /// by number with the shear lever arm Z.
        /// </summary>
        enum StcrType
        {
            UC = 0,
            UCV = 1,
            UCT = 2,
            UC_V_T = 3,
            UC_V_T_con = 4,
            UC_V_T_long = 5,
            UC_V_T_shear = 6,
            D = 8,
            A_swm = 9,
            Theta = 10,
            Bw = 11,
            Bw1 = 12,
            V_Rdc = 13,
            V_Rdmax = 14,
            V_Rds = 15,
            V_Rd = 16,
            N_Ed = 17,
            V_Edy = 18,
            V_Edz = 19,
            V_Ed = 20,
            T_Ed = 21,
            U_k = 22,
            A_k = 23,
            A_sl = 24,
            A_sp = 25,
            T_Rdc = 26,
            T_Rdmax = 27,
            T_Rds = 28,
            T_Rd = 29,
            Equation_6_29 = 30,
            Equation_6_31 = 31,
            F_sl = 32,
            F_sl_lim = 33,
            F_sw = 34,
            F_sw_lim = 35,
            T_ef = 36,
            A_swtm = 38,
        }

        /// <summary>
        /// Indexes into result.stringValues. ListEWN is the last slot, and GetStringListEWNIndex
        /// reports it as the slot for the EWN list.
        /// </summary>
        enum StcrStrType
        {
            UC = 0,
            UCV = 1,
            UC_V_T = 2,
            UCT = 3,
            UC_V_T_con = 4,
            UC_V_T_long = 5,
            UC_V_T_shear = 6,
            ListEWN = 7,
        }


        #endregion

        /// <summary>
        /// 40 double slots (0 to 39) cover the highest index used, A_swtm at 38. There are 8 string
        /// slots, one for each StcrStrType member.
        /// </summary>
        public XEP_ShearTorsionCheckResults() : base(XEP_CheckResultsId.ShearAndTorsion_VT_ULS, 40, (int)StcrStrType.ListEWN + 1)
        { }

        public override int GetStringListEWNIndex()
        {
            return (int)StcrStrType.ListEWN;
        }

        /// <summary>
        /// Returns the empty result unchanged unless all three result kinds are present and the
        /// first of each has the expected concrete type. Otherwise it fills the forces, resistances
        /// and unity checks, then gathers the nonconformities of all three results into EWN codes.
        /// </summary>
        protected override SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData combi, List<ConcreteCheckResults> ideaResults)
        {
            SectionResult result = CheckResultCount.CreateEmptyResult();

            List<ConcreteCheckResultBase> shearResults = GetCheckResultByResultType(ideaResults, CheckResultType.Ec2_ULS_Shear);
            List<ConcreteCheckResultBase> torsonResults = GetCheckResultByResultType(ideaResults, CheckResultType.Ec2_ULS_Torsion);
            List<ConcreteCheckResultBase> iteracionResults = GetCheckResultByResultType(ideaResults, CheckResultType.Ec2_ULS_InteractionTorsionShear);

            // The null test covers a lookup that returns no list. An empty list passes this test,
            // but FirstOrDefault then gives null, which the next check catches.
            if (shearResults == null || torsonResults == null || iteracionResults == null)
            {
                return result;
            }

            // Only the first result of each kind is used. The as-casts give null for results of
            // another type, and the method then returns the empty result.
            var shearRes = shearResults.FirstOrDefault() as ConcreteULSCheckResultShearEc2;
            var torsionRes = torsonResults.FirstOrDefault() as ConcreteULSCheckResultTorsionEc2;
            var interactionRes = iteracionResults.FirstOrDefault() as ConcreteULSCheckResultInteractionEc2;

            if (shearRes == null || torsionRes == null || interactionRes == null)
                return result;

            ResultOfInternalForces intForces = shearRes.InternalForces;
            // Without internal forces, the N, V and T slots keep their values from
            // CreateEmptyResult.
            if (intForces != null)
            {
                result.doubleValues[(int)StcrType.N_Ed] = intForces.N;
                result.doubleValues[(int)StcrType.V_Edy] = intForces.Qy;
                result.doubleValues[(int)StcrType.V_Edz] = intForces.Qz;
                result.doubleValues[(int)StcrType.T_Ed] = intForces.Mx;
            }
            result.doubleValues[(int)StcrType.V_Ed] = shearRes.Ved;
            result.doubleValues[(int)StcrType.D] = shearRes.D;
            result.doubleValues[(int)StcrType.A_swm] = shearRes.Asw;
            result.doubleValues[(int)StcrType.Theta] = shearRes.Theta;
            result.doubleValues[(int)StcrType.Bw] = shearRes.Bw;
            result.doubleValues[(int)StcrType.Bw1] = shearRes.Bw;
            result.doubleValues[(int)StcrType.V_Rdc] = shearRes.Vrdc;
            result.doubleValues[(int)StcrType.V_Rdmax] = shearRes.Vrdmax;
            result.doubleValues[(int)StcrType.V_Rds] = shearRes.Vrds;
            result.doubleValues[(int)StcrType.V_Rd] = shearRes.Vrd;
            result.doubleValues[37] = shearRes.Z;
            // For a beam taken as a hollow core, the torsion and interaction slots are left
            // unfilled. Torsion and the interaction checks are then treated as zero.
            bool isBeamAsHollowCore = XEP_ConcreteMemberDataFromSetupMapping.MemberTypeFromEmd() == ConcreteMemberType.BeamAsHollowCore;
            double torsionInteractionCheckBeamAsSlabHollowCore = 0;

            if (!isBeamAsHollowCore)
            {

                result.doubleValues[(int)StcrType.U_k] = torsionRes.Uk;
                result.doubleValues[(int)StcrType.A_k] = torsionRes.Ak;
                result.doubleValues[(int)StcrType.A_sl] = torsionRes.Asl;
                result.doubleValues[(int)StcrType.A_sp] = torsionRes.Asp;
                result.doubleValues[(int)StcrType.T_Rdc] = torsionRes.Trdc;
                result.doubleValues[(int)StcrType.T_Rdmax] = torsionRes.Trdmax;
                result.doubleValues[(int)StcrType.T_Rds] = torsionRes.Trds;
                result.doubleValues[(int)StcrType.T_Rd] = torsionRes.Trd;
                result.doubleValues[(int)StcrType.T_ef] = torsionRes.Te;
                result.doubleValues[(int)StcrType.A_swtm] = torsionRes.Asw;

                result.doubleValues[(int)StcrType.Equation_6_29] = interactionRes.Condition1;
                result.doubleValues[(int)StcrType.Equation_6_31] = interactionRes.Condition2;
                result.doubleValues[(int)StcrType.F_sl] = interactionRes.Fstl;
                result.doubleValues[(int)StcrType.F_sl_lim] = interactionRes.FstlMax;
                result.doubleValues[(int)StcrType.F_sw] = interactionRes.Fstw;
                result.doubleValues[(int)StcrType.F_sw_lim] = interactionRes.FstwMax;
                // This interaction check joins the V+T maximum below. It stays 0 for hollow core
                // members.
                torsionInteractionCheckBeamAsSlabHollowCore = interactionRes.Condition1;
            }

            double UCV;
            double UCT;
            double UCVT;
            double UCVT2;

            
            // Exact zero comparison: only forces that are exactly zero skip the shear check.
            // Missing internal forces are treated as non-zero, so the checks still run.
            if ((intForces?.Qy.Equals(0) == true) && (intForces?.Qz.Equals(0) == true))
            {
                UCV = 0;
            }
            else
            {
                // Any Vrd up to 1e-6, including a negative one, gives UC_ERROR_VALUE. Example: Ved
                // = -150 and Vrd = 300 give 150 / 300 = 0.5.
                UCV = DoubleLessOrEqual(shearRes.Vrd, 0, 1e-6) ? UC_ERROR_VALUE : Math.Abs(shearRes.Ved) / shearRes.Vrd;
            }

            // The non-short-circuit | evaluates both operands. The outcome matches ||, because
            // neither side has side effects.
            if ((intForces?.Mx.Equals(0) == true) | isBeamAsHollowCore)
            {
                UCT = 0;
            }
            else
            {
                // The demand here is torsionRes.Ted. The T_Ed slot filled above holds intForces.Mx
                // instead.
                UCT = DoubleLessOrEqual(torsionRes.Trd, 0, 1e-6) ? UC_ERROR_VALUE : Math.Abs(torsionRes.Ted) / torsionRes.Trd;
            }

            // Both interaction ratios are zeroed only when all three forces are exactly zero, or
            // for a hollow core. Missing internal forces count as non-zero here as well.
            if ((intForces?.Qy.Equals(0) == true && intForces?.Qz.Equals(0) == true && intForces?.Mx.Equals(0) == true) || isBeamAsHollowCore)
            {
                UCVT = 0;
                UCVT2 = 0;
            }
            else
            {
                // UCVT compares the longitudinal force with its limit, and UCVT2 compares the
                // stirrup force with its limit. Each ratio becomes UC_ERROR_VALUE when its limit
                // is at most 1e-6.
                UCVT = DoubleLessOrEqual(interactionRes.FstlMax, 0, 1e-6) ? UC_ERROR_VALUE : interactionRes.Fstl / interactionRes.FstlMax;
                UCVT2 = DoubleLessOrEqual(interactionRes.FstwMax, 0, 1e-6) ? UC_ERROR_VALUE : interactionRes.Fstw / interactionRes.FstwMax;
            }
            // Example: Condition1 = 0.4, UCVT = 0.7 and UCVT2 = 0.6 give UCVT_com = 0.7.
            double UCVT_com = Math.Max(Math.Max(torsionInteractionCheckBeamAsSlabHollowCore, UCVT), UCVT2);


            double UC = 0;


            // UC stays 0 when all three forces are exactly zero, or when both interaction forces
            // Fstl and Fstw are exactly zero. This second test ignores UCV and UCT, and it also
            // applies to hollow core members.
            if (!((intForces?.Qy.Equals(0) == true && intForces?.Qz.Equals(0) == true && intForces?.Mx.Equals(0) == true) || (interactionRes.Fstl.Equals(0) && interactionRes.Fstw.Equals(0))))
            {
                UC = Math.Max(Math.Max(UCV, UCT), UCVT_com);
            }

            result.doubleValues[(int)StcrType.UC] = UC;
            result.doubleValues[(int)StcrType.UCV] = UCV;
            result.doubleValues[(int)StcrType.UCT] = UCT;
            result.doubleValues[(int)StcrType.UC_V_T] = UCVT_com;
            result.doubleValues[(int)StcrType.UC_V_T_con] = torsionInteractionCheckBeamAsSlabHollowCore;
            result.doubleValues[(int)StcrType.UC_V_T_long] = UCVT;
            result.doubleValues[(int)StcrType.UC_V_T_shear] = UCVT2;

            // Each unity check also gets a display string from GetUCResultString, stored in the
            // string slot of the same name.
            result.stringValues[(int)StcrStrType.UC] = GetUCResultString(UC);
            result.stringValues[(int)StcrStrType.UCV] = GetUCResultString(UCV);
            result.stringValues[(int)StcrStrType.UC_V_T] = GetUCResultString(UCVT_com);
            result.stringValues[(int)StcrStrType.UCT] = GetUCResultString(UCT);
            result.stringValues[(int)StcrStrType.UC_V_T_con] = GetUCResultString(torsionInteractionCheckBeamAsSlabHollowCore);
            result.stringValues[(int)StcrStrType.UC_V_T_long] = GetUCResultString(UCVT);
            result.stringValues[(int)StcrStrType.UC_V_T_shear] = GetUCResultString(UCVT2);

            // The combined list holds the shear, torsion and interaction nonconformities, in that
            // order, before they are turned into EWN codes.
            List<NonConformity> nonCon = shearRes.NonConformities;
            nonCon.AddRange(torsionRes.NonConformities);
            nonCon.AddRange(interactionRes.NonConformities);
            result.EWNCodes = XEP_EWNProvider.Instance.GetEWNCodes(nonCon);

            // A hollow core member always gets one extra EWN code in addition to those from the
            // nonconformities.
            if (isBeamAsHollowCore)
            {
                result.EWNCodes.Add(XEP_EWNProvider.Instance.GetEWNCode(XEP_EWNProvider.TorsionInteractionCheckBeamAsSlabHollowCoreAsSlabEWN));
            }

            return result;
        }

        /// <summary>
        /// With val2 = 0 and prec = 1e-6, this is true for any value up to 1e-6, negatives
        /// included. Callers use it to guard the divisions against zero or negative resistances.
        /// </summary>
        private bool DoubleLessOrEqual(double val1, double val2, double prec)
        {
            return (val1 - val2) <= prec;
        }
    }

    /// <summary>
    /// Stress limitation of reinforcement results
    /// </summary>
    internal class XEP_StressLimitReinfCheckResults : XEP_BaseCheckResult
    {
        #region GetStringCR list

        enum SlrcrType
        {
            UC = 0,
            N = 1,
            My = 2,
            Mz = 3,

            sigma_c_char = 6,
            sigma_c_char_lim = 7,

            sigma_c_qp = 8,
            sigma_c_qp_lim = 9,

            sigma_s_char = 10,
            sigma_s_char_lim = 11,

            N_char = 13,
            M_y_char = 14,
            M_z_char = 15,

            N_qp = 16,
            M_y_qp = 17,
            M_z_qp = 18,
        }

        enum SlrcrStrType
        {
            UC = 0,
            UC_state = 1,
            Combi_char = 2,
            Combi_qp = 3,
            ListEWN = 4,
        }


        #endregion

        /// <summary>
        /// dictionary to beobtain sigmaSCharLim for reinfecement
        /// </summary>
        private readonly Dictionary<Point, double> sigmaSCharLimCoeffs = new Dictionary<Point, double>();

        /// <summary>
        /// The double array runs up to M_z_qp, which gives 19 slots. Slots 4, 5 and 12 have no enum
        /// member.
        /// </summary>
        public XEP_StressLimitReinfCheckResults() : base(XEP_CheckResultsId.StressLimitation_SLS, (int)SlrcrType.M_z_qp + 1, (int)SlrcrStrType.ListEWN + 1)
        { }

        public override int GetStringListEWNIndex()
        {
            return (int)SlrcrStrType.ListEWN;
        }

        /// <summary>
        /// Builds reinforcement sigmaS_char_lim coefficients
        /// </summary>
        /// <param name="sectionID">section id</param>
        private void BuildReinfSigmaSCharLimCoeffs(long sectionID)
        {
            // The map is cleared and rebuilt for every section. Sigma_s_char_lim, and so
            // GetMax_UC_reinf, therefore sees only the current section's bars once this has run.
            sigmaSCharLimCoeffs.Clear();
            IXEP_EmdSetupData setupFile = XEP_EmdDir.GetData().SetupFile.GetSetupData();
            IXEP_EmdSetupNAData setupNAFile = XEP_EmdDir.GetData().SetupNAFile.GetSetupNAData();
            // Bars whose material name matches no reinforcement material are skipped. Those
            // positions get no entry in the map.
            foreach (var barIO in XEP_EmdDir.GetData().ReinforcementFile.GetBars(Convert.ToInt32(sectionID)))
            {
                string matName = XEP_EmdDir.GetData().MaterialEmdFile.GetMaterialName4MaterialIDOrName(barIO.RefMaterial);
                var material = XEP_EmdDir.GetData().MaterialEmdFile.GetReinforcementMaterialsList().FirstOrDefault(mat => mat.Name == matName);
                if (material == null)
                {
                    continue;
                }
                // The limit is fyk times k3 without indirect load, and fyk times k4 with it.
                // Example: fyk = 500 and k3 = 0.8 give a limit of 400.
                double limit = !setupFile.IndirectLoad ? material.fyk * setupNAFile.k_7_2_5_k_3 : material.fyk * setupNAFile.k_7_2_5_k_4;
                // Bars at equal coordinates share one key, so the last such bar sets the limit.
                sigmaSCharLimCoeffs[new Point(barIO.X, barIO.Y)] = limit;
            }
        }

        protected override SectionResult CalculateAndFillValuesForSectionCombi(IXEP_EmdSectionData section, IXEP_EmdLoadCombiData lc, List<ConcreteCheckResults> ideaResults)
        {
            // This must run before any call to Sigma_s_char_lim, because both reinforcement
            // selections below read the map.
            BuildReinfSigmaSCharLimCoeffs(section.ID);
            SectionResult result = CheckResultCount.CreateEmptyResult();
            var stressRes = GetCheckResultByResultType(ideaResults, CheckResultType.Ec2_SLS_StressLimitation).
            Cast<ConcreteSLSCheckResultStressLimitationEc2>().
            ToList();

            if (stressRes == null)
            {
                return result;
            }

            var concreteReinSigmaRes = stressRes.
            Where(cr => cr.TypeCheck == TypeSLSLimitStressCheck.ConcreteReinforcement).
            ToList();

            // Without concrete/reinforcement results the result stays empty, including the UC and
            // EWN slots. Later results are not looked at.
            if (concreteReinSigmaRes.Any() == false)
                return result;

            var stressLims = stressRes.
            Where(cr => cr.TypeCheck == TypeSLSLimitStressCheck.StressLimits).
            ToList();

            // EWN codes come only from the concrete/reinforcement results. StressLimits and
            // compressive stress results do not add any.
            result.EWNCodes = XEP_EWNProvider.Instance.GetEWNCodes(
                concreteReinSigmaRes.SelectMany(resStressLim => resStressLim.NonConformities));

            double UC_c = 0.0;
            double UC_s = 0.0;
            CheckResultPointReinforcement maxReinf = null;
            var maxConcreteSigmaRes = GetMax_UC_c(IsCombiTypeCharacteristic, concreteReinSigmaRes);
            // The reinforcement maximum comes from StressLimits results of characteristic
            // combinations. If there are none, it stays null and maxReinf stays null too.
            var maxSigmaReinfRes = stressLims.Any() ? GetMax_UC_reinf(stressLims, out maxReinf) : null;
            if (maxConcreteSigmaRes != null)
            {
                double sigmaC = Extensions.GetNaNValue(maxConcreteSigmaRes.Stress);
                double limitSigmaC = Extensions.GetNaNValue(maxConcreteSigmaRes.LimitStress);
                result.doubleValues[(int)SlrcrType.sigma_c_char] = sigmaC;
                result.doubleValues[(int)SlrcrType.sigma_c_char_lim] = limitSigmaC;

                // Example: a concrete stress of 12 and a limit of 15 give UC_c = 0.8. A limit
                // equal to zero gives UC_ERROR_VALUE.
                UC_c = Extensions.IsEqual(limitSigmaC, 0) ? UC_ERROR_VALUE : sigmaC / limitSigmaC;

                // The stress here belongs to the result that owns the governing bar, while the
                // limit belongs to that bar. A missing reinforcement result gives sigmaS = 0 and a
                // limit of 1.0.
                double sigmaS = maxSigmaReinfRes == null ? 0.0 : Extensions.GetNaNValue(maxSigmaReinfRes.Stress);
                double sigmaS_lim = maxSigmaReinfRes == null ? 1.0 : Sigma_s_char_lim(maxReinf);
                // The N, My and Mz slots take the forces of whichever side governs. Concrete wins
                // when there is no reinforcement result or when UC_c is strictly larger. Example:
                // UC_c = 0.8 and 0.9 for steel take the reinforcement result's forces.
                if (maxSigmaReinfRes == null || UC_c > sigmaS / sigmaS_lim)
                {
                    result.doubleValues[(int)SlrcrType.N] = maxConcreteSigmaRes.InternalForces.N;
                    result.doubleValues[(int)SlrcrType.My] = maxConcreteSigmaRes.InternalForces.My;
                    result.doubleValues[(int)SlrcrType.Mz] = maxConcreteSigmaRes.InternalForces.Mz;
                }
                else
                {
                    result.doubleValues[(int)SlrcrType.N] = maxSigmaReinfRes.InternalForces.N;
                    result.doubleValues[(int)SlrcrType.My] = maxSigmaReinfRes.InternalForces.My;
                    result.doubleValues[(int)SlrcrType.Mz] = maxSigmaReinfRes.InternalForces.Mz;
                }
                result.doubleValues[(int)SlrcrType.N_char] = maxConcreteSigmaRes.InternalForces.N;
                result.doubleValues[(int)SlrcrType.M_y_char] = maxConcreteSigmaRes.InternalForces.My;
                result.doubleValues[(int)SlrcrType.M_z_char] = maxConcreteSigmaRes.InternalForces.Mz;
                // Combi_char and UC_state both get the same state text for the governing
                // characteristic concrete result.
                result.stringValues[(int)SlrcrStrType.Combi_char] = GetStateFromCombiType(maxConcreteSigmaRes.CombiType.ToString(), lc.CombiType);
                result.stringValues[(int)SlrcrStrType.UC_state] = GetStateFromCombiType(maxConcreteSigmaRes.CombiType.ToString(), lc.CombiType);
                if (maxSigmaReinfRes != null && maxReinf != null)
                {
                    // UC_s uses the governing bar's own stress over its position-based limit.
                    // Example: -200 over a signed limit of -400 gives 0.5.
                    double sigmaSVal = Extensions.GetNaNValue(maxReinf.Stress);
                    double stressLimit = Sigma_s_char_lim(maxReinf);
                    result.doubleValues[(int)SlrcrType.sigma_s_char] = sigmaSVal;
                    result.doubleValues[(int)SlrcrType.sigma_s_char_lim] = stressLimit;
                    UC_s = Extensions.IsEqual(stressLimit, 0.0) ? UC_ERROR_VALUE : sigmaSVal / stressLimit;

                    // When the governing concrete result has all three forces within 1e-6 of zero,
                    // UC_s is forced to 0. UC_s stays 0 as well when no concrete maximum was
                    // found.
                    if(IsZeroForce(maxConcreteSigmaRes.InternalForces.N) && IsZeroForce(maxConcreteSigmaRes.InternalForces.My) && IsZeroForce(maxConcreteSigmaRes.InternalForces.Mz))
                    {
                        UC_s = 0;
                    }   
                }
            }



            var stressConcreteQp = stressRes.
            Where(resBase => resBase.TypeCheck == TypeSLSLimitStressCheck.ConcreteComprStress);

            // Without quasi-permanent concrete results the method returns early, with the overall UC
            // taken from UC_c and UC_s computed above.
            if (stressConcreteQp.Any() == false)
            {
                result.doubleValues[(int)SlrcrType.UC] = Math.Max(UC_c, UC_s);
                result.stringValues[(int)SlrcrStrType.UC] = GetUCResultString(result.doubleValues[(int)SlrcrType.UC]);
                return result;
            }


            double UC_c_qp = 0;
            // Same selection as for the characteristic case, but it uses the compressive stress
            // results and the quasi-permanent predicate.
            var maxConcreteSigmaResQP = GetMax_UC_c(IsCombiTypeQuasiPermanent, stressConcreteQp.Cast<ConcreteSLSCheckResultStressLimitationEc2>().ToList());
            if (maxConcreteSigmaResQP != null)
            {
                result.doubleValues[(int)SlrcrType.N_qp] = maxConcreteSigmaResQP.InternalForces.N;
                result.doubleValues[(int)SlrcrType.M_y_qp] = maxConcreteSigmaResQP.InternalForces.My;
                result.doubleValues[(int)SlrcrType.M_z_qp] = maxConcreteSigmaResQP.InternalForces.Mz;
                result.stringValues[(int)SlrcrStrType.Combi_qp] = GetStateFromCombiType(maxConcreteSigmaResQP.CombiType.ToString(), lc.CombiType);

                double maxConcreteSigmaResQP_Stress = Extensions.GetNaNValue(maxConcreteSigmaResQP.Stress);

                double limitSigmaC_QP = Extensions.GetNaNValue(maxConcreteSigmaResQP.LimitStress);
                result.doubleValues[(int)SlrcrType.sigma_c_qp] = maxConcreteSigmaResQP_Stress;
                result.doubleValues[(int)SlrcrType.sigma_c_qp_lim] = limitSigmaC_QP;

                UC_c_qp = Extensions.IsEqual(limitSigmaC_QP, 0.0) ? UC_ERROR_VALUE : maxConcreteSigmaResQP_Stress / limitSigmaC_QP;

                // A quasi-permanent result with all forces within 1e-6 of zero gets UC_c_qp = 0,
                // like UC_s above.
                if (IsZeroForce(maxConcreteSigmaResQP.InternalForces.N) && IsZeroForce(maxConcreteSigmaResQP.InternalForces.My) && IsZeroForce(maxConcreteSigmaResQP.InternalForces.Mz))
                {
                    UC_c_qp = 0;
                }
            }

            // Example: UC_c = 0.8, UC_c_qp = 0.95 and UC_s = 0.5 give UC = 0.95.
            result.doubleValues[(int)SlrcrType.UC] = Math.Max(UC_c, Math.Max(UC_c_qp, UC_s));
            result.stringValues[(int)SlrcrStrType.UC] = GetUCResultString(result.doubleValues[(int)SlrcrType.UC]);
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

        /// <summary>
        /// Gets the max unity check concrete result with required combination type
        /// </summary>
        private ConcreteSLSCheckResultStressLimitationEc2 GetMax_UC_c(Func<CombinationType, bool> IsCombiType, List<ConcreteSLSCheckResultStressLimitationEc2> checkResultList)
        {
            // The null seed means the first matching result is always taken. A later one replaces
            // it only if its stress-to-limit ratio is strictly larger. Ties and NaN ratios keep
            // the earlier result. Example: ratios 0.6, 0.9, 0.9 select the second. No match
            // returns null.
            return
            checkResultList.
            Where(cr => IsCombiType(cr.CombiType)).
            Aggregate((ConcreteSLSCheckResultStressLimitationEc2)null, (maxVal, r) => maxVal != null && !(r.Stress / r.LimitStress > maxVal.Stress / maxVal.LimitStress) ? maxVal : r);
        }

        /// <summary>
        /// Gets the max unity check check point with required combination type
        /// </summary>
        private ConcreteSLSCheckResultStressLimitationEc2 GetMax_UC_reinf(List<ConcreteSLSCheckResultStressLimitationEc2> checkResultList, out CheckResultPointReinforcement maxVal)
        {
            // Scans every reinforcement point of the characteristic results that have any. The out
            // value is the bar with the largest stress-to-limit ratio, and the return value is the
            // result that owns it.
            ConcreteSLSCheckResultStressLimitationEc2 result = null;
            maxVal = null;
            foreach (var concRes in checkResultList.Where(cr => IsCombiTypeCharacteristic(cr.CombiType) && cr.Reinforcements.Any()))
                foreach (CheckResultPointReinforcement reinf in concRes.Reinforcements)
                {
                    // The strict > keeps the first bar on ties. The limits come from the map built
                    // for the current section.
                    if (maxVal == null || reinf.Stress / Sigma_s_char_lim(reinf) > maxVal.Stress / Sigma_s_char_lim(maxVal))
                    {
                        maxVal = reinf;
                        result = concRes;
                    }
                }

            return result;
        }

        private double Sigma_s_char_lim(CheckResultPointReinforcement reinf)
        {
            // A null point gives double.MaxValue, so a ratio against it is close to zero.
            if (reinf == null)
                return double.MaxValue;

            // Points are matched to map keys through Extensions.IsEqual, so their coordinates need
            // not be bitwise equal. With no matching key, FirstOrDefault returns a default pair
            // whose Value is 0, and the method returns 0.
            var item = sigmaSCharLimCoeffs.FirstOrDefault(coeff => Extensions.IsEqual(coeff.Key, reinf.Point2D));
            // The limit takes the sign of the stress, so compressive bars also get a positive
            // ratio. Example: stress -200 and limit 400 give -400, and the ratio is 0.5.
            return Math.Sign(reinf.Stress) * Math.Abs(item.Value);
        }

        private bool IsZeroForce(double val1)
        {
            // Uses a 1e-6 tolerance, unlike the exact zero tests in the shear and torsion class.
            return Math.Abs(val1) <= 1e-6;
        }
    }
}
