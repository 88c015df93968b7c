using System;
using System.IO;
using System.Collections.Generic;
using SolverM;
using Newtonsoft.Json;
using System.Linq;

namespace SolverMc
{
    /// <summary>
    /// 
    /// </summary>
    public class Manager
    {
        /// <summary>
        /// 
        /// </summary>
        public Manager() { }

        /// <summary>
        /// 
        /// </summary>
        public static class WorkingFolders
        {
            /// <summary>
            /// 
            /// </summary>
            public const string SectionReferences = "SeRe";
            /// <summary>
            /// 
            /// </summary>
            public static string Analysis = "A";
            /// <summary>
            /// 
            /// </summary>
            public static string Mesh = "M";
            /// <summary>
            /// 
            /// </summary>
            public static string Mesh_independent_err = "M_IND_ERR";
            /// <summary>
            /// 
            /// </summary>
            public static string Mesh_org = "M_ORG";
            /// <summary>
            /// 
            /// </summary>
            public static string Mesh_org_not = "M_ORG_NOT";
            /// <summary>
            /// 
            /// </summary>
            public static string TransMatrices = "TR";
            /// <summary>
            /// Nodal constraints
            /// </summary>
            public static string NodalConstraints = "NoCo";
            /// <summary>
            /// 
            /// </summary>
            public static string CurveFitting = "CuFi";
            /// <summary>
            /// 
            /// </summary>
            public static string Discontinuity = "D";
            /// <summary>
            /// 
            /// </summary>
            public static string Section = "S";
            /// <summary>
            /// 
            /// </summary>
            public static string SectionModification = "SeMo";
            /// <summary>
            /// Cross-section properties library
            /// </summary>
            public static string Sections = "CSPL";
            /// <summary>
            /// 
            /// </summary>
            public static string Default = "WF";
            /// <summary>
            /// 
            /// </summary>
            public static string GeotechnicalSurfaces = "GeSu";
            /// <summary>
            /// Slope stability
            /// </summary>
            public static string SlopeStabilityBackup = "SSB";
            /// <summary>
            /// 
            /// </summary>
            public static string SubStructure = "SUBS";
        }

        /// <summary>
        /// 
        /// </summary>
        public static class Files
        {
            #region file extensions
            #region used in many programs
            #region logs
            /// <summary>
            /// 
            /// </summary>
			public const string solver_log = "LOG";
            /// <summary>
            /// 
            /// </summary>
			public const string NodalConstraints = "NoCo";
            /// <summary>
            /// 
            /// </summary>
			public const string CurveFitting = "CuFi_";
            #endregion
            #region Genex
            /// <summary>
            /// Genex files
            /// </summary>
            public static class Genex
            {
                /// <summary>
                /// 
                /// </summary>
                public const string fbi = "FBI";
                /// <summary>
                /// 
                /// </summary>
                public const string xyz = "XYZ";
                /// <summary>
                /// 
                /// </summary>
                public const string mto = "MTO";
                /// <summary>
                /// 
                /// </summary>
                public const string lin = "LIN";
                /// <summary>
                /// 
                /// </summary>
                public const string elements_0d = "E1DC";
                /// <summary>
                /// 
                /// </summary>
                public const string elements_1d = "E1D";
                /// <summary>
                /// 
                /// </summary>
                public const string elements_2d = "E2D";
                /// <summary>
                /// 
                /// </summary>
                public const string elements_3d = "E3D";
                /// <summary>
                /// 
                /// </summary>
                public const string lcs_2d = "E2DL";
                /// <summary>
                /// 
                /// </summary>
                public const string lcs_3d = "E3DL";
                /// <summary>
                /// 
                /// </summary>
                public const string gtype_2d = "GET";
                /// <summary>
                /// 
                /// </summary>
                public const string gtype_3d = "GES";
                /// <summary>
                /// 
                /// </summary>
                public const string elem_1d_in_2d = "BTP";
                /// <summary>
                /// 
                /// </summary>
                public const string elem_2d_thickness = "E2DW";
                /// <summary>
                /// 
                /// </summary>
                public const string version = "GVER";
                /// <summary>
                /// 
                /// </summary>
                public const string geo = "GEO";
                /// <summary>
                /// 
                /// </summary>
                public const string div = "DIV";
                /// <summary>
                /// 
                /// </summary>
                public const string relmacr = "RELMACR";
                /// <summary>
                /// 
                /// </summary>
                public const string soil_depth = "SDC";                // soil depth
                /// <summary>
                /// 
                /// </summary>
                public const string soil_depth_nodes = "SDCN";         // soil depth nodes - unused !?!?

