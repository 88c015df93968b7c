/*
 * View models for the crack-width minimum longitudinal reinforcement check. The main class keeps
 * the inputs of the minimum area formula, computes the stress-based minimum from them, and holds
 * the response, the original and cracking forces, the kc detail and the tension point sets. A DIN
 * variant adds an effective concrete area and its own tensile area. AllForces labels and formats
 * the two stored force objects whenever it is read, and CementClassCoeff_r stays 0 until it is set
 * through its method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinLongReinfAsForCrackWidthVM : OneDetailingRulesLineVM
    {
        /// <summary>
        /// This base constructor also receives inputInternalForces, unlike the other result lines;
        /// everything else is stored in properties.
        /// </summary>
        public MinLongReinfAsForCrackWidthVM(double value,
                                             double limitValue,
                                             double checkValue,
                                             DetailingItemVM itemVM,
                                             double kc,
                                             double k,
                                             double fct_eff,
                                             double act,
                                             double allLayersFyk,
                                             double prestressingEffect,
                                             ShearModelItemVM shearItemVM,
                                             ResponseResultVM responseResult,
                                             InternalForcesVM originalForces, 
                                             InternalForcesVM crackingForces,
                                             InputInternalForcesVM inputInternalForces,
                                             MinLongReinfAsForCrackWidth_kc_VM kcData,
                                             List<Points2dArrayVM> allLayersTensionPoints,
                                             List<Points2dArrayVM> concreteTensionPoints)
            : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinLongReinfAsCrackWidth, itemVM, inputInternalForces)
        {
            Kc = kc;
            K = k;
            // The fct_eff argument is stored under the name Fce_eff.
            Fce_eff = fct_eff;
            Act = act;
            AllLayersFyk = allLayersFyk;
            PrestressingEffect = prestressingEffect;
            ShearItemVM = shearItemVM;
            ResponseResult = responseResult;
            OriginalForces = originalForces;
            CrackingForces = crackingForces;
            KcData = kcData;
            AllLayersTensionPoints = allLayersTensionPoints;
            ConcreteTensionPoints = concreteTensionPoints;
            // Starts at 0; SetCementClassCoeff_r is the only way to change it.
            CementClassCoeff_r = 0.0;
        }

        public double Kc { get; set; }
        public double K { get; set; }
        public double Fce_eff { get; set; }
        public double Act { get; set; }
        public double AllLayersFyk { get; set; }
        public double PrestressingEffect { get; set; }
        public ShearModelItemVM ShearItemVM { get; set; }
        /// <summary>
        /// Computed on each read as Kc·K·Fce_eff·Act minus PrestressingEffect, clamped to 0. For
        /// example, Kc 0.4, K 1.0, Fce_eff 2.9 and Act 100000 give 116000; with a prestressing
        /// effect of 20000 the result is 96000, and with 150000 it is 0.
        /// </summary>
        public double AsMinSigmaValue => Math.Max(Kc * K * Fce_eff * Act - PrestressingEffect, 0.0);
        public ResponseResultVM ResponseResult { get; set; }
        public InternalForcesVM CrackingForces { get; set; }
        public InternalForcesVM OriginalForces { get; set; }

        /// <summary>
        /// Each read gives a new list of the original forces followed by the cracking forces, both
        /// with the flexure settings. It writes to the two stored objects, so both must be set.
        /// </summary>
        public List<InternalForcesVM> AllForces
        {
            get
            {
                var list = new List<InternalForcesVM>();
                OriginalForces.Settings = InternalForcesSettings.eFlexure;
                list.Add(OriginalForces);
                
                // Unlike the capacity checks, the cracking label goes into ExtremeName, not
                // AddForceString.
                CrackingForces.ExtremeName = new VALTETIAStringTranslate("GUI_BrittleFailureCrackingForces");
                CrackingForces.Settings = InternalForcesSettings.eFlexure;
                list.Add(CrackingForces);
                return list;
            }
        }

        public MinLongReinfAsForCrackWidth_kc_VM KcData { get; private set; }
        public List<Points2dArrayVM> AllLayersTensionPoints { get; set; }
        public List<Points2dArrayVM> ConcreteTensionPoints { get; set; }
        /// <summary>
        /// Private setter: only the constructor and SetCementClassCoeff_r assign it.
        /// </summary>
        public double CementClassCoeff_r { get; private set; }

        public void SetCementClassCoeff_r(double cementClassCoeff_r)
        {
            CementClassCoeff_r = cementClassCoeff_r;
        }
    }

    /// <summary>
    /// DIN variant; all shared arguments go to the base unchanged, and Ac_eff and Act_DIN are
    /// stored here.
    /// </summary>
    public class MinLongReinfAsForCrackWidth_EC_DIN_VM : MinLongReinfAsForCrackWidthVM
    {
        public MinLongReinfAsForCrackWidth_EC_DIN_VM(double value, double limitValue, double checkValue, DetailingItemVM itemVM, double kc, double k, 
            double fct_eff, double act, double allLayersFyk, 
            double prestressingEffect,
            double ac_eff,
            double act_DIN,
            ShearModelItemVM shearItemVM,
            ResponseResultVM responseResult,
            InternalForcesVM originalForces, 
            InternalForcesVM crackingForces,
            InputInternalForcesVM inputInternalForces,
            MinLongReinfAsForCrackWidth_kc_VM kcData,
            List<Points2dArrayVM> allLayersTensionPoints,
            List<Points2dArrayVM> concreteTensionPoints) :
            base(value, limitValue, checkValue, itemVM, kc, k, fct_eff, act, allLayersFyk, prestressingEffect, shearItemVM, responseResult, originalForces, crackingForces, inputInternalForces, kcData, allLayersTensionPoints, concreteTensionPoints)
        {
            Ac_eff = ac_eff;
            Act_DIN = act_DIN;
        }

        public double Ac_eff { get; private set; }
        public double Act_DIN { get; set; }
    }
}
