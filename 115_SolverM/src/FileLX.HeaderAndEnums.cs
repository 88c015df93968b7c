using Newtonsoft.Json;
using System;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class FileLX
    {
        public static partial class Header
        {
            /// <summary>
            /// Each member is a slot index into the integer header array, not a distinct value, so
            /// several members share a number (ZX_0HEAT_POC and ZX_1L_POC are both 47, ZX_0HEAT_TAB
            /// and ZX_1L_TAB both 57, ZX_2_MEM_H2O_TAB and OMG_HA_OMG_TAB both 46, OMG_HA_FI_POC
            /// and ZX_SM_TAB both 17). Converting such a number back to a name by Enum.ToString or
            /// Enum.Parse cannot tell which member was meant.
            /// </summary>
            public enum e_ix : int
            {
                /// <summary>
                /// Members are not listed in index order; the number after each name is what fixes
                /// the slot, so reordering lines changes nothing, but editing a number moves where
                /// that field is read or written.
                /// </summary>
                ZX_VERZIA      // verzia suboru
                                     = 0,
                /// <summary>
                /// Index 11 sits between ZX_SUP_NREC (10) and ZX_NGEOM (12), so the sub-version
                /// occupies the gap in the leading block.
                /// </summary>
                ZX_SUBVERZIA // verzia subverzie suboru
                                    = 11,
                ZX_MODEL       // model
                                     = 1,
                ZX_NDIM        // ndim
                                     = 2,
                ZX_JF          // jazyk
                                     = 3,
                ZX_NN          // pocet uzlov
                                     = 4,
                ZX_NBEAM       // pocet 1D prvkov
                                     = 5,
                ZX_NELEM       // pocet 2D prvkov
                                     = 6,
                ZX_NBRIK       // pocet 3D prvkov
                                     = 7,
                ZX_KONT        // pocet podmienok pre vzajomne posuvy prvkov
                                     = 8,
                ZX_KONTB       // pocet podm pre vzajomne natocenia prvkov
                                     = 9,
                ZX_SUP_NREC    // pocet znamych zlozek supv vektora stlpcoveho
                                     = 10,
                ZX_NGEOM       // pocet prierezov
                                    = 12,
                ZX_NPHYS       // pocet materialov
                                    = 13,
                ZX_RAD         // kod pocitania silovych velicin v uzloch prvkov
                                    = 14,
                ZX_DIMIX       // kod o pocet pouzivanych indexov pomocou tohto pola
                                    = 15,
                ZX_AN_REF      // kod o pocet a zoznam uzlov, pre ktore je vypracovana medzi-analyza
                                    = 16,
                ZX_SM_TAB      // index do pola zxSMTAB[][] (tab. 2) na miesto, kde
                                     = 17,//do pola za dalsie 4 floaty da label --> int
                ZX_0S_POC      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 20,
                ZX_0S_EXC_POC      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde    /// Zmeny R7.2.0. Vacsinu poli tohto prvku je mozne zanechat plnymi nulami, setrit miesto v subore. 
                                     = 18,
                ZX_0D_ADD_POC  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 89,
                ZX_0D_POC      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 21,
                ZX_1_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 22,
                ZX_2_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 23,
                ZX_3_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 24,
                ZX_1IM_POC     // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 25,
                ZX_1EXC_POC    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde    /// Zmeny R7.2.0. Vacsinu poli tohto prvku je mozne zanechat plnymi nulami, setrit miesto v subore. 
                                     = 26,
                ZX_1IM_SPRUT_POC // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 27,
                ZX_2_GSS_POC   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 28,
                ZX_2_GSS_PRM_POC // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 29,
                ZX_2_MEM_H2O_POC // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 45,
                ZX_0HEAT_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 47,
                ZX_0HEAT_FL_POC    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 65,
                ZX_2HEAT_FL_POC    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 67,
                ZX_0SEEP_POC   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 70,
                ZX_0SEEP_FL_POC    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                      = 71,
                ZX_2SEEP_FL_POC   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 72,
                ZX_SEEP_PG_POC // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 73,
                ZX_0PORE_POC   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde   ///  zmeny R7.2.0
                                     = 91,
                ZX_1D_SHR_POC  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 61,
                ZX_2D_SHR_POC  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 56,
                /// <summary>
                /// Same index as ZX_0HEAT_POC; whichever of the two a file writes, the other reads
                /// the same slot.
                /// </summary>
                ZX_1L_POC      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 47,
                ZX_2L_POC      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 48,
                ZX_3L_POC      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 60,
                OMG_HA_OMG_POC  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 44,
                /// <summary>
                /// Same index as ZX_SM_TAB.
                /// </summary>
                OMG_HA_FI_POC   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 17,
                CX_0_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 40,
                CX_1_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 41,
                CX_2_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 42,
                CX_3_POC       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 43,
                ZX_0S_TAB      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 30,
                ZX_0S_EXC_TAB      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde  /// Zmeny R7.2.0. Vacsinu poli tohto prvku je mozne zanechat plnymi nulami, setrit miesto v subore. 
                                     = 19,
                ZX_0D_TAB      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 31,
                ZX_0D_ADD_TAB  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 90,
                ZX_1_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 32,
                ZX_2_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 33,
                ZX_3_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 34,
                ZX_1IM_TAB     // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 35,
                ZX_1EXC_TAB    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde       /// Zmeny R7.2.0. Vacsinu poli tohto prvku je mozne zanechat plnymi nulami, setrit miesto v subore. 
                                     = 36,
                ZX_1IM_SPRUT_TAB // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 37,
                ZX_2_GSS_TAB   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 38,
                ZX_2_GSS_PRM_TAB // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 39,
                ZX_2_MEM_H2O_TAB // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 46,
                ZX_0HEAT_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 57,
                /// <summary>
                /// Same index as ZX_1L_TAB.
                /// </summary>
                ZX_0HEAT_FL_TAB    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde  tab 66
                                     = 66,
                ZX_2HEAT_FL_TAB     // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 68,
                ZX_0SEEP_TAB   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 77,
                ZX_0SEEP_FL_TAB    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 78,
                ZX_2SEEP_FL_TAB    // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 79,
                ZX_SEEP_PG_TAB // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 80,
                ZX_0PORE_TAB // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde /// Zmeny R7.2.0
                                     = 92,
                ZX_1D_SHR_TAB  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 63,
                ZX_2D_SHR_TAB  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 59,
                ZX_1L_TAB      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 57,
                ZX_2L_TAB      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 58,
                ZX_3L_TAB      // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 62,
                /// <summary>
                /// Same index as ZX_2_MEM_H2O_TAB.
                /// </summary>
                OMG_HA_OMG_TAB  // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 46,
                OMG_HA_FI_TAB   // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 49,
                CX_0_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 50,
                CX_1_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 51,
                CX_2_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 52,
                CX_3_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 53,
                ZX_1F_SPRUT_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 54,
                ZX_1FEXC_SPRUT_TAB       // index do pola zxPOCTAB[][] (tab. 1) na miesto, kde
                                     = 55,

                /// <summary>
                /// Length of the header in ints: 127 four-byte ints give 508 bytes. Any new index
                /// has to stay below 127, or this value and the matching size on the SolverM side
                /// have to grow together.
                /// </summary>
                ZX_DIM            // dimenzia uloh, zabrana pamat    => 127 x (int) 4 bytes = 508 (requires adjustment in SolverM)
                                     = 127,
                /// <summary>
                /// ZX_INFO_TOT (3) has the same number as ZX_JF and ZX_INFO_1ZS (64) the same as
                /// other slots in this range, so these two are not further header slots; casting
                /// them to int gives the same position as those other members.
                /// </summary>
                ZX_INFO_TOT       // tlacit Info polia na output pre testovacie ucely?
                                      = 3,       // pred hlavickou popis, binarny zapis, nula neznamena nulu
                ZX_INFO_1ZS       // pre --TR 1.2_A pri zadani ZXINFOZXTAB[index_gtsmx]=3;
                                       = 64    // tiez pole pre interne ladenie
            }
        }


        /// <summary>  
        /// Load distribution type.  
        /// </summary>  
        public enum LoadDistribution : int
        {
            /// <summary>  
            /// Uniform distribution over the entire line or surface. 
            /// </summary> 
            Uniform =   0,
            /// <summary>  
            /// Linearly varying distribution.
            /// </summary>
            Linear  =   1,
            /// <summary>  
            /// Linearly varying along three nodes.  
            /// </summary>
            ThreeNodes =    2,
            /// <summary>  
            /// Radial variation about an axis.  
            /// </summary>
            Circle =    3,
            /// <summary>  
            /// Variable distribution defined by a mathematical function (z or alfa).  
            /// </summary> 
            FunctionZorAlfa =   4,
            /// <summary>
            /// A free load spread continuously over its region (the shape is given by the polygon type).
            /// </summary>
            Continues = 5
            }


        /// <summary>
        /// Values 0 to 4 are the load-type codes; code that reads or writes them stores them as
        /// plain ints, so changing a number changes what existing data means.
        /// </summary>
        public enum LoadType : int
        {
            Force = 0,
            Deformation = 1,
            Temperature = 2,
            OwnLoad = 3,
            Mass = 4
        }

        /// <summary>  
        /// Type of the deformation.    
        /// </summary> 
        public enum def_type : int
        {
            /// <summary>
            /// Field kind a deformation-type load acts on; the codes are plain ints 0 to 5.
            /// </summary>
            deformation     =   0,
            thermal         =   1,
            thermal_flux    =   2,
            fluid           =   3,
            fluid_flux      =   4,
            diffusion       =   5
        }

        /// <summary>  
        /// Flags for additional load cases.  
        /// </summary>  
        public enum load_case_extra             // Predefined coding of additional LCs
        {
            /// <summary>
            /// Negative values, so these never collide with an ordinary load case number, which is
            /// zero or more.
            /// </summary>
            imperfection    =   -1,      // imperfection   from imperfection (REV-MOD) 
            additional      =   -2       // additional LC (eg. for GMNA)
        }

        /// <summary>  
        /// Load type – static or mass load.  
        /// </summary> 
        public enum load_type
        {
            StaticalLoad = 0,
            MassLoad = 1
        }

        /// <summary>  
        /// Additional load type.  
        /// </summary>  
        public enum nonlinear_load_type
        {
            /// <summary>
            /// Numbering starts at 1; 0 is not a member.
            /// </summary>
            Ponding = 1,
            Snow = 2,
        }


    }
}