                /// <summary>
                /// 
                /// </summary>
                public const string soil_depth_soilin = "SDS";         // Soilin (2d) input for soil depth (supports only constant heights for now) - is added to block of fem_base_in_file_list
                                                                       //      just for SolverM to include in the list of input files
                /// <summary>
                /// 
                /// </summary>
                public const string soil_depth_soilin_nodes = "SDSN";  // soil depth for soilin nodes

                /// <summary>
                /// 
                /// </summary>
                public const string ginx = "GINX";                // Export elements and nodes topology for OP2 writer

                /// <summary>
                /// Coordinates of integration points of timoshenko beam 2nd order
                /// </summary>
                public const string gird = "GIRD";
                /// <summary>
                /// 
                /// </summary>
                public const string girdb = "GIRDB";
                /// <summary>
                /// Coordinates of integration points of timoshenko beam 3rd order
                /// </summary>
                public const string ctre = "CTRE";


                /// <summary>
                /// Genex input files
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    geo, div, "GCU", "NUMRFEM", "CRI"
                };

                /// <summary>
                /// Genex output files
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>()
                {
					fbi, xyz, elements_1d, elements_2d, elements_3d, elements_0d, mto, lin, "E2DL", "E3DL",
                    "GBS", "GBB", gtype_2d, gtype_3d, "MEN", elem_1d_in_2d, "SIV",
                    elem_2d_thickness, "GTEND", "GTEND2D", "LGM", version, "CRO",
                    relmacr,ginx
                };

                /// <summary>
                /// Genex all files
                /// </summary>
                public static List<string> Ext { get; set; } = new List<string>(Output.Concat(Input));
            }
            #endregion

            #region cutting patterns

            /// <summary>
            /// 
            /// </summary>
            public static class CuttingPatterns
            {
                /// <summary>
                /// 
                /// </summary>
                public const string patd = "PATD"; // Input
				/// <summary>
				/// 
				/// </summary>
				public const string cutd = "CUTD"; // Input
                /// <summary>
                /// Cutting patterns input files
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>() { patd, cutd }; //  PATD - cutting patterns, CUTD - cutting patterns by LIN list

                /// <summary>
                /// Cutting patterns output files
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>() { "PATR", "CUTR" };

				/// <summary>
				/// Cutting patterns all files
				/// </summary>
				public static List<string> Ext { get; set; } = new List<string>(Output.Concat(Input));
			}
			#endregion
			#region dependency

            /// <summary>
            /// 
            /// </summary>
            public static class Dependency
            {
                /// <summary>
                /// Dependency all files
                /// </summary>
                public static List<string> Ext { get; set; } = new List<String>(Nepr.Output.Concat(Nexx.Output).Concat(new List<string>() { "PTMF" }));
            }
            #endregion
            #region Section

            /// <summary>
            /// 
            /// </summary>
            public static class Section
            {
                /// <summary>
                /// 
                /// </summary>
                public const string matcsx = "MATCSX";            // RectPrism
                /// <summary>
                /// 
                /// </summary>
                public const string CS_I = "CS_I";               // ReadM
                /// <summary>
                /// 
                /// </summary>
                public const string CS_R = "CS_R";               // Result CS with torsion, ...
                /// <summary>
                /// 
                /// </summary>
                public const string cscharb = "CSCHARB";

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    "GEO", "DIV", "MATCS", matcsx, CS_I
                };

                /// <summary>
				/// 
				/// </summary>
				public static List<string> Output { get; set; } = new List<string>()
                {
                    // using BMLib_CS
                    "O0001", "O0002", "O0003", "EXT", "LOG", "M2D", "CSCHAR", cscharb, CS_R, "SMSDataO", "SMSDataO_org"
                };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Ext { get; set; } = new List<string>(Genex.Ext.Concat(Input.Concat(Output)));
            }
            #endregion
            #region Sections and FEM
            /// <summary>
			/// 
			/// </summary>
			public static class SM
            {
                #region own names
                /// <summary>
                /// 
                /// </summary>
                public const string modifications = "_Sm_StMo";
                /// <summary>
                /// 
                /// </summary>
                public const string modifications_old = "_Sm_StMo_Old";

