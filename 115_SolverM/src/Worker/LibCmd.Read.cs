/*
 * Reads the legacy positional command line of the solver worker. Make first strips any -HWND token
 * and stores its number as the parent window handle. It then picks the calling system from a
 * language-code argument and locates the EE$ file argument, whose index anchors every later
 * positional lookup. The get_ methods read arguments at fixed offsets from that index and fall
 * back to defaults when the line is too short. LibCommandLineArguments copies the results into the
 * base fields, and InputArguments takes this path only when Parse reads no arguments.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using static SolverM.Worker.LibGlob;
using Solver;

namespace SolverM.Worker
{
    public class OldInputArguments : BaseArguments
    {
        /// <summary>
        /// Offsets are counted from the EE$ argument, not from the start of the array; get_arg adds
        /// them to IndexEE.
        /// </summary>
        private enum eArgsESA
        { // Pøíklady: CZESA C:\Program Files (x86)\Tortetra\Scios 1.0\System\5.EE$ C:\Program Files (x86)\Tortetra\Scios 1.0\System\Temp 5.EXE SOL[ID=68;AN=1; LI=1;CO=1;ES=6;TT=0;H1=5;H2=1;PDE=0;ADE=0;STR=1;STI=0; LM=0;MIA=1]
            ee = 0,
            lang = 1,
            spec = 2
        }
        /// <summary>
        /// These are RFEM offsets from the EE$ argument. get_lang uses the ESA offset for both
        /// systems, which gives the same position because both lang members equal 1.
        /// </summary>
        private enum eArgsRFEM
        {// 2013-2018   - Zaloha - 	"C:\Documents and Settings\All Users\Application Data\Zennefen\RFEM 5\000050\RSTAB1.EE$" CZRFEM "C:\Documents and Settings\All Users\Application Data\Zennefen\RFEM 5\000050" RFEM.EXE SOL[ID=68;AN=1;LI=1;CO=1;ES=6;TT=0;H1=5;H2=1;STR=1;STI=0;LM=0;PDE=0;WE=1;RC=1;WO=1;WI=1;SI=1;CG=11;CGN=1;CGTEXT= ;CGVERSION=5.03.0030;NO=0]
            // 2019 - 	"C:\Users\All Users\Zennefen\RFEM5\000056\RSTAB1.EE$" CSY C:\Users\All Users\Zennefen\RFEM5\000056 RFEM5.EXE -HWND4 -a "CALC[AN=1;LI=1;CO=1;ES=6;TT=0;H1=5;H2=1;PDE=0;ADE=0;STR=1;STI=0;LM=0;WI=1;WO=1;SI=1;BC=0;BD=1;WE=0;RC=0;CG=9;CGN=0;CGTEXT=RSTAB basic;CGVERSION=4.20.0081;NO=0]" -b "CALC[AN=2;CG=9;CGN=0;] CALC[AN=1;CG=9;CGTEXT=RSTAB basic;CGVERSION=4.20;LI=1;CO=1;PDE=0;BC=0;STR=1;STI=0;WI=1;WO=1;SI=1;WE=0;RC=0;ES=6;TT=0;H1=1;H2=5;LM=0;ADE=0;DC=0;DCA=0;AN=2;CGN=0;BD=1]" -c "CALC[ID=1;AN=3;CO=1;LM=0;BC=0;CZJLP=0.15;WE=0;ES=6;RC=0;CGN=0;PDE=0;H2=5;WI=1;SI=1;WO=1;H1=5;TT=0;LI=1;STR=1;STI=0;ADE=0;DC=0;DCA=0;SCT=0;ALG=0;ALGTHR=1e-6;GNSTP=-9;MAXIT=300;SCS=0.7;SCP=0;M=-40;LHN=-40;VMI=10;VMNA=-20;VMXA=45;SCALGN=0;SCALGP=0;PGSTP=10;PGOLD=1.6;PGDEC=0.3;CRD=10;CAV=3;SAFLA=1;SOLMT=1;IID=1;PII=-2;IDR=0.17;SD=0.7;CDA=0.5;TITE=0.2;RAPS=-0.147;TCR=10;SCL=25;FDD=35;CBAR=5;CWVER=6;SBSAR=0.1263;GLOOF=0.0001;GLPEF=0.01;ACCEF=-4;GTOLS=0.0001;GTOLP=0.01;LS=3;SBSLS=0.3873;EGT=50;CBRTS=19;RBT=1;UITA=1;UICR=1;UILI=0;GNO=0;SHRR=1-11-1-14;SHRU=1-11-1-14;SHRI=2-0-0;DGA=1-3-1;DRBA=1-10-3;DRBDA=1-8-3;SHRFA=1-10-1;SHRBGA=1-4-1;SHRBCA=1-6-0;SHRCA=1-5-3;WULSA=3-15-2-1;WILSA=3-15-2-1;COCL=1;NUAAFT=1]" -money SOL[ID=64;AN=3;LI=0;CO=1;ES=6;TT=0;H1=5;H2=1;PDE=0;ADE=0;STR=1;STI=0;LM=0;MIA=1;CCA=1;CGT=4]  11.2019	- RFEM "C:\Users\Public\Zennefen\RFEM5\000063\RSTAB1.EE$" ENG C:\Users\Public\Zennefen\RFEM5\000063 RFEM5.EXE -HWND4 -a "CALC[AN=2;LI=1;CO=1;ES=6;TT=0;H1=5;H2=1;PDE=0;ADE=0;STR=1;STI=0;LM=0;WI=1;WO=1;SI=1;BC=0;BD=1;WE=0;RC=0;CG=9;CGN=0;CGTEXT=RSTAB basic;CGVERSION=4.20.0081;NO=0]" -c "CALC[ID=68;AN=1;CO=1;LM=0;BC=0;WE=0;ES=6;RC=0;CGN=0;PDE=0;H2=5;WI=1;SI=1;WO=1;H1=5;TT=0;LI=1;STR=1;STI=0;ADE=0;DC=0;DCA=0;SCT=0;ALG=0;GTOLS=0.0001;GTOLP=0.01;ACCEF=-4;SBSAR=0.1107;MLPAR=0.1682;MLPAI=0.1682;MLPMG=3;MLPAS=1.6;VTS=0.1482;VTIP=0.18;GLOOF=0.0001;GLPEF=0.01;MAXIT=300;SCS=0.7;SCP=0;SCALGN=0;SCALGP=0;M=-40;LHN=-40;VMI=10;VMNA=-20;VMXA=45;PGSTP=10;PGOLD=1.6;PGDEC=0.3;CRD=10;CAV=3;SAFLA=1;SOLMT=1;IID=1;PII=-2;IDR=0.17;SD=0.7;CDA=0.5;TITE=0.2;RAPS=-0.147;TCR=10;SCL=25;FDD=35;CBAR=5;CWVER=6;LS=3;SBSLS=0.3873;MLPLS=0.5204;EGT=50;CBRTS=19;RBT=1;UITA=1;UICR=1;UILI=0;GNO=0;SHRR=1-11-1-14;SHRU=1-11-1-14;SHRI=2-0-0;DGA=1-3-1;DRBA=1-10-3;DRBDA=1-8-3;SHRFA=1-10-1;SHRBGA=1-4-1;SHRBCA=1-6-0;SHRCA=1-5-3;GTOLSA=0.0001;GTOLPA=0.01;WULSA=3-15-2-1;WILSA=3-15-2-1;COCL=1;NUAAFT=1]" -money "SOL[ID=64;AN=2;LI=0;CO=1;ES=6;TT=0;H1=5;H2=1;PDE=0;ADE=0;STR=1;STI=0;LM=0;MIA=1;CCA=1;CGT=4]"
            ee = 0,
            lang = 1,
            hwnd = 2,
            spec = 3
        }
        /// <summary>
        /// Index of the EE$ argument in ARGS_puvodni, set by FindEE during Make; it is zero until
        /// then.
        /// </summary>
        private int IndexEE { get; set; }

        /// <summary>
        /// Starts as the raw arguments and is replaced in Make by the copy without the -HWND token,
        /// so all indexes refer to the filtered array.
        /// </summary>
        private string[] _args_puvodni;
        public string[] ARGS_puvodni { get { return _args_puvodni; } }
        private string string_hwnd;

        public OldInputArguments(string[] p_args) : base(p_args)
        {
            _args_puvodni = p_args;
            string_hwnd = "";
        }

        public void Make()
        {
            // The -HWND token is removed before FindEE runs, so IndexEE and the offsets counted
            // from it match the filtered array. GetTypeOfCalculation then sets system, which the
            // get_ methods switch on.
            _args_puvodni = NactiOdstranHWND(_args_puvodni);
            GetTypeOfCalculation();
            IndexEE = FindEE(ARGS_puvodni);
        }

        // V RFEM2020 se neví proč předstává v seznamu param od SKI argument -HWND
        private string[] NactiOdstranHWND(string[] p_args)
        {
            var new_args = new List<string>();
            string str_find = "-HWND";
            foreach (var arg in p_args)
            {
                // LastIndexOf equal to 0 means the argument starts with -HWND and contains it
                // nowhere else. Example: "-HWND4" gives string_hwnd "4" and parent_hwnd_IntPtr 4,
                // while "-HWNDx" fails Int64.Parse and gives IntPtr.Zero. Matching tokens are
                // dropped from the result; if several match, the last one sets the handle.
                if (arg.LastIndexOf(str_find) == 0)
                {
                    string_hwnd = arg.Substring(str_find.Length);
                    try
                    {
                        Int64 hwnd_num = Int64.Parse(string_hwnd);
                        LibGlob.Arguments.parent_hwnd_IntPtr = new IntPtr(hwnd_num);
                    }
                    catch
                    {
                        LibGlob.Arguments.parent_hwnd_IntPtr = IntPtr.Zero;
                    }
                }
                else
                {
                    new_args.Add(arg);
                }
            }
            return new_args.ToArray();
        }

        private bool FindLang(List<string> list_lang, string[] args)
        {
            // Compares whole arguments case-insensitively, so "cz" matches CZ but "CZESA" does
            // not. The first hit in any argument returns true, and an empty list or empty
            // arguments give false.
            foreach (var l in list_lang)
            {
                foreach (var a in args)
                {
                    if (l.ToUpper() == a.ToUpper())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Always returns ASCII, whatever the arguments are or whichever encoding FindEE picks.
        /// </summary>
        public eCoding GetTypeOfCoding()
        {
            return eCoding.ASCII;
        }

        /// <summary>
        /// Sets caller and system as a side effect as well as returning the caller. The ESA list is
        /// checked before the RFEM list, so an argument matching an ESA code wins even if another
        /// argument matches an RFEM code.
        /// </summary>
        public eCaller GetTypeOfCalculation()
        {
            var esaLangCodes = new List<string>();
            esaLangCodes.Add("CZ");
            esaLangCodes.Add("ES");
            esaLangCodes.Add("FR");
            esaLangCodes.Add("GR");
            esaLangCodes.Add("NL");
            esaLangCodes.Add("PL");
            esaLangCodes.Add("RO");
            esaLangCodes.Add("RU");
            esaLangCodes.Add("SK");
            esaLangCodes.Add("US");
            esaLangCodes.Add("CR");
            esaLangCodes.Add("EL");
            esaLangCodes.Add("PR");
            esaLangCodes.Add("RS");
            // ESA codes are tested first, so an argument esaLangCodes that holds both a two-letter and a
            // three-letter code counts as ESA.
            if (FindLang(esaLangCodes, ARGS_puvodni))
            {
                caller = eCaller.ESA;
                system = eSystem.ESA;
                return eCaller.ESA;
            }

            var rfemLangCodes = new List<string>();
            rfemLangCodes.Add("ENG");
            rfemLangCodes.Add("ENU");
            rfemLangCodes.Add("CHS");
            rfemLangCodes.Add("CSY");
            rfemLangCodes.Add("DEU");
            rfemLangCodes.Add("ELL");
            rfemLangCodes.Add("ESP");
            rfemLangCodes.Add("FRA");
            rfemLangCodes.Add("HUN");
            rfemLangCodes.Add("ITA");
            rfemLangCodes.Add("NLD");
            rfemLangCodes.Add("PLK");
            rfemLangCodes.Add("PTG");
            rfemLangCodes.Add("RUS");
            rfemLangCodes.Add("SVK");
            rfemLangCodes.Add("ROM");
            rfemLangCodes.Add("SRM");
            if (FindLang(rfemLangCodes, ARGS_puvodni))
            {
                caller = eCaller.RFEM;
                system = eSystem.RFEM;
                return eCaller.RFEM;
            }

            // No known code was found: caller becomes DEVE, while system keeps whatever value it
            // already had.
            caller = eCaller.DEVE;
            return eCaller.DEVE;
        }

        /// <summary>
        /// Valid only after Make has run, since IndexEE comes from FindEE.
        /// </summary>
        public string get_ee()
        {
            return ARGS_puvodni[IndexEE];
        }

        public string get_arg(int i_args, string def_val)
        {
            // Example: with IndexEE 0 and i_args 3 on a four-item array, item 3 is returned; on a
            // three-item array, def_val comes back instead.
            int indexArg = IndexEE + i_args;
            if (indexArg < ARGS_puvodni.Length)
            {
                return ARGS_puvodni[indexArg];
            }
            else
            {
                return def_val;
            }
        }

        public eLang get_lang()
        {
            // ENU is the fallback when no argument follows the EE$ one.
            string lang_str = eLang.ENU.ToString();
            lang_str = get_arg((int)eArgsESA.lang, lang_str);

            //'    CZ - cesky
            //'    CZSK - slovensky
            //'    ES - anglicky
            //'    FR - francouzsky
            //'    GR - nemecky
            //'    NL - holandsky
            //'    PL - polsky
            //'    RO - rumunsky
            //'    RU - ruske
            switch (system)
            {
                // ESA passes two-letter codes, which are mapped here to the three-letter names
                // used by eLang. For example, CZ becomes CSY, and any unlisted code becomes ENU.
                // Other systems pass the string to ToEnum unchanged.
                case eSystem.ESA:
                    switch (lang_str)
                    {
                        case "CZ": lang_str = "CSY"; break;
                        case "ES": lang_str = "ESP"; break;
                        case "FR": lang_str = "FRB"; break;
                        case "GR": lang_str = "DEU"; break;
                        case "NL": lang_str = "NLD"; break;
                        case "PL": lang_str = "PLK"; break;
                        case "RO": lang_str = "ROM"; break;
                        case "RU": lang_str = "RUS"; break;
                        case "SK": lang_str = "SKY"; break;
                        case "US": lang_str = "ENU"; break; // "" - USA
                        case "CR": lang_str = "HRV"; break;
                        case "EL": lang_str = "ELL"; break;
                        case "PR": lang_str = "PTB"; break;
                        case "RS": lang_str = "SRM"; break;
                        default: lang_str = "ENU"; break;
                    }
                    break;
                default:
                    // nic netreba menit
                    break;
            }

            return LibMyConvert.ToEnum<eLang>(lang_str);
        }

        public string get_hwnd()
        {
            // ESA and unknown systems always get "0". Only RFEM reads the argument at offset
            // eArgsRFEM.hwnd, and it also gets "0" when the line is too short.
            string hwnd_str = "0";

            switch (system)
            {
                case eSystem.ESA:
                    break;
                case eSystem.RFEM:
                    hwnd_str = get_arg((int)eArgsRFEM.hwnd, hwnd_str);
                    break;
                default:
                    break;
            }
            return hwnd_str;
        }

        public string get_spec()
        {
            // The spec argument sits at offset 2 for ESA and 3 for RFEM; any other system, or a
            // line too short, yields the name of eSpec.solver.
            string spec_str = eSpec.solver.ToString();

            switch (system)
            {
                case eSystem.ESA:
                    spec_str = get_arg((int)eArgsESA.spec, spec_str);
                    break;
                case eSystem.RFEM:
                    spec_str = get_arg((int)eArgsRFEM.spec, spec_str);
                    break;
            }
            return spec_str;
        }

        private int FindEE(string[] p_args)
        {
            int id_cl_index;
            string arg_up;

            // 2013 - RFEM - Hledame .EE$_16
            string nazev_aplikace = ".EE$_16";
            // The .EE$_16 pass runs over all arguments before the .EE$ pass, so a .EE$_16 argument
            // wins wherever it stands. The comparison uses the upper-cased text, so letter case
            // does not matter, and Contains guarantees the argument is long enough for the
            // Substring suffix check.
            for (id_cl_index = 0; id_cl_index < p_args.Length; id_cl_index++)
            {
                arg_up = p_args[id_cl_index].ToUpper();
                if (arg_up.Contains(nazev_aplikace))
                {
                    if (arg_up.Substring(arg_up.Length - nazev_aplikace.Length, nazev_aplikace.Length) == nazev_aplikace)
                    {
                        coding = Encoding.Unicode;
                        // UnicodeEncoding(false, false) is little-endian UTF-16 without a byte
                        // order mark; it replaces the value assigned on the line before.
                        coding = new System.Text.UnicodeEncoding(false, false);
                        return id_cl_index;
                    }
                }
            }
            // 2009 - Pokud se nenasel, hleda se .EE$
            nazev_aplikace = ".EE$";
            for (id_cl_index = 0; id_cl_index < p_args.Length; id_cl_index++)
            {
                arg_up = p_args[id_cl_index].ToUpper();
                if (arg_up.Contains(nazev_aplikace))
                {
                    if (arg_up.Substring(arg_up.Length - nazev_aplikace.Length, nazev_aplikace.Length) == nazev_aplikace)
                    {
                        // A plain .EE$ argument selects Encoding.Default instead of UTF-16.
                        coding = Encoding.Default;
                        return id_cl_index;
                    }
                }
            }

            // A missing EE$ argument is fatal: the user sees the message box first, then the
            // exception stops Make before IndexEE is set.
            LibGlob.MessageBoxShowError("EN: The command line parameters are not contains path to the EE$ file.\n"
                                + "CZ: Parametry příkazového řádku neobsahují cestu k souboru EE$.");
            throw new Exception("EN: The command line parameters are not contains path to the EE$ file.\n"
                                + "CZ: Parametry příkazového řádku neobsahují cestu k souboru EE$.");
        }

        /// <summary>
        /// Returns true when any argument ends with .EXE in any letter case; it reports only that
        /// such an argument exists, not where it is.
        /// </summary>
        private bool FindExe(string[] p_args)
        {
            int id_cl_index;
            string arg_up;

            string nazev_aplikace = ".EXE";

            for (id_cl_index = 0; id_cl_index < p_args.Length; id_cl_index++)
            {
                arg_up = p_args[id_cl_index].ToUpper();
                if (arg_up.Contains(nazev_aplikace))
                {
                    if (arg_up.Substring(arg_up.Length - nazev_aplikace.Length, nazev_aplikace.Length) == nazev_aplikace)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public class LibCommandLineArguments : OldInputArguments
    {
        public LibCommandLineArguments(string[] args) : base(args)
        {
        }

        public void BaseMake(eCaller caller)
        {
            // This call binds to OldInputArguments.Make, not the hiding InputArguments.Make,
            // because it is compiled in this class and Make is not virtual, so there is no
            // recursion. It must come first, since every getter below depends on IndexEE and
            // system.
            Make();
            file_ee = get_ee();
            lang = get_lang();
            if (caller == eCaller.RFEM)
            {
                // parent_hwnd is filled only for RFEM; for ESA it keeps its earlier value.
                parent_hwnd = get_hwnd();
            }
            spec = GetESpec(get_spec());
        }

        /// <summary>
        /// Fills file_ee, lang and spec directly from the given strings and skips all positional
        /// parsing; nazev_lang is converted with ToEnum.
        /// </summary>
        public void SetLibCommandLineArguments(string nazev_ee, string nazev_lang, string nazev_hwnd, string nazev_spec)
        {
            file_ee = nazev_ee;
            lang = LibMyConvert.ToEnum<eLang>(nazev_lang);
            spec = GetESpec(nazev_spec);
        }
    }

    public class InputArguments : LibCommandLineArguments
    {
        public InputArguments(string[] args) : base(args)
        {
        }

        /// <summary>
        /// Hides the inherited Make. Parse is tried first, and the legacy positional format is read
        /// only when pocet_skutecne_nactenych_argumentu is zero. GetTypeOfCalculation runs here on
        /// the raw arguments and again inside BaseMake on the filtered ones. A DEVE caller skips
        /// BaseMake, which leaves file_ee, lang and spec untouched.
        /// </summary>
        public new void Make()
        {
            Parse();
            if (pocet_skutecne_nactenych_argumentu == 0)
            {
                caller = GetTypeOfCalculation();
                switch (caller)
                {
                    case eCaller.ESA:
                    case eCaller.RFEM:
                        BaseMake(caller);
                        break;
                }
            }
        }
    }
}
