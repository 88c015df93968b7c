using System.Collections.Generic;
using System.Linq;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Many member names use Greek letters, which are valid C# identifiers. Implementers must
    /// reproduce every character exactly, because a look-alike letter makes a different name.
    /// </summary>
    public interface IXEP_EmdSetupNAData:IXEP_EmdElemConvertor
    {
        #region NA - 7.3	Partial factors for material properties

        // NA - 7.3	Partial factors for material properties
        // γC partial factor for concrete material properties
        // γC^per partial factor for concrete material properties (persistent)
        string NACode { get;  set; }
        /// <summary>
        /// These factors come in numbered pairs, _1 and _2. The suffix is part of the name, and the
        /// interface gives no rule for combining the two.
        /// </summary>
        double γ_C_Per_1 { get;  set; }
        // γC^acc partial factor for concrete material properties (accidental)
        double γ_C_Per_2 { get;  set; }

        // γS partial factor for reinforcing steel material properties
        // γS^per partial factor for reinforcing steel material properties (persistent)
        double γ_SR_Per_1 { get;  set; }
        // γS^acc partial factor for reinforcing steel material properties (accidental)
        double γ_SR_Per_2 { get;  set; }

        // γSP partial factor for prestressing steel material properties
        // γS^per partial factor for prestressing steel material properties (persistent)
        double γ_SP_Per_1 { get;  set; }
        // γS^acc partial factor for prestressing steel material properties (accidental)
        double γ_SP_Per_2 { get;  set; }

        // γP^fav Favourable prestressing force
        double γ_P_fav { get;  set; }
        // γP^fav Unfavourable prestressing force
        double γ_P_unfav { get;  set; }

        // αcc coefficient taking account of long term effects on the compressive strength and of unfavourable effects resulting from the way the load is applied
        double α_cc { get;  set; }
        // αct coefficient taking account of long term effects on the compressive strength and of unfavourable effects resulting from the way the load is applied
        double α_ct { get;  set; }

        // (εud - X·εuk)/k
        // coefficient X,k
        double X_ε_uk { get;  set; }
        /// <summary>
        /// k is declared on its own next to X_ε_uk and ε_ud_X_ε_uk. The interface holds all three
        /// as stored values and computes none of them.
        /// </summary>
        double k { get;  set; }
        double ε_ud_X_ε_uk { get;  set; }
        #endregion

        #region NA - 6.2.3 Method 1 

        // NA - 6.2.3 Method 1 
        double θ_0 { get;  set; }
        double k_1 { get;  set; }
        double k_2 { get;  set; }
        double k_3 { get;  set; }
        double k_4 { get;  set; }
        double k_5 { get;  set; }
        double k_6 { get;  set; }
        double k_5_10_3_2_k_7 { get;  set; }
        double k_5_10_3_2_k_8 { get;  set; }

        #endregion

        #region NA‑5.10.2.1(4) 

        // NA‑5.10.2.1(4)
        List<double> k_5_10_2_1_1_k_1_lst { set;  get; }
       double k_5_10_2_1_2 { get;  set; }
       double k_5_10_2_1_1_k_2 { get;  set; }
        #endregion

        #region NA‑5.10.2.3(4) 

        // NA‑5.10.2.3(4)
        double r_inf_postten { get;  set; }
        double r_inf_preten { get;  set; }
        double r_sup_postten { get;  set; }
        double r_sup_preten { get;  set; }
        #endregion

        #region NA - 6.2.2(1) 

        // NA - 6.2.2(1) 
        double C_6_2_2_1_k_1 { get;  set; }

        #endregion

        #region NA - 6.2.2(1) 


        /// <summary>
        /// v_min is written with a Latin v, while ν_1 below uses the Greek letter nu. They look
        /// alike but are different identifiers.
        /// </summary>
        double C_Rd_c { get;  set; }
        double v_min { get;  set; }
        double θ_min { get;  set; }
        double θ_max { get;  set; }
        double α_cw { get;  set; }
        double ν_1 { get;  set; }
        #endregion

        #region NA - 6.2.3(3) Procedure for determining shear reinforcement

        double θ_f_min_comp { get;  set; }
        double θ_f_min_tens { get;  set; }
        double θ_f_max_comp { get;  set; }
        #endregion

        #region NA - 6.4.4 Reinforcement from strut-and-tie method

        double k_6_2_4_6 { get;  set; }
        #endregion

        #region NA - 7.2(3) Stress limitations

        //  NA - 7.2(3) Stress limitations
        // Characteristic compressive concrete in SLS
        // 6.2.2(2)	compression
        double EC_1992_1_1_k_1 { get;  set; }
        double EC_1992_1_1_k_2 { get;  set; }

        #endregion

        #region NA - 7.2(5) Minimum reinforcment
        double k_7_2_5_k_3 { get;  set; }
        double k_7_2_5_k_4 { get;  set; }
        double k_7_2_5_k_5 { get;  set; }
        #endregion

        #region NA -7.3.4(3) Crack control

        double k_7_3_4_3_k_3 { get;  set; }
        double k_7_3_4_3_k_4 { get;  set; }
        #endregion

        #region NA - 8.2(2) Curvature

        double k_8_2_2_k_1 { get;  set; }
        double k_8_2_2_k_2 { get;  set; }
        #endregion

        #region NA - 9.2.1.1(1) Beams | Principal reinforcement - Minimum area

        /// <summary>
        /// The ϕ names use the ϕ symbol exactly as it appears here. The other Greek phi character
        /// would form a different identifier.
        /// </summary>
        double ϕ_m_min_1 { get;  set; }
        double ϕ_m_min_2 { get;  set; }
        double A_s_min_1 { get;  set; }
        double A_s_min_2 { get;  set; }
        double A_s_max { get;  set; }

        #endregion

        #region NA - 9.2.2(1) Beams | Shear reinforcement - Minimum area


        double ρ_w_min { get;  set; }
        #endregion

        #region NA - 9.2.2(5) - 9.2.2(6) Beams | Shear reinforcement - Detailing 

        double s_l_max { get;  set; }
        double s_t_max_1 { get;  set; }
        double s_t_max_2 { get;  set; }
        #endregion

        #region NA - 9.3.1.1(1) Slabs | Provisions for all slabs - Principal reinforcement - Minimum area

        double s_max_slabs_1 { get;  set; }
        double s_max_slabs_2 { get;  set; }
        #endregion

        #region NA - 9.4.1(2) Columns | Longitudinal reinforcement - General

        double ρ_w_smin { get;  set; }
        double ϕ_min { get;  set; }
        double A_s_min_column_1 { get;  set; }
        double A_s_min_column_2 { get;  set; }
        double A_s_max_column { get;  set; }
        #endregion

        #region NA - 9.4.3(1) Columns | Transverse reinforcement - Links - Maximum spacing

        double s_cl_max_1 { get;  set; }
        double s_cl_max_2 { get;  set; }
        //  9.4.3(2)	point 2
        #endregion

        #region NA - 9.5.2 Walls | Principal reinforcement - Minimum reinforcement

        double sl_max_p_1 { get;  set; }
        double sl_max_p_2 { get;  set; }
        #endregion

        #region NA - 9.5.3 Walls | Secondary reinforcement - Minimum reinforcement 

        double sl_max_s_1 { get;  set; }
        double sl_max_s_2 { get;  set; }
        double ρ_min_v { get;  set; }
        double ρ_max_v { get;  set; }
        double ρ_min_h_1 { get;  set; }
        double ρ_min_h_2 { get;  set; }
        #endregion

        #region NA - 9.5.4(1) Walls | Vertical reinforcement – Detailing

        double s_wl_max { get;  set; }
        double ρ_min_db_1 { get;  set; }
        double ρ_min_db_2 { get;  set; }
        #endregion
        #region NA - 12.6.3.2(1) Tensile strength and ultimate deformation

        /// <summary>
        /// αccpl and αctpl are members separate from α_cc and α_ct above. The spelling without
        /// underscores is what tells them apart.
        /// </summary>
        double αccpl { get;  set; }
        double αctpl { get;  set; }
        double k_12_6_3_2 { get;  set; }
        double J3_k1 { get;  set; }
        double J3_k2 { get;  set; }

        #endregion

        #region EN 1992-2

    // EN  1992-2
    // coefficient αcc taking account of long term effects on the compressive strength and of unfavourable effects resulting from the way the load is applied
        double EC_1992_2_α_cc { get;  set; }
    // coefficient αct taking account of long term effects on the compressive strength and of unfavourable effects resulting from the way the load is applied
        double EC_1992_2_α_ct { get;  set; }
        //	NA(NO)	to 7.3.1(103) 
        double EC_1992_2_ϕ_min { get;  set; }

        List<double> EC_1992_1_1_z_dec_lst { get;  set; }
        double EC_1992_2_z_dec { get;  set; }

        //NA(NO)	to [2], Table 7.101NA
        List<double> EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst { get;  set; }
        List<double> EC_1992_1_1__w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst { get;  set; }
        List<double> EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst { get;  set; }

        // NA(NO)	to [2], 7.3.1(104)	NA.4
        List<double> EC_1992_2_k_dec_lst { get;  set; }
        #endregion

    }
}