                /// <summary>
                /// 
                /// </summary>
                public const string entityRheologicalTime = "ERT";
                #endregion

                /// <summary>
                /// 3.1 (no 877) with OP2 output
                /// </summary>
                public static string InfoOutput { get; set; } = "xSMO";

                /// <summary>
                /// 
                /// </summary>
                public static List<string> InternalDependencyFiles { get; set; } = new List<string>() { modifications };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>()
                {
					// my files
					entityRheologicalTime, "EXM", "PRO", "I", "IN", "ID", "LXFF", "LX", "IR", "PNLMATB"
                };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Glob { get; set; } = new List<string>()
                {
                    // own files
                    "XYZ", "REZ", "EE$", "FUN", "NXL", "NXBR"
                };

                /// <summary>
				/// 
				/// </summary>
				public static List<string> Analyses { get; set; } = new List<string>(Output.Concat(Nepr.Output.Concat(Nexx.Output.Concat(Sprut.Output.Concat(FemDynam.Output.Concat(Discontinuity.Output.Concat(FemBase.Strain)))))));

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Section { get; set; } = new List<string>(Files.Section.Input.Concat(Files.Section.Output));

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Mesh { get; set; } = new List<string>(Files.Genex.Output.Concat(Files.Genex.Input));


                /// <summary>
                /// 
                /// </summary>
                public static class PathCheck
                {
                    /// <summary>
                    /// 
                    /// </summary>
                    /// <param name="name"></param>
                    /// <returns></returns>
                    public static int Sections(string name)
                    {
                        // Returns a worst-case length for a path built under the section folders,
                        // so a caller can check the OS path limit before creating files. It takes
                        // the longer of two candidates. The first is a help file whose fixed
                        // eight-character suffix is written as "88888888". The second is a
                        // section-reference file whose name ends in a GUID; its text form is
                        // always 36 characters, so that candidate grows with name alone. For name
                        // "abc" the GUID candidate is "SeRe" + separator + "abc" + 36 = 44, and
                        // the help candidate is "FemTors\Help\abc.88888888" = 25 on Windows. The
                        // larger wins, and one more character is added for the trailing backslash.
                        // Path.Combine uses the platform separator, so the count depends on the OS
                        // the code runs on, and only the separator count changes, not the name
                        // parts.
                        return Math.Max(Path.Combine("FemTors", "Help", name + ".88888888").Length, Path.Combine(WorkingFolders.SectionReferences, name + Guid.NewGuid().ToString()).Length) + "\\".Length;
                    }

                    /// <summary>
                    /// 
                    /// </summary>
                    /// <param name="name"></param>
                    /// <param name="nDigitsFormat"></param>
                    /// <returns></returns>
                    public static int Analyses(string name, string nDigitsFormat)
                    {
                        // The length needed for an analysis file is taken as the numbered base
                        // name plus the longest extension in SM.Output. For name "ex" and format
                        // "000" that base is "ex.000", 6 characters, and the longest extension is
                        // "PNLMATB", 7, giving 13. The fixed diagnostic log name, 23 characters,
                        // acts as a floor, so short names still reserve room for it. One character
                        // is then added for the separator. The number is formatted with 0 only to
                        // measure digit width. Any format that pads to a fixed width gives the
                        // same length for every index, but a format without padding only measures
                        // one digit. SM.Output is a settable list, and Max throws on an empty
                        // list, so this method relies on it never being emptied.
                        return new List<int>()
                        {
                            (name + "." + 0.ToString(nDigitsFormat)).Length + Files.SM.Output.Max(x => x.Length),
                            "for_diagnostic_file.log".Length
                        }.Max() + "\\".Length;
                    }

                    /// <summary>
                    /// 
                    /// </summary>
                    /// <param name="name"></param>
                    /// <returns></returns>
                    public static int Genex(string name)
                    {
                        // Only the longest Genex extension plus one separator is counted here. The
                        // name argument is not used, so the result is the same for every model
                        // name. It also changes whenever Genex.Ext is reassigned. Max throws if
                        // that list is ever empty.
                        return Files.Genex.Ext.Max(x => x.Length) + "\\".Length;
                    }
                }
            }
            #endregion
            #region results from mesh maker
            /// <summary>
            /// 
            /// </summary>
            public static class MeshDepFiles
            {
                /// <summary>
                /// 
                /// </summary>
                public const string soil_depth_properties = "SDP";  // soil depth properties

