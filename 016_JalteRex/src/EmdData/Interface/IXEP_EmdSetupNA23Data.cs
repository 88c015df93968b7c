using System;
using System.Collections.Generic;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// This interface and IXEP_EmdSetupNAData both declare a string NACode. A class implementing
    /// both would, by default, satisfy both with one property and hold a single value for the two.
    /// </summary>
    public interface IXEP_EmdSetupNA23Data:IXEP_EmdElemConvertor
    {
        #region NA23 - 8.3		Partial factors for material properties

        // NA23 Partial factors for material properties
        // γC partial factor for concrete material properties
        // γC^per partial factor for concrete material properties (persistent)
        string NACode { get; set; }
        /// <summary>
        /// The gamma values are grouped per design situation in four separate doubles. Each one
        /// must be set on its own; nothing here derives one from another.
        /// </summary>
        double gamma_C_persistent { get; set; }
        double gamma_C_fatigue { get; set; }
        double gamma_C_accidental { get; set; }
        double gamma_C_serviceability { get; set; }

        double gamma_S_persistent { get; set; }
        double gamma_S_fatigue { get; set; }
        double gamma_S_accidental { get; set; }
        double gamma_S_serviceability { get; set; }

        double gamma_SP_persistent { get; set; }
        double gamma_SP_fatigue { get; set; }
        double gamma_SP_accidental { get; set; }
        double gamma_SP_serviceability { get; set; }

        double gamma_V_persistent { get; set; }
        double gamma_V_fatigue { get; set; }
        double gamma_V_accidental { get; set; }

        #endregion

        #region NA23 - 9.8.4 Coefficient of the structure ksi
        // NA23 - 9.8.4 Coefficient of the structure ksi
        // NA23_6_6_3_X_pt_1 4.51
        double ktc1 { get; set; }
        // NA23_6_6_3_X_pt_2 3.36.
        double ktc2 { get; set; }
        #endregion

        #region NA23 - 9.10.1(1) 9.10.14(2) 9.10.16(2)
        // NA23 - 9.10.1(1) / 9.10.14(2),(3),(4) / 9.10.16(2),(4)
        // the coefficient taking into account the deviation of the prestressing CHARACTERISTIC values
        // NA23_6_6_3_XI_pt_1 =0.7
        double ktt1 { get; set; }
        // NA23_6_6_3_XI_pt_2 =0.9
        double ktt2 { get; set; }
        #endregion

        #region NA23 - 9.10.18(2) Limiting the relative difference of the prestressing forces.

        // NA23 - 9.10.18(2) Limiting the relative difference of the prestressing forces. 
        // NA23_6_6_3_XII compression_ characteristic sls.Action in concrete loading longitudinally in the PC section- stress δc(r) = - 0,60·ηc(t)·fck(t) [N]
        double compressiveStressSLSCharacteristic { get; set; }
        // NA23_6_6_3_XII increase compression stress limit value.
        double increaseCompressiveStressLimitValue { get; set; }
        /// <summary>
        /// These two values sit beside the concrete compressive stress members above but are
        /// independent doubles, not factors applied to them.
        /// </summary>
        double stressInReinforcementSLSCharacteristic { get; set; }
        double stressInPrestressingSLSCharacteristic { get; set; }
        #endregion

        #region NA23 - 4.4.2 Durability  
        // NA23_6_6_3_III
        double designServiceLife { get; set; }
        #endregion

        #region NA23 - 9.10.9.1 General
        // NA23_6_6_3_IV - pre
        double preTensioning_rSup { get; set; }
        // NA23_6_6_3_IV - pre
        double preTensioning_rInf { get; set; }
        // NA23_6_6_3_IV - post Unbonded tendons
        double postTensioningUnbonded_rSup { get; set; }
        // NA23_6_6_3_IV - post Unbonded tendons
        double postTensioningUnbonded_rInf { get; set; }
        // NA23_6_6_3_IV - Post-bonded tendons
        double postTensioningBonded_rSup { get; set; }
        // NA23_6_6_3_IV - Post-bonded tendons
        double postTensioningBonded_rInf { get; set; }
        #endregion

        #region NA23 - table NA.10 "Wlim" when errors are negligible
        /// <summary>
        /// Both tables have setters, so a caller can replace a whole list. Code still holding the
        /// old list reference will not see the new one. The interface does not say whether a list
        /// starts empty or null, so check before iterating.
        /// </summary>
        List<IXEP_WLimTableCoeff> wLimTablePrestress { get;  set; }
        List<IXEP_WLimTableCoeff> wLimTableNoPrestress { get;  set; }
        /// <summary>
        /// Wlim_cal is a single value held next to the two tables. The interface does not derive it
        /// from them.
        /// </summary>
        double Wlim_cal { get; set; }
        #endregion
    }
}
