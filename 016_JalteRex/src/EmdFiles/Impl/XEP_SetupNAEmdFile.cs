/*
 * Reads a setup document supplied by the XEP_BaseEmdFile base class and flattens it into one
 * XEP_EmdSetupNAData object. GetSetupNAData starts at DocumentRoot and reads the Code attribute of
 * EC_NA. It then walks the EC_1992_1_1 and EC_1992_2 sections, looking up children by name and
 * turning each NoNameAttribut value into a double through ConvertToDouble. Repeated elements are
 * gathered into lists, and most of those lists are cut down to their first one or two entries when
 * the result is built. The class keeps no fields of its own, so every call walks DocumentRoot
 * again and returns a new object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Interface;

namespace JalteRex.EmdFiles.Impl
{
    /// <summary>
    /// Represents a class for reading XEP_SetupNA.emd file
    /// </summary>
    internal class XEP_SetupNAEmdFile : XEP_BaseEmdFile, IXEP_SetupNAEmdFile
    {
        /// <summary>
        /// Passes "SetupNA" to the XEP_BaseEmdFile constructor and does nothing else, so whatever
        /// DocumentRoot holds comes from the base class set up with that name.
        /// </summary>
        public XEP_SetupNAEmdFile()
            : base("SetupNA")
        {
        }

		/// <summary>
		/// Builds the result in three stages: read the code from EC_NA, read every value from
		/// EC_1992_1_1 and EC_1992_2 into locals, then copy the locals into one object initializer.
		/// Each numeric value comes from the NoNameAttribut attribute of its element and passes
		/// through ConvertToDouble. Text that does not parse becomes 0 there instead of throwing,
		/// so a malformed number in the file shows up as 0 in the result.
		/// </summary>
		public IXEP_EmdSetupNAData GetSetupNAData()
        {
            // The path array holds a single name, so EC_NA is looked up directly below
            // DocumentRoot. Whether it is found decides if the rest of the method runs at all.
            IXEP_EmdElement naCode = GetElement(DocumentRoot, new string[] { "EC_NA" });

            // Without EC_NA the method returns a new XEP_EmdSetupNAData that carries only its
            // constructor defaults. None of the other sections are read in that case, even if they
            // are present in the document.
            if (naCode == null)
            {
                return new XEP_EmdSetupNAData();
            }

            // NACode stays a raw string and is never converted. It is copied into the result and
            // is later compared with "NEN" to decide whether the extra Dec list is read, so it has
            // to be taken before that check.
            string NACode = naCode.GetAttribute("Code").Value;

            // ec1992_1_1 is the parent for most of the lookups below. The same child name can
            // appear at several depths under it, such as k_1 or X_ε_uk, so the parent passed to
            // each lookup is what decides which value is read.
            IXEP_EmdElement ec1992_1_1 = GetElement(DocumentRoot, new string[] { "EC_1992_1_1" });
            // T_21N groups the three repeated factors γ_C_Per, γ_SR_Per and γ_SP_Per. Each of
            // these is read as a list rather than as a single value.
            IXEP_EmdElement t_21n = GetElementNull(ec1992_1_1, new string[] { "T_21N" });
            // The elements returned by GetElements are converted one by one in the order of that
            // list, and later only indexes 0 and 1 are used. For converted values 1.5 and 1.2,
            // γ_C_Per_1 becomes 1.5 and γ_C_Per_2 becomes 1.2.
            List<IXEP_EmdElement> γ_C_Per = GetElements(t_21n, "γ_C_Per");
            List<double> γ_C_Per_lst = new List<double>();
            foreach (IXEP_EmdElement element in γ_C_Per)
            {
                γ_C_Per_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // Follows the same pattern as γ_C_Per. If only one γ_SR_Per element exists, the list
            // has Count 1, so γ_SR_Per_2 falls back to 0.
            List<IXEP_EmdElement> γ_SR_Per = GetElements(t_21n, "γ_SR_Per");
            List<double> γ_SR_Per_lst = new List<double>();
            foreach (IXEP_EmdElement element in γ_SR_Per)
            {
                γ_SR_Per_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // Follows the same pattern for γ_SP_Per. Any entries past the second are still
            // converted here, but they are dropped when the result is assembled.
            List<IXEP_EmdElement> γ_SP_Per = GetElements(t_21n, "γ_SP_Per");
            List<double> γ_SP_Per_lst = new List<double>();
            foreach (IXEP_EmdElement element in γ_SP_Per)
            {
                γ_SP_Per_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }

            // From here each scalar takes one lookup and one conversion. The pairs are independent
            // of one another, so their order only matters where a parent element has to be fetched
            // before its own children.
            IXEP_EmdElement element_γ_P_fav = GetElementNull(ec1992_1_1, new string[] { "γ_P_fav" });
            double γ_P_fav_value = ConvertToDouble(element_γ_P_fav.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_γ_P_unfav = GetElementNull(ec1992_1_1, new string[] { "γ_P_unfav" });
            double γ_P_unfav_value = ConvertToDouble(element_γ_P_unfav.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_α_cc = GetElementNull(ec1992_1_1, new string[] { "α_cc" });
            double α_cc_value = ConvertToDouble(element_α_cc.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_α_ct = GetElementNull(ec1992_1_1, new string[] { "α_ct" });
            double α_ct_value = ConvertToDouble(element_α_ct.GetAttribute("NoNameAttribut").Value);
            // This X_ε_uk is the direct child of EC_1992_1_1 and fills the X_ε_uk property. A
            // second X_ε_uk nested inside ε_ud is read separately just below and goes to
            // ε_ud_X_ε_uk.
            IXEP_EmdElement element_X_ε_uk = GetElementNull(ec1992_1_1, new string[] { "X_ε_uk" });
            double X_ε_uk_value = ConvertToDouble(element_X_ε_uk.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k = GetElementNull(ec1992_1_1, new string[] { "k" });
            double k_value = ConvertToDouble(element_k.GetAttribute("NoNameAttribut").Value);
            // No value is taken from ε_ud itself. It serves only as the parent for its own X_ε_uk
            // child.
            IXEP_EmdElement element_ε_ud = GetElementNull(ec1992_1_1, new string[] { "ε_ud" });
            IXEP_EmdElement element_X_ε_uk_inner = GetElementNull(element_ε_ud, new string[] { "X_ε_uk" });
            double ε_ud_X_ε_uk_value = ConvertToDouble(element_X_ε_uk_inner.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_θ_0 = GetElementNull(ec1992_1_1, new string[] { "θ_0" });
            double θ_0_value = ConvertToDouble(element_θ_0.GetAttribute("NoNameAttribut").Value);
            // k_lin is a container. Its children k_1 to k_6 become the plain k_1 to k_6 properties
            // of the result, kept apart from the identically named k_1 and k_2 elements found
            // elsewhere under EC_1992_1_1.
            IXEP_EmdElement element_k_lin = GetElementNull(ec1992_1_1, new string[] { "k_lin" });
            IXEP_EmdElement element_k_1 = GetElementNull(element_k_lin, new string[] { "k_1" });
            double EC_5_10_3_3_k_1 = ConvertToDouble(element_k_1.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_2 = GetElementNull(element_k_lin, new string[] { "k_2" });
            double EC_5_10_3_3_k_2 = ConvertToDouble(element_k_2.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_3 = GetElementNull(element_k_lin, new string[] { "k_3" });
            double EC_5_10_3_3_k_3 = ConvertToDouble(element_k_3.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_4 = GetElementNull(element_k_lin, new string[] { "k_4" });
            double EC_5_10_3_3_k_4 = ConvertToDouble(element_k_4.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_5 = GetElementNull(element_k_lin, new string[] { "k_5" });
            double EC_5_10_3_3_k_5 = ConvertToDouble(element_k_5.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_6 = GetElementNull(element_k_lin, new string[] { "k_6" });
            double EC_5_10_3_3_k_6 = ConvertToDouble(element_k_6.GetAttribute("NoNameAttribut").Value);
            // The k_5_10_2_1_1 element found here is the parent of both the repeated k_1 list and
            // the single k_2 read a few lines below. The _2_lin ending of the variable name does
            // not change which element it holds.
            IXEP_EmdElement element_EC_5_10_2_1_1_2_lin = GetElementNull(ec1992_1_1, new string[] { "k_5_10_2_1_1" });
            // Every k_1 child of k_5_10_2_1_1 is kept as a full list and assigned as
            // k_5_10_2_1_1_k_1_lst. Unlike the paired values, this list is not cut to two entries.
            List<IXEP_EmdElement> element_EC_5_10_2_1_1_Lin_k1 = GetElements(element_EC_5_10_2_1_1_2_lin, "k_1");
            List<double> EC_5_10_2_1_1_lin_k_1_lst = new List<double>();
            foreach (IXEP_EmdElement element in element_EC_5_10_2_1_1_Lin_k1)
            {
                EC_5_10_2_1_1_lin_k_1_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // k_5_10_2_1_2 is read directly under EC_1992_1_1 as a single value and fills the
            // k_5_10_2_1_2 property. The k2 in the variable names does not mean a nested k_2 child
            // is read.
            IXEP_EmdElement element_EC_5_10_2_1_2_lin_k2 = GetElementNull(ec1992_1_1, new string[] { "k_5_10_2_1_2" });
            double EC_5_10_2_1_2_k_2 = ConvertToDouble(element_EC_5_10_2_1_2_lin_k2.GetAttribute("NoNameAttribut").Value);
            // This k_2 comes from inside k_5_10_2_1_1 and fills k_5_10_2_1_1_k_2. It is a
            // different element from the k_2 directly under EC_1992_1_1 and from the one under
            // k_lin.
            IXEP_EmdElement element_EC_5_10_2_1_1_Lin_k2 = GetElementNull(element_EC_5_10_2_1_1_2_lin, new string[] { "k_2" });
            double EC_5_10_2_1_1_lin_k_2 = ConvertToDouble(element_EC_5_10_2_1_1_Lin_k2.GetAttribute("NoNameAttribut").Value);
            // k_5_10_3_2 holds k_7 and k_8. Despite their names, element_k_1_56 and element_k_2_57
            // hold those two children and feed k_5_10_3_2_k_7 and k_5_10_3_2_k_8.
            IXEP_EmdElement element_k_5_2 = GetElementNull(ec1992_1_1, new string[] { "k_5_10_3_2" });
            IXEP_EmdElement element_k_1_56 = GetElementNull(element_k_5_2, new string[] { "k_7" });
            double EC_5_10_3_2_k_7 = ConvertToDouble(element_k_1_56.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_2_57 = GetElementNull(element_k_5_2, new string[] { "k_8" });
            double EC_5_10_3_2_k_8 = ConvertToDouble(element_k_2_57.GetAttribute("NoNameAttribut").Value);
            // r_sup_inf groups four values, postten and preten for both inf and sup. Each one is
            // mapped to the result property of the same name.
            IXEP_EmdElement element_r_sup_inf = GetElementNull(ec1992_1_1, new string[] { "r_sup_inf" });
            IXEP_EmdElement element_r_inf_postten = GetElementNull(element_r_sup_inf, new string[] { "r_inf_postten" });
            double EC_r_inf_postten_value = ConvertToDouble(element_r_inf_postten.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_r_inf_preten = GetElementNull(element_r_sup_inf, new string[] { "r_inf_preten" });
            double EC_r_inf_preten_value = ConvertToDouble(element_r_inf_preten.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_r_sup_postten = GetElementNull(element_r_sup_inf, new string[] { "r_sup_postten" });
            double EC_r_sup_postten_value = ConvertToDouble(element_r_sup_postten.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_r_sup_preten = GetElementNull(element_r_sup_inf, new string[] { "r_sup_preten" });
            double EC_r_sup_preten_value = ConvertToDouble(element_r_sup_preten.GetAttribute("NoNameAttribut").Value);
            // The k_1 under C_6_2_2_1 is distinct from every other k_1 element. It fills
            // C_6_2_2_1_k_1, while C_Rd_c and v_min come from the same parent.
            IXEP_EmdElement element_C_6_2_2_1 = GetElementNull(ec1992_1_1, new string[] { "C_6_2_2_1" });
            IXEP_EmdElement element_C_6_2_2_1_k1 = GetElementNull(element_C_6_2_2_1, new string[] { "k_1" });
            double EC_C_6_2_2_1_k_1_value = ConvertToDouble(element_C_6_2_2_1_k1.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_C_6_2_2_1_C_Rd_c = GetElementNull(element_C_6_2_2_1, new string[] { "C_Rd_c" });
            double EC_C_6_2_2_1_C_Rd_c_value = ConvertToDouble(element_C_6_2_2_1_C_Rd_c.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_C_6_2_2_1_v_min = GetElementNull(element_C_6_2_2_1, new string[] { "v_min" });
            double EC_C_6_2_2_1_v_min_value = ConvertToDouble(element_C_6_2_2_1_v_min.GetAttribute("NoNameAttribut").Value);
            // θ groups θ_min and θ_max only. θ_0, read earlier, is a separate direct child of
            // EC_1992_1_1 and is not taken from here.
            IXEP_EmdElement element_θ = GetElementNull(ec1992_1_1, new string[] { "θ" });
            IXEP_EmdElement element_θ_min = GetElementNull(element_θ, new string[] { "θ_min" });
            double θ_min_value = ConvertToDouble(element_θ_min.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_θ_max = GetElementNull(element_θ, new string[] { "θ_max" });
            double θ_max_value = ConvertToDouble(element_θ_max.GetAttribute("NoNameAttribut").Value);
            // ν_1_α_cw is the parent that holds both α_cw and ν_1, and element_α_cw_ν refers to
            // that parent element. The two children fill α_cw and ν_1.
            IXEP_EmdElement element_α_cw_ν = GetElementNull(ec1992_1_1, new string[] { "ν_1_α_cw" });
            IXEP_EmdElement element_α_cw = GetElementNull(element_α_cw_ν, new string[] { "α_cw" });
            double EC_α_cw_value = ConvertToDouble(element_α_cw.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_ν_1 = GetElementNull(element_α_cw_ν, new string[] { "ν_1" });
            double EC_ν_1_1_value = ConvertToDouble(element_ν_1.GetAttribute("NoNameAttribut").Value);
            // θ_f_lim holds three limits, θ_f_min_comp, θ_f_min_tens and θ_f_max_comp, each read
            // from its own child.
            IXEP_EmdElement element_θ_f_lim = GetElementNull(ec1992_1_1, new string[] { "θ_f_lim" });
            IXEP_EmdElement element_θ_f_min_comp = GetElementNull(element_θ_f_lim, new string[] { "θ_f_min_comp" });
            double EC_θ_f_min_comp_value = ConvertToDouble(element_θ_f_min_comp.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_θ_f_min_tens = GetElementNull(element_θ_f_lim, new string[] { "θ_f_min_tens" });
            double EC_θ_f_min_tens_value = ConvertToDouble(element_θ_f_min_tens.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_θ_f_max_comp = GetElementNull(element_θ_f_lim, new string[] { "θ_f_max_comp" });
            double EC_θ_f_max_comp_value = ConvertToDouble(element_θ_f_max_comp.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_6_2_4_6 = GetElementNull(ec1992_1_1, new string[] { "k_6_2_4_6" });
            double EC_k_6_2_4_6_value = ConvertToDouble(element_k_6_2_4_6.GetAttribute("NoNameAttribut").Value);
            // This k_1 and the k_2 below are the direct children of EC_1992_1_1 and go to
            // EC_1992_1_1_k_1 and EC_1992_1_1_k_2. The nested k_1 and k_2 elements read elsewhere
            // stay separate.
            IXEP_EmdElement element_k_1_50 = GetElementNull(ec1992_1_1, new string[] { "k_1" });
            double EC_1992_1_1_k_1_value = ConvertToDouble(element_k_1_50.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_2_51 = GetElementNull(ec1992_1_1, new string[] { "k_2" });
            double EC_1992_1_1_k_2_value = ConvertToDouble(element_k_2_51.GetAttribute("NoNameAttribut").Value);
            // k_7_2_5 and k_7_3_4_3 both contain k_3 and k_4 children, and the parent picks which
            // pair is read. k_7_2_5 also contributes k_5.
            IXEP_EmdElement element_k_7_2_5 = GetElementNull(ec1992_1_1, new string[] { "k_7_2_5" });
            IXEP_EmdElement element_k_7_2_5_k_3 = GetElementNull(element_k_7_2_5, new string[] { "k_3" });
            double EC_7_2_5_k_3_value = ConvertToDouble(element_k_7_2_5_k_3.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_7_2_5_k_4 = GetElementNull(element_k_7_2_5, new string[] { "k_4" });
            double EC_7_2_5_k_4_value = ConvertToDouble(element_k_7_2_5_k_4.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_7_2_5_k_5 = GetElementNull(element_k_7_2_5, new string[] { "k_5" });
            double EC_7_2_5_k_5_value = ConvertToDouble(element_k_7_2_5_k_5.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_7_3_4_3 = GetElementNull(ec1992_1_1, new string[] { "k_7_3_4_3" });
            IXEP_EmdElement element_k_3_57 = GetElementNull(element_k_7_3_4_3, new string[] { "k_3" });
            double EC_k_3_value = ConvertToDouble(element_k_3_57.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_4_58 = GetElementNull(element_k_7_3_4_3, new string[] { "k_4" });
            double EC_k_4_value = ConvertToDouble(element_k_4_58.GetAttribute("NoNameAttribut").Value);
            // The k_1 and k_2 taken from under k_8_2_2 fill k_8_2_2_k_1 and k_8_2_2_k_2, separate
            // from the other elements that share these names.
            IXEP_EmdElement element_k_8_2_2 = GetElementNull(ec1992_1_1, new string[] { "k_8_2_2" });
            IXEP_EmdElement element_k_1_62 = GetElementNull(element_k_8_2_2, new string[] { "k_1" });
            double EC_8_2_2_k_1_value = ConvertToDouble(element_k_1_62.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_k_2_63 = GetElementNull(element_k_8_2_2, new string[] { "k_2" });
            double EC_8_2_2_k_2_value = ConvertToDouble(element_k_2_63.GetAttribute("NoNameAttribut").Value);
            // ϕ_m_min is repeated. Its first two converted entries become ϕ_m_min_1 and ϕ_m_min_2,
            // and a missing entry becomes 0.
            List<IXEP_EmdElement> element_ϕ_m_min = GetElements(ec1992_1_1, "ϕ_m_min");
            List<double> ϕ_m_min_value = new List<double>();
            foreach (IXEP_EmdElement element in element_ϕ_m_min)
            {
                ϕ_m_min_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // A_s_min is read as a list and split into A_s_min_1 and A_s_min_2. A_s_max just below
            // is a single element.
            List<IXEP_EmdElement> element_A_s_min = GetElements(ec1992_1_1, "A_s_min");
            List<double> A_s_min_value = new List<double>();
            foreach (IXEP_EmdElement element in element_A_s_min)
            {
                A_s_min_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            IXEP_EmdElement element_A_s_max = GetElementNull(ec1992_1_1, new string[] { "A_s_max" });
            double A_s_max_value = ConvertToDouble(element_A_s_max.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_ρ_w_min = GetElementNull(ec1992_1_1, new string[] { "ρ_w_min" });
            double ρ_w_min_value = ConvertToDouble(element_ρ_w_min.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_s_l_max = GetElementNull(ec1992_1_1, new string[] { "s_l_max" });
            double s_l_max_value = ConvertToDouble(element_s_l_max.GetAttribute("NoNameAttribut").Value);
            // s_t_max is a list that feeds s_t_max_1 and s_t_max_2 under the same two-slot rule.
            List<IXEP_EmdElement> element_s_t_max = GetElements(ec1992_1_1, "s_t_max");
            List<double> s_t_max_value = new List<double>();
            foreach (IXEP_EmdElement element in element_s_t_max)
            {
                s_t_max_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // s_max_slabs feeds s_max_slabs_1 and s_max_slabs_2. With three elements in the file,
            // the third is converted but never stored.
            List<IXEP_EmdElement> element_s_max_slabs = GetElements(ec1992_1_1, "s_max_slabs");
            List<double> s_max_slabs_value = new List<double>();
            foreach (IXEP_EmdElement element in element_s_max_slabs)
            {
                s_max_slabs_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            IXEP_EmdElement element_ρ_w_smin = GetElementNull(ec1992_1_1, new string[] { "ρ_w_smin" });
            double ρ_w_smin_value = ConvertToDouble(element_ρ_w_smin.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_ϕ_min = GetElementNull(ec1992_1_1, new string[] { "ϕ_min" });
            double ϕ_min_value = ConvertToDouble(element_ϕ_min.GetAttribute("NoNameAttribut").Value);
            // The column list A_s_min_column is split into A_s_min_column_1 and A_s_min_column_2.
            // A_s_max_column is a single value.
            List<IXEP_EmdElement> element_A_s_min_column = GetElements(ec1992_1_1, "A_s_min_column");
            List<double> A_s_min_column_value = new List<double>();
            foreach (IXEP_EmdElement element in element_A_s_min_column)
            {
                A_s_min_column_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            IXEP_EmdElement element_A_s_max_column = GetElementNull(ec1992_1_1, new string[] { "A_s_max_column" });
            double A_s_max_column_value = ConvertToDouble(element_A_s_max_column.GetAttribute("NoNameAttribut").Value);
            // s_cl_max feeds s_cl_max_1 and s_cl_max_2, and each slot is 0 when the list is too
            // short.
            List<IXEP_EmdElement> element_s_cl_max = GetElements(ec1992_1_1, "s_cl_max");
            List<double> s_cl_max_value = new List<double>();
            foreach (IXEP_EmdElement element in element_s_cl_max)
            {
                s_cl_max_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // sl_max_p and sl_max_s below each become a _1 and _2 pair, filled the same way as the
            // other paired lists.
            List<IXEP_EmdElement> element_sl_max_p = GetElements(ec1992_1_1, "sl_max_p");
            List<double> sl_max_p_value = new List<double>();
            foreach (IXEP_EmdElement element in element_sl_max_p)
            {
                sl_max_p_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            List<IXEP_EmdElement> element_sl_max_s = GetElements(ec1992_1_1, "sl_max_s");
            List<double> sl_max_s_value = new List<double>();
            foreach (IXEP_EmdElement element in element_sl_max_s)
            {
                sl_max_s_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            IXEP_EmdElement element_ρ_min_v = GetElementNull(ec1992_1_1, new string[] { "ρ_min_v" });
            double ρ_min_v_value = ConvertToDouble(element_ρ_min_v.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_ρ_max_v = GetElementNull(ec1992_1_1, new string[] { "ρ_max_v" });
            double ρ_max_v_value = ConvertToDouble(element_ρ_max_v.GetAttribute("NoNameAttribut").Value);
            // ρ_min_h is a list split into ρ_min_h_1 and ρ_min_h_2, while ρ_min_v and ρ_max_v
            // above are single values.
            List<IXEP_EmdElement> element_ρ_min_h = GetElements(ec1992_1_1, "ρ_min_h");
            List<double> ρ_min_h_value = new List<double>();
            foreach (IXEP_EmdElement element in element_ρ_min_h)
            {
                ρ_min_h_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // s_wl_max is gathered as a list, but only its first entry fills the single s_wl_max
            // property. A second element in the file has no effect.
            List<IXEP_EmdElement> element_s_wl_max = GetElements(ec1992_1_1, "s_wl_max");
            List<double> s_wl_max_value = new List<double>();
            foreach (IXEP_EmdElement element in element_s_wl_max)
            {
                s_wl_max_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // ρ_min_db feeds ρ_min_db_1 and ρ_min_db_2. The list variable carries the element_
            // prefix even though it holds converted numbers.
            List<IXEP_EmdElement> element_ρ_min_db = GetElements(ec1992_1_1, "ρ_min_db");
            List<double> element_ρ_min_db_value = new List<double>();
            foreach (IXEP_EmdElement element in element_ρ_min_db)
            {
                element_ρ_min_db_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // The children of α_cpl have names containing arrow characters and a comma. The
            // lookups match those exact strings, so the file has to spell them identically for the
            // values to be found.
            IXEP_EmdElement element_α_cpl = GetElementNull(ec1992_1_1, new string[] { "α_cpl" });
            IXEP_EmdElement element_αccpl = GetElementNull(element_α_cpl, new string[] { "α↓cc,pl←" });
            double EC_1992_2_αccpl_value = ConvertToDouble(element_αccpl.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_αctpl = GetElementNull(element_α_cpl, new string[] { "α↓ct,pl←" });
            double EC_1992_2_αctpl_value = ConvertToDouble(element_αctpl.GetAttribute("NoNameAttribut").Value);
            // k_12_6_3_2, J3_k1 and J3_k2 are direct children of EC_1992_1_1, each read as a
            // single value.
            IXEP_EmdElement element_k_12_6_3_2 = GetElementNull(ec1992_1_1, new string[] { "k_12_6_3_2" });
            double EC_k_12_6_3_2_value = ConvertToDouble(element_k_12_6_3_2.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_J3_k1 = GetElementNull(ec1992_1_1, new string[] { "J3_k1" });
            double EC_1992_1_1_J3_k1_value = ConvertToDouble(element_J3_k1.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_J3_k2 = GetElementNull(ec1992_1_1, new string[] { "J3_k2" });
            double EC_1992_1_1_J3_k2_value = ConvertToDouble(element_J3_k2.GetAttribute("NoNameAttribut").Value);
            // EC_1992_2 is the second section read from DocumentRoot. Its α_cc and α_ct fill
            // EC_1992_2_α_cc and EC_1992_2_α_ct, so they never overwrite the α_cc and α_ct taken
            // from EC_1992_1_1.
            IXEP_EmdElement ec1992_2 = GetElement(DocumentRoot, new string[] { "EC_1992_2" });
            IXEP_EmdElement element_ec1992_2_α_cc = GetElement(ec1992_2, new string[] { "α_cc" });
            double EC_1992_2_α_cc_value = ConvertToDouble(element_ec1992_2_α_cc.GetAttribute("NoNameAttribut").Value);
            IXEP_EmdElement element_ec1992_2_α_ct = GetElement(ec1992_2, new string[] { "α_ct" });
            double EC_1992_2_α_ct_value = ConvertToDouble(element_ec1992_2_α_ct.GetAttribute("NoNameAttribut").Value);
            // Only the first ϕ_min under EC_1992_2 is used, and it becomes EC_1992_2_ϕ_min. With
            // no such element the property is 0.
            List<IXEP_EmdElement> element_ec1992_2_ϕ_min = GetElements(ec1992_2, "ϕ_min");
            List<double> EC_1992_2_ϕ_min_value = new List<double>();
            foreach (IXEP_EmdElement element in element_ec1992_2_ϕ_min)
            {
                EC_1992_2_ϕ_min_value.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // The w_max_BuildingPrestressed container sits under EC_1992_1_1. All of its
            // Quasi_X0_XC1 children are kept as a full list, with no two-entry cut.
            IXEP_EmdElement element_w_max_BuildingPrestressed = GetElementNull(ec1992_1_1, new string[] { "w_max_BuildingPrestressed" });
            List<IXEP_EmdElement> element_Quasi_X0_XC1 = GetElements(element_w_max_BuildingPrestressed, "Quasi_X0_XC1");
            List<double> EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst = new List<double>();
            foreach (IXEP_EmdElement element in element_Quasi_X0_XC1)
            {
                EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // z_dec under EC_1992_1_1 is kept as a list, whereas z_dec under EC_1992_2 is read
            // further down as a single value.
            List<IXEP_EmdElement> element_z_dec = GetElements(ec1992_1_1, "z_dec");
            List<double> EC_1992_1_1_z_dec_lst = new List<double>();
            foreach (IXEP_EmdElement element in element_z_dec)
            {
                EC_1992_1_1_z_dec_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // The list is created before the check, so any code other than "NEN" still puts an
            // empty list, not null, into the result. The comparison is exact and case-sensitive,
            // so "nen" or " NEN" skips the block.
            List<double> EC_1992_1_1_w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst = new List<double>();
            //Only valid for NL NA
            if (NACode == "NEN")
            {
                // The child name Quasi_X0_XC1 is the same as above, but here it is read from
                // w_max_BuildingPrestressedDec, so the Dec list and the plain list stay separate.
                IXEP_EmdElement element_w_max_BuildingPrestressedDec = GetElementNull(ec1992_1_1, new string[] { "w_max_BuildingPrestressedDec" });
                List<IXEP_EmdElement> element_Quasi_X0_XC1_Dec = GetElements(element_w_max_BuildingPrestressedDec, "Quasi_X0_XC1");
                foreach (IXEP_EmdElement element in element_Quasi_X0_XC1_Dec)
                {
                    EC_1992_1_1_w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
                }
            }
            // The bridge list takes every Quasi_X0_XC1 under w_max_BridgesPrestressed in EC_1992_2
            // and is kept in full.
            IXEP_EmdElement element_ec1992_2_w_max_BridgesPrestressed = GetElementNull(ec1992_2, new string[] { "w_max_BridgesPrestressed" });
            List<IXEP_EmdElement> element_ec1992_2_Quasi_X0_XC1 = GetElements(element_ec1992_2_w_max_BridgesPrestressed, "Quasi_X0_XC1");
            List<double> EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst = new List<double>();
            foreach (IXEP_EmdElement element in element_ec1992_2_Quasi_X0_XC1)
            {
                EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // This z_dec comes from EC_1992_2 and is a single value, unlike the list of the same
            // name taken from EC_1992_1_1.
            IXEP_EmdElement element_ec1992_2_z_dec = GetElement(ec1992_2, new string[] { "z_dec" });
            double EC_1992_2_z_dec_value = ConvertToDouble(element_ec1992_2_z_dec.GetAttribute("NoNameAttribut").Value);
            // Every k_dec under EC_1992_2 is converted and kept as a full list.
            List<IXEP_EmdElement> element_ec1992_2_k_dec = GetElements(ec1992_2, "k_dec");
            List<double> EC_1992_2_k_dec_lst = new List<double>();
            foreach (IXEP_EmdElement element in element_ec1992_2_k_dec)
            {
                EC_1992_2_k_dec_lst.Add(ConvertToDouble(element.GetAttribute("NoNameAttribut").Value));
            }
            // Paired properties follow one rule. _1 takes index 0 when the list is not empty, _2
            // takes index 1 when it has more than one entry, and otherwise each is 0. For [0.2,
            // 0.3, 0.4], _1 is 0.2, _2 is 0.3 and 0.4 is dropped; for an empty list both are 0.
            // The full lists are assigned as the same List instances built above.
            IXEP_EmdSetupNAData nationalAnnex = new XEP_EmdSetupNAData()
            {
                NACode = NACode,
                γ_C_Per_1 = γ_C_Per_lst.Count != 0 ? γ_C_Per_lst[0] : 0,
                γ_C_Per_2 = γ_C_Per_lst.Count > 1 ? γ_C_Per_lst[1] : 0,
                γ_SR_Per_1 = γ_SR_Per_lst.Count != 0 ? γ_SR_Per_lst[0] : 0,
                γ_SR_Per_2 = γ_SR_Per_lst.Count > 1 ? γ_SR_Per_lst[1] : 0,
                γ_SP_Per_1 = γ_SP_Per_lst.Count != 0 ? γ_SP_Per_lst[0] : 0,
                γ_SP_Per_2 = γ_SP_Per_lst.Count > 1 ? γ_SP_Per_lst[1] : 0,
                γ_P_fav = γ_P_fav_value,
                γ_P_unfav = γ_P_unfav_value,
                α_cc = α_cc_value,
                α_ct = α_ct_value,
                X_ε_uk = X_ε_uk_value,
                k = k_value,
                ε_ud_X_ε_uk = ε_ud_X_ε_uk_value,
                θ_0 = θ_0_value,
                k_1 = EC_5_10_3_3_k_1,
                k_2 = EC_5_10_3_3_k_2,
                k_3 = EC_5_10_3_3_k_3,
                k_4 = EC_5_10_3_3_k_4,
                k_5 = EC_5_10_3_3_k_5,
                k_6 = EC_5_10_3_3_k_6,
                k_5_10_3_2_k_7 = EC_5_10_3_2_k_7,
                k_5_10_3_2_k_8 = EC_5_10_3_2_k_8,
                k_5_10_2_1_1_k_1_lst = EC_5_10_2_1_1_lin_k_1_lst,
                k_5_10_2_1_2 = EC_5_10_2_1_2_k_2,
                k_5_10_2_1_1_k_2 = EC_5_10_2_1_1_lin_k_2,
                r_inf_postten = EC_r_inf_postten_value,
                r_inf_preten = EC_r_inf_preten_value,
                r_sup_postten = EC_r_sup_postten_value,
                r_sup_preten = EC_r_sup_preten_value,
                C_6_2_2_1_k_1 = EC_C_6_2_2_1_k_1_value,
                C_Rd_c = EC_C_6_2_2_1_C_Rd_c_value,
                v_min = EC_C_6_2_2_1_v_min_value,
                θ_min = θ_min_value,
                θ_max = θ_max_value,
                α_cw = EC_α_cw_value,
                ν_1 = EC_ν_1_1_value,
                θ_f_min_comp = EC_θ_f_min_comp_value,
                θ_f_min_tens = EC_θ_f_min_tens_value,
                θ_f_max_comp = EC_θ_f_max_comp_value,
                k_6_2_4_6 = EC_k_6_2_4_6_value,
                EC_1992_1_1_k_1 = EC_1992_1_1_k_1_value,
                EC_1992_1_1_k_2 = EC_1992_1_1_k_2_value,
                k_7_2_5_k_3 = EC_7_2_5_k_3_value,
                k_7_2_5_k_4 = EC_7_2_5_k_4_value,
                k_7_2_5_k_5 = EC_7_2_5_k_5_value,
                k_7_3_4_3_k_3 = EC_k_3_value,
                k_7_3_4_3_k_4 = EC_k_4_value,
                k_8_2_2_k_1 = EC_8_2_2_k_1_value,
                k_8_2_2_k_2 = EC_8_2_2_k_2_value,
                ϕ_m_min_1 = ϕ_m_min_value.Count != 0 ? ϕ_m_min_value[0] : 0,
                ϕ_m_min_2 = ϕ_m_min_value.Count > 1 ? ϕ_m_min_value[1] : 0,
                A_s_min_1 = A_s_min_value.Count != 0 ? A_s_min_value[0] : 0,
                A_s_min_2 = A_s_min_value.Count > 1 ? A_s_min_value[1] : 0,
                A_s_max = A_s_max_value,
                ρ_w_min = ρ_w_min_value,
                s_l_max = s_l_max_value,
                s_t_max_1 = s_t_max_value.Count != 0 ? s_t_max_value[0] : 0,
                s_t_max_2 = s_t_max_value.Count > 1 ? s_t_max_value[1] : 0,
                s_max_slabs_1 = s_max_slabs_value.Count != 0 ? s_max_slabs_value[0] : 0,
                s_max_slabs_2 = s_max_slabs_value.Count > 1 ? s_max_slabs_value[1] : 0,
                ρ_w_smin = ρ_w_smin_value,
                ϕ_min = ϕ_min_value,
                A_s_min_column_1 = A_s_min_column_value.Count != 0 ? A_s_min_column_value[0] : 0,
                A_s_min_column_2 = A_s_min_column_value.Count > 1 ? A_s_min_column_value[1] : 0,
                A_s_max_column = A_s_max_column_value,
                s_cl_max_1 = s_cl_max_value.Count != 0 ? s_cl_max_value[0] : 0,
                s_cl_max_2 = s_cl_max_value.Count > 1 ? s_cl_max_value[1] : 0,
                sl_max_p_1 = sl_max_p_value.Count != 0 ? sl_max_p_value[0] : 0,
                sl_max_p_2 = sl_max_p_value.Count > 1 ? sl_max_p_value[1] : 0,
                sl_max_s_1 = sl_max_s_value.Count != 0 ? sl_max_s_value[0] : 0,
                sl_max_s_2 = sl_max_s_value.Count > 1 ? sl_max_s_value[1] : 0,
                ρ_min_v = ρ_min_v_value,
                ρ_max_v = ρ_max_v_value,
                ρ_min_h_1 = ρ_min_h_value.Count != 0 ? ρ_min_h_value[0] : 0,
                ρ_min_h_2 = ρ_min_h_value.Count > 1 ? ρ_min_h_value[1] : 0,
                s_wl_max = s_wl_max_value.Count != 0 ? s_wl_max_value[0] : 0,
                ρ_min_db_1 = element_ρ_min_db_value.Count != 0 ? element_ρ_min_db_value[0] : 0,
                ρ_min_db_2 = element_ρ_min_db_value.Count > 1 ? element_ρ_min_db_value[1] : 0,
                αccpl = EC_1992_2_αccpl_value,
                αctpl = EC_1992_2_αctpl_value,
                k_12_6_3_2 = EC_k_12_6_3_2_value,
                J3_k1 = EC_1992_1_1_J3_k1_value,
                J3_k2 = EC_1992_1_1_J3_k2_value,
                EC_1992_2_α_cc = EC_1992_2_α_cc_value,
                EC_1992_2_α_ct = EC_1992_2_α_ct_value,
                EC_1992_2_ϕ_min = EC_1992_2_ϕ_min_value.Count != 0 ? EC_1992_2_ϕ_min_value[0] : 0,
                EC_1992_1_1__w_max_BuildingPrestressed_Quasi_X0_XC1_lst = EC_1992_1_1_w_max_BuildingPrestressed_Quasi_X0_XC1_lst,
                EC_1992_1_1__w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst = EC_1992_1_1_w_max_BuildingPrestressedDec_Quasi_X0_XC1_lst,
                EC_1992_1_1_z_dec_lst = EC_1992_1_1_z_dec_lst,
                EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst = EC_1992_2_w_max_BridgesPrestressed_Quasi_X0_XC1_lst,
                EC_1992_2_z_dec = EC_1992_2_z_dec_value,
                EC_1992_2_k_dec_lst = EC_1992_2_k_dec_lst
            };

            // A fresh object is returned on each call, and nothing is cached between calls.
            return nationalAnnex;
        }
		
		/// <summary>
		/// Turns attribute text into a double and accepts either a comma or a dot as the decimal
		/// separator, because every comma is replaced before parsing with the invariant culture.
		/// "2,5" becomes "2.5" and returns 2.5. Text that has both grouping and decimal marks, such
		/// as "1.234,5", becomes "1.234.5", fails to parse and returns 0.
		/// </summary>
		private double ConvertToDouble(string value)
        {
            value = value.Replace(",", ".");
            double outvalue;
            // NumberStyles.Any also accepts surrounding whitespace, a leading sign, exponent
            // notation such as "1e-3" and parentheses for negatives, so "(2.5)" yields -2.5.
            if (double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out outvalue) == true)
            {
                // "NaN" parses successfully under the invariant culture, so it is filtered here
                // and ends as 0. Infinities are not filtered and are returned unchanged.
                if (!Double.IsNaN(outvalue))
                {
                    return outvalue;
                }
            }
            // Every failed parse and every NaN ends here, so in the result a 0 cannot be told
            // apart from a real zero in the file.
            return 0;
        }
    }
}