                /// <summary>
                /// 
                /// </summary>
                public static List<string> List { get; set; } = new List<string>() { soil_depth_properties };     // sdp
            }

            /// <summary>
            /// Transition matrices
            /// </summary>
            public static class TransMatrices
            {
                /// <summary>
                /// 
                /// </summary>
                public const string btrc = "BTRC";
                /// <summary>
                /// 
                /// </summary>
                public const string btri = "BTRI";
                /// <summary>
                /// 
                /// </summary>
                public const string etri = "ETRI";
                /// <summary>
                /// 
                /// </summary>
                public const string vtri = "VTRI";
                /// <summary>
                /// current version is without BEC! but it is in ELIM structure however not initialized
                /// </summary>
                public const string bec = "BEC"; // only used for subsystem elimination with boundary conditions
                /// <summary>
                /// 
                /// </summary>
                public const string intn = "INTN";

                /// <summary>
                /// Transition matrices
                /// </summary>
                public static List<string> List { get; set; } = new List<string>() { btrc, btri, etri, vtri };
            }
            #endregion

            #region solvers

            #region 1st order analysis
            /// <summary>
			/// 
			/// </summary>
			public static class Nepr
            {
                /// <summary>
				/// 
				/// </summary>
				public const string supx = "SUPX";				// set of indices of nodes with supports

                #region experimental
                /// <summary>
                /// Nonlinear Analysis
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    // procedure degsku.log
                    // positive reaction for CH members tension
                    "PRO", "IST", "I", "IN",
                    // nodal coordinates
                    "XYZ",
                    // element description
                    "E1D", "E2D", "IR"
                };

                /// <summary>
				/// Nonlinear Analysis
				/// </summary>
				public static List<string> OutputRest { get; set; } = new List<string>()
                {
					// raw lists
					// basis | vector
					"BTRI", "ETRI", "VTRI",
                    // their set representations
					"SUP",
                    // support nodes
					"SUPX",
                    // specified displacement nodes
					"SUR", "SUU", "SUSN", "SUC", "SUK", "SUFL",
                    // 1D member process
					"P1DS", "PXDS", "P1D", "P2D", "PKON", "EXT",
					// temporary
					"TEMPR", "CSB", "PNL_MATX", "PNL_INB", "FUNX"
                };


