// ##################################################################################################
// #################################           FilPXDS          #####################################
// ##################################################################################################

namespace SolverM
{
    using static SolverM.FileLX;

    public partial class FilPXDS
    {
        public static partial class Header
        {
            /// <summary>
            /// Public enum - indices PX_Header
            /// </summary>
            public enum e_ix
            {
                /// <summary>
                /// Each member is an index into the header. Values do not follow declaration order:
                /// PX_SUBVERZIA (11) sits beside PX_VERZIA (0), and the sequence continues from 1.
                /// </summary>
                PX_VERZIA = 0, PX_SUBVERZIA = 11, PX_MODEL = 1, PX_NDIM = 2, PX_JF = 3,
                PX_NN = 4, PX_NBEAM = 5, PX_NELEM = 6, PX_NBRIK = 7, PX_KONT = 8,
                PX_KONTB = 9,
                /// <summary>
                /// PX_MODEL_R (25) lies outside the run 10 to 22 it is listed with; indices 23 and
                /// 24 belong to PX_HANGMAK_AR_POC and PX_HANGMAK_AR_TAB.
                /// </summary>
                PX_SUP_NREC = 10, PX_MODEL_R = 25, PX_NGEOM = 12, PX_NPHYS = 13,
                PX_RAD = 14, PX_PLATEKIRCH = 15, PX_EXCL = 16, PX_PLHIN = 17,
                PX_UNILAT = 18, PX_CONTACT = 19, PX_NTYPELEM = 20, PX_NTYPBRIK = 21,
                PX_SMER_EXC = 22, PX_DIMIX = 55, PX_1D_TUH_POC = 70, PX_2D_TUH_POC = 71,
                /// <summary>
                /// PX_1D_TAP_POC (256) is listed among the counts in the 70s, but its value sits
                /// next to PX_1D_TAP_TYP_TAB (257) and PX_1D_TAP_TAB (258).
                /// </summary>
                PX_3D_TUH_POC = 72, PX_1D_TAP_POC = 256, PX_1D_SUBS_POC = 73,
                PX_1D_SUBS_TYP_POC = 74, PX_2D_SUBS_POC = 75, PX_2D_SUBS_TYP_POC = 76,
                PX_1D_REL_POC = 77, PX_1D_REL_TYP_POC = 78, PX_2D_REL_POC =
                79, PX_2D_REL_TYP_POC = 80, PX_1D_EXC_POC = 81, PX_1D_EXC_TYP_POC = 82,
                PX_2D_EXC_POC = 83, PX_2D_EXC_TYP_POC = 84, PX_1D_ROT_POC = 85,
                PX_1D_ROT_TYP_POC = 86,
                /// <summary>
                /// The CAB3D counts jump to 96 and 97 after the CAB2D pair at 89 and 90, because 91
                /// is taken by PX_1D_KLAD_POC.
                /// </summary>
                PX_1D_CAB1D_POC = 87, PX_1D_CAB1D_TYP_POC = 88, PX_1D_CAB2D_POC = 89,
                PX_1D_CAB2D_TYP_POC = 90, PX_1D_CAB3D_POC = 96, PX_1D_CAB3D_TYP_POC = 97,
                /// <summary>
                /// For 1D groups the BYTE, TYP_TAB and TAB members take three consecutive indices,
                /// as with 139, 140 and 141 here.
                /// </summary>
                PX_1D_TUH_BYTE = 139,
                PX_1D_TUH_TYP_TAB = 140, PX_1D_TUH_TAB = 141, PX_1D_SUBS_BYTE = 142,
                PX_1D_SUBS_TYP_TAB = 143,
                PX_1D_SUBS_TAB = 144, PX_1D_REL_BYTE = 145, PX_1D_REL_TYP_TAB = 146,
                PX_1D_REL_TAB = 147, PX_1D_EXC_BYTE = 169, PX_1D_EXC_TYP_TAB = 170,
                PX_1D_EXC_TAB = 171, PX_1D_ROT_BYTE = 172, PX_1D_ROT_TYP_TAB =
                173, PX_1D_ROT_TAB = 174, PX_1D_KLAD_BYTE = 175, PX_1D_KLAD_TYP_TAB = 176,
                PX_1D_KLAD_TAB = 177, PX_1D_CAB1D_BYTE = 189, PX_1D_CAB1D_TYP_TAB = 190,
                PX_1D_CAB1D_TAB = 191, PX_1D_CAB2D_BYTE = 192, PX_1D_CAB2D_TYP_TAB = 193,
                PX_1D_CAB2D_TAB = 194,
                /// <summary>
                /// CAB3D has TYP_TAB (195) and TAB (196) but no BYTE member, unlike CAB1D and
                /// CAB2D.
                /// </summary>
                PX_1D_CAB3D_TYP_TAB = 195, PX_1D_CAB3D_TAB = 196, PX_1D_TAP_TYP_TAB = 257,
                PX_1D_TAP_TAB = 258,
                /// <summary>
                /// The 2D groups repeat the BYTE, TYP_TAB, TAB triple pattern from 149 to 157.
                /// </summary>
                PX_2D_TUH_BYTE = 149,
                PX_2D_TUH_TYP_TAB = 150, PX_2D_TUH_TAB = 151, PX_2D_SUBS_BYTE = 152,
                PX_2D_SUBS_TYP_TAB = 153, PX_2D_SUBS_TAB = 154, PX_2D_REL_BYTE = 155,
                PX_2D_REL_TYP_TAB = 156, PX_2D_REL_TAB = 157, PX_2D_EXC_BYTE = 179,
                PX_2D_EXC_TYP_TAB = 180, PX_2D_EXC_TAB = 181, PX_3D_TUH_BYTE = 159,
                /// <summary>
                /// In the HANGMAK pairs the count precedes its table by one, as in 252 and 253 or
                /// 127 and 128.
                /// </summary>
                PX_3D_TUH_TYP_TAB = 160, PX_3D_TUH_TAB = 161, PX_HANGMAK_TO1D_POC = 252,
                PX_HANGMAK_TO1D_TAB = 253, PX_HANGMAK_TO2D_POC = 250, PX_HANGMAK_TO2D_TAB = 251,
                PX_HANGMAK_TO3D_POC = 127, PX_HANGMAK_TO3D_TAB = 128, PX_HANGMAK_AR_POC = 23,
                PX_HANGMAK_AR_TAB = 24, PX_HANGMAK_EXC_POC = 197, PX_HANGMAK_EXC_TAB = 198,
                PX_MAK_POC = 110, PX_MAK_TAB = 111, PX_DEACT_POC =
                112, PX_DEACT_TAB = 113, PX_INIT_TUH_POC = 114, PX_INIT_TUH_TAB = 115,
                /// <summary>
                /// PX_1D_KLAD_POC (91) is declared away from the other KLAD members at 175 to 177.
                /// </summary>
                PX_1D_KLAD_POC = 91,
                PX_PULL_GROUP = 120,
                PX_PULL_GROUP_TAB = 121, PX_PULL_CABLE_TAB = 122, PX_CONSTR_POC = 130,
                PX_CONSTR_TAB = 131, PX_1D_FF_BYTE = 199, PX_1D_FF_TYP_TAB = 200,
                /// <summary>
                /// The FF counts fill 64 to 69 in pairs of POC then TYP_POC for 1D, 2D and 3D.
                /// </summary>
                PX_1D_FF_TAB = 201, PX_1D_FF_POC =
                64, PX_1D_FF_TYP_POC = 65, PX_2D_FF_BYTE = 202, PX_2D_FF_TYP_TAB = 203,
                PX_2D_FF_TAB = 204, PX_2D_FF_POC = 66, PX_2D_FF_TYP_POC = 67, PX_3D_FF_POC =
                68, PX_3D_FF_TYP_POC = 69, PX_3D_FF_BYTE = 205, PX_3D_FF_TYP_TAB = 206,
                PX_3D_FF_TAB = 207, PX_2D_ELEM_TYPE_BYTE = 209, PX_2D_ELEM_TYPE_TAB =
                210, PX_2D_TYPE_ELEM_BYTE = 211,
                PX_2D_TYPE_ELEM_TAB = 212, PX_3D_ELEM_TYPE_BYTE = 213, PX_3D_ELEM_TYPE_TAB =
                214, PX_3D_TYPE_ELEM_BYTE = 215, PX_3D_TYPE_ELEM_TAB = 216,
                /// <summary>
                /// Heat, seepage and laminate groups use the order TYP_TAB, TYP_POC, TAB, POC
                /// across four consecutive values, so here each table index is one below its count.
                /// </summary>
                PX_1D_HEAT_TYP_TAB = 217, PX_1D_HEAT_TYP_POC = 218, PX_1D_HEAT_TAB =
                219, PX_1D_HEAT_POC = 220, PX_2D_HEAT_TYP_TAB = 221, PX_2D_HEAT_TYP_POC =
                222, PX_2D_HEAT_TAB = 223, PX_2D_HEAT_POC = 224, PX_3D_HEAT_TYP_TAB =
                225, PX_3D_HEAT_TYP_POC = 226, PX_3D_HEAT_TAB = 227, PX_3D_HEAT_POC =
                228, PX_1D_SEEP_TYP_TAB = 229, PX_1D_SEEP_TYP_POC = 230, PX_1D_SEEP_TAB =
                231, PX_1D_SEEP_POC = 232, PX_2D_SEEP_TYP_TAB = 233, PX_2D_SEEP_TYP_POC =
                234, PX_2D_SEEP_TAB = 235,
                PX_2D_SEEP_POC = 236, PX_3D_SEEP_TYP_TAB = 237, PX_3D_SEEP_TYP_POC =
                238, PX_3D_SEEP_TAB = 239, PX_3D_SEEP_POC = 240, PX_2D_LAM_TYP_TAB =
                246, PX_2D_LAM_TYP_POC = 247, PX_2D_LAM_TAB = 248, PX_2D_LAM_POC =
                249, PX_RED_MASS_TAB = 241, PX_RED_MASS_POC = 242, PX_CSS_CHANGE_TYP_TAB =
                243, PX_CSS_CHANGE_TAB = 244, PX_CSS_CHANGE_POC = 245,
                /// <summary>
                /// PX_WH_POC and PX_WH_TAB share their values with the PX_WATER_TABLE aliases
                /// declared below, so either name addresses the same header entry.
                /// </summary>
                PX_DE_REGION_POC = 254, PX_DE_REGION_TAB = 255, PX_INIT_ERAT_POC =
                100, PX_INIT_ERAT_TAB = 101, PX_WH_POC = 102, PX_WH_TAB =
                103,
                /// <summary>
                /// The reader's names for the water-height table, which WaterHeight writes at
                /// PX_WH_POC and PX_WH_TAB.
                /// </summary>
                PX_WATER_TABLE_POC = PX_WH_POC, PX_WATER_TABLE_TAB = PX_WH_TAB, PX_MATER_VIS_TAB = 261, PX_MATER_VIS_POC = 262, PX_RVE_TAB =
                263, PX_RVE_POC = 264, PX_DIM = 511
            }
        }

        /// <summary>
        /// Public enum - direction of a stiffness change
        /// </summary>
        public enum e_stiff_change
        {
            /// <summary>
            /// The values are -1, 0 and 1, the same values Math.Sign returns, so an int sign can be
            /// cast straight to a member.
            /// </summary>
            down = -1, none = 0, up = 1
        }
    }
}