                /// <summary>
                /// 
                /// </summary>
                public static List<string> OutputLoads { get; set; } = new List<string>()
                {
					// basic vector
					"LX", "LXN", "LXT", "LXI", "LXM", "LXT", "LXD", "LXNF"
                };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>(OutputLoads.Concat(OutputRest));
                #endregion
            }
            #endregion

            #region Discontinuity
            /// <summary>
            /// 
            /// </summary>
            public static class Discontinuity
            {
                /// <summary>
				/// 
				/// </summary>
				public static List<string> Input { get; set; } = new List<string>() { "CRI" };
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>() { "CRO", "CRI" }; // CRI si log nahlasi !? asi mergovany?

            }
            #endregion

            #region FemPnLin
            /// <summary>
            /// 
            /// </summary>
            public static class FemPnLin
            {
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    "PNL_MATX", "PNL_INB"
                };


                /// <summary>
                /// 
                /// </summary>
                public static List<string> Result { get; set; } = new List<string>()
                {
                    "NPNL"
                };
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>(Result) { "PNL_Repo2D_", "PNL_Repo3D_", "PNL_REPO_" };
            }
            #endregion

            #region 2nd order analysis
            /// <summary>
            /// 
            /// </summary>
			public static class Nexx
            {
                /// <summary>
				/// 
				/// </summary>
				public const string pardns = "PARDNS";				// set of indices of members with buckling parameters calculated by Dinnik formula

                /// <summary>
                /// Nonlinear Analysis
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    "BTRC", "BTRI", "ETRI",
					// procedure degsku.log
					"VTRI", "EXM", "EXT", "PRO", "LX",
                    // nodal coordinates
					"XYZ", "PXY",
                    // element description
					"E1D", "E2D", "IR",
					"CRO"
                };

                /// <summary>
                /// Nonlinear Analysis
                /// </summary>
                public static List<string> OutputRest { get; set; } = new List<string>(Files.FemPnLin.Output)
                {
					// homogeneous system solution
					"RO", "RN", "RNC", "RT", "RM", "RX", "RXC", "ROM", "ROI",
					// 1D member process
					"P1DNON", "PXDD",
					// nonlin lists
                    "BTRE", "ETRE", "VTRE",
					// nonlin sets
					"MS", "MD", "NBX", "NBW", "NBXC", "NBXF", "NXB", "NXBC", "NXBF", "FS", "FD", 
					// dump displacements and global forces on elements
                    "GD", "GDF", "TDD", 
                    // discontinuity
                    "CRI", "CRO"
                };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> OutputTr { get; set; } = new List<string>()
                {
					// errected geometry on bifurcation
					"BTRE", "ETRE", "VTRE"
                };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> InputTr { get; set; } = new List<string>()
                {
                    "BTRI", "ETRI", "VTRI"
                };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>(OutputTr.Concat(OutputRest));


                /// <summary>
                /// 
                /// </summary>
                public static List<string> ResultR { get; set; } = new List<string>()
                {
                    // homogeneous system solution
                    "RO", "RM", "RN", "RNC", "RT", "ROM", "ROI"
                };

                /// <summary>
                /// Nonlinear Analysis
                /// </summary>
                public static List<string> Result { get; set; } = new List<string>(ResultR)
                {
                    // from nonlin analysis
                    "TDD", "FS", "FD", "MS"
                };
            }
            #endregion

            #region 1st and 2nd order analysis - common
            /// <summary>
			/// 
			/// </summary>
			public static class FemBase
            {
                /// <summary>
				/// 
				/// </summary>
				public const string rxc = "RXC";				// eigen vectors (transfer matrix R) in 1D members
                /// <summary>
                /// 
                /// </summary>
                public const string ost = "OST";				// beam centerline matrix
                /// <summary>
				/// 
				/// </summary>
				public const string gar = "GARB";
                /// <summary>
                /// 
                /// </summary>
                public const string par_adc = "PARADC";         // parameters of adc

                /// <summary>
                /// 2D continuum thin wall problems
                /// </summary>
                public static List<string> Strain { get; set; } = new List<string>()
                {
                    "STRAIN", "STRAINN"
                };

                /// <summary>
                /// Linear Analysis
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    // 1D beams in 2D
                    "BTP", "BTRE", "BTRI",
                    // constrained nodes specified with equations
                    "CL",
                    // discontinuity
                    "DIV",
                    // element topology
                    "E1D", "E2D", "E2DL", "E2DW", "E3D", "E3DW", "ELT",
                    // beta angle for box bridge typical structures (clanek TORTETRA)
                    "ETB", "ETRE", "ETRI",
                    // specified excitation
                    "EXC",
                    // static loading
                    "EXT",
                    // diagnostic for nonphysical vibration
                    "FB_NPH",
                    // damage
                    "FD", "FS",
                    // GTB fbx files from Genex
                    "GAS", "GBB", "GBS", "GD", "GDF", 
                    // GEO fbi - new genex format
                    // nodes inside macroelements, macroelements
                    "GEO", "GES",
                    // surface type of 1D element,  2D_L to 2D elements
                    "GET",
                    // account for torsion
                    "GTEND", "GTEND2D",
                    // starting frequency for sturm shake test
                    "H0L",  "H0N",  "H0D",  "H0S",  "H0I",  "H0T",  "H0E",  "H0C",
                    "H1L",  "H1N",  "H1D",  "H1S",  "H1I",  "H1T",  "H1E",  "H1C",
                    "H2L",  "H2N",  "H2D",  "H2S",  "H2I",  "H2T",  "H2E",  "H2C",
                    "H9L",  "H9N",  "H9D",  "H9S",  "H9I",  "H9T",  "H9E",  "H9C",
                    // procedure
                    "IST",
                    // specified displacement control
                    "LX", "LXD", "LGM", "LXI", "LIN", "LXM", "LXN",
                    // bending moments
                    "MCD", "MD", "MEN", "MS", "MTO",
                    // normal force rotations, increasing
                    // number of rotations prevents bifurcation in 2D while the increasing rotations
                    // force normal force to increase, prevents bifurcation in 2-3D also
                    "NBR", "NBS", "NPNL", 
                    // secant matrices rotation
                    "NXB", "NXBR",
                    // output styles
                    "OS", "OST",
                    // radial purlins from semitest, member with nonsplitted shell inside
                    "OR0", "ORD",
                    // center of rot in elements
                    "OX", 
                    // radial purlins directly from genex
                    "P1D",
                    // 1D member process
                    "P1DS", "P2DS", "P3DS", "P2T",
                    // kinematics sequence calculation input
                    // paradns - parameters for dinnik calc of buckling
                    // paradc - parameters for adc tracing
                    "PAR", "PARADC", 
                    // corrections of nodal point position
                    "PARDNS", "PNL_MATX",
                    // procedure
                    "PP",
                    // nodal clustering
                    "PRI", "PRO",
                    // node localization
                    "PXY", 
                    // 1D member process
                    "PXDD", "PXDS",
                    // rotations mapping
                    "RC", "RM",
                    // rotation U,V,W,Fi from last step saved to RNC for shrinkage analysis
                    "R", "RN", "RNC", "RO", "RPN", "RPNC", "RPT", "RPBN", "RPBNC", "RPBT", "RS", "RT",
                    // normal force rotations, increasing
                    // number of rotations prevents bifurcation in 2D while the increasing rotations
                    // force normal force to increase, prevents bifurcation in 2-3D also
                    "RX", "RXC",
                    // SG0 - roughness, SHE - shear, SMA - could not be applied because of QTS core, SSTIF - special boundary conditions
                    "SG0", "SG01", "SHE", "SHE1", "SMA", "SP0", "SSTIF",
                    // meshing result
                    "STRAIN", "STRAINN", 
                    // statical vectors
                    "SUP", "SUR", 
                    // for hoffmann
                    "SV0", 
                    // deformation - result from nonlinear FEM
                    "TDD", 
                    // temperature load in wall - warping is not counted because not needed for normal usage
                    "TEMPR", 
                    // element localization - hermite polynomial
                    "VTRE", "VTRI",
                    // localization
                    "XYZ"
                };
            }
            #endregion

            #region 2nd order analysis
            /// <summary>
            /// 
            /// </summary>
            public static class FemDynam
            {
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    "PRO", "IR"
                };
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>() { "RC", "TR", "MD"};
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Result { get; set; } = new List<string>() { "RC" };
            }
            #endregion

            #region Soilin
            /// <summary>
            /// 
            /// </summary>
            public static class Soilin
            {
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Result { get; set; } = new List<string>() { "PXDS", "SMA", "SP0" };
            }
            #endregion

            #region Sub-structure Elimination

            /// <summary>
			/// 
			/// </summary>
			public static class Substructure
            {

                #region own files
                /// <summary>
				/// 
				/// </summary>
				public const string K_org = "EEX_K0";
                /// <summary>
                /// 
                /// </summary>
                public const string K_red = "ELIM";
                #endregion

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>() { K_org };

                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>() { K_red };

            }
            #endregion

            #region Sprut

            /// <summary>
            /// 
            /// </summary>
            public static class Sprut
            {
                #region sprut ext     
                /// <summary>
				/// 
				/// </summary>
				public const string ptmf = "PTMF";				// sprut input/output
                /// <summary>
                /// 
                /// </summary>
                public const string hxl = "HXL";				// sprut coresults
                /// <summary>
                /// 
                /// </summary>
                public const string hxn = "HXN";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxr = "HXR";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxs = "HXS";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxt = "HXT";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxe = "HXE";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxc = "HXC";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxd = "HXD";    
                /// <summary>
                /// 
                /// </summary>
                public const string hxi = "HXI"; 
                #endregion

                /// <summary>
                /// Sprut input
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>()
                {
                    ptmf, "PRO", "EXT", "XYZ", "PXY", "P1DS", "LCFL", "LCFL", "RO", "RN", "RNC", "RT", "RM", "RX", "RXC",
					"PXDD", "BTRI", "BTRE",
                    "BTRSTAB", // matrix for stable part of the system used with local results
					"BTRID",  // matrix for flexible part of the system used with local results
					"IR",
                    "SUP", "SUR", "SUU", "SUSN",  "SUC", "SUK", "SUFL", // user specified displacements for local results
					"E1D", "E2D", "B",  "BN", "BNI", "BT",
                    "LX", "LXN", "LXT",
                    "PXDS",
                    "P1DS", // member properties
					ptmf,
                    "SDFZ", // user defined model of spring constant fcn(depth) depth soil_depth s_d_properties
					"MTO",  // mass
					"LIN",
                    // multiple supports, changts in buckling length
					"IAB", "IABN", "NXBKAB"  // factor of buckling without tension, axial force without tension
				};

                /// <summary>
				/// Sprut user input/output
				/// </summary>
				public static List<string> Output { get; set; } = new List<string>()
                {
                    ptmf, // user input
					"H0L", "H1L", "H0N", "H1N", "H0S", "H1S", "H0T", "H1T", "H0E", "H1E", "H0C", "H1C", "H0R",
                    "H1R", "H0I", "H1I",
                    // result
					hxl, hxn, hxr, hxs, hxt, hxe, hxc, hxd, hxi  // sprut results
	            };
            }
            #endregion
			#endregion // 1st and 2nd order linear analyses


			#region other tools

			/// <summary>
			/// 
			/// </summary>
			public static class NodalConstraint
            {
                /// <summary>
                /// 
                /// </summary>
                public const string result = "NoCo";

                /// <summary>
                /// 
                /// </summary>
                /// <param name="id"></param>
                /// <returns></returns>
                public static string GetResultExt(int id)
                {
                    // Builds a numbered result extension by appending the decimal id with no
                    // padding. For example, id 3 gives "NoCo3" and id 12 gives "NoCo12", so the
                    // length varies with the id. A negative id keeps its minus sign.
                    return Files.NodalConstraint.result + id.ToString();
                }
            }
            #endregion

            #region Earthquake Loading
            /// <summary>
            /// Earthquake Loading
            /// </summary>
            public static class ELF
            {
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>();
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>();
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Result { get; set; } = new List<string>()
                {
                    "RM", "HRE", "irs.log", "reduct.mass"
                };
            }
            #endregion

            #region Accidental Execution
            /// <summary>
            /// 
            /// </summary>
            public static class AE
            {
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Input { get; set; } = new List<string>() {"XYZ", Genex.mto, "LX", "RM", "HRE"};
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Output { get; set; } = new List<string>() {};
                /// <summary>
                /// 
                /// </summary>
                public static List<string> Result { get; set; } = new List<string>() {};
            }
            #endregion
            #endregion
            #endregion
        }

        /// <summary>
        /// 
        /// </summary>
        public static class InputArguments
        {
            #region caller
            /// <summary>
            /// Caller
            /// </summary>
			public const string Tortetra = "TORTETRA";
            /// <summary>
            /// 
            /// </summary>
            public const string Rfem = "RFEM";
            /// <summary>
            /// 
            /// </summary>
            public const string Fem = "FEM";
            /// <summary>
            /// 
            /// </summary>
            public const string Profiler = "Profiler";
            /// <summary>
            /// 
            /// </summary>
            public const string Vacatko = "VACATKO";
            /// <summary>
            /// 
            /// </summary>
            public const string Caller = "-caller";
            #endregion
            #region communication
            /// <summary>
            /// 
            /// </summary>
            public const string InputFile = "-input_file";
            /// <summary>
            /// 
            /// </summary>
            public const string WorkingFolder = "-working_folder";
            /// <summary>
            /// 
            /// </summary>
            public const string ProgramFolder = "-program_folder";
            /// <summary>
            /// 
            /// </summary>
            public const string SetSocketAddress = "-set_socket";
            /// <summary>
            /// 
            /// </summary>
            public const string Ip = "-ipaddress";
            /// <summary>
            /// 
            /// </summary>
            public const string Port = "-port";
            #endregion
            #region other  
            /// <summary>
            /// 
            /// </summary>
			public const string ShowProgressWindow = "-show_progress_window";
            /// <summary>
            /// 
            /// </summary>
            public const string FemBaseSection = "-fem_base_section";
            /// <summary>
            /// 
            /// </summary>
            public const string ManagerSection = "-manager_section";
            // used for solvers 23.11.2015 see when starting application
            /// <summary>
            /// 
            /// </summary>
            public const string _32bit = "_32bit"; // temporary global fix of disk error when loadiing dlls
            #endregion
            #region deprecated
            /// <summary>
            /// 
            /// </summary>
            public const string Set = "-set"; // args string is contained in config files!        
            #endregion
        }
    }
}
