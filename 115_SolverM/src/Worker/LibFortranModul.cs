/*
 * Picks the native solver library, its entry-point name and the dialog title for the current job,
 * then reads the job's .PRO settings into the flags and counters that describe the run. The caller
 * creates the object, calls SetFortranModul and, only if it returns true, reads NameFortranDll,
 * NameFortranFce, typSolverWnd and the numeric properties. SetFortranModul chooses a library per
 * eSpec and platform and sets a first dialog type. It then calls SpecifySolverDlg, which can
 * narrow that type and fills the counters from the .PRO file. The .PRO path is built from
 * LibGlob.data_ee, and SpecifySolverDlg stores its parsed file in the shared LibGlob.pro.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SolverMi;
using Solver;

namespace SolverM.Worker
{
    /// <summary>
    /// Holds the outcome of SetFortranModul: library and entry names, dialog kind and the solver
    /// options parsed from the .PRO file; all of these stay at their defaults until that method
    /// runs.
    /// </summary>
    public class LibFortranModul
    {
        #region Constructors

        public LibFortranModul()
        {
            // The platform is fixed once here; every library choice in SetFortranModul branches on
            // it, and any value other than x86 or x64 makes that method throw.
            platform = LibGlob.GetPlatform();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read only inside this class, to pick the 32-bit or 64-bit library file and the export
        /// name.
        /// </summary>
        private ePlatform platform { get; set; }

        /// <summary>
        /// Title shown for the run; it is either the upper-cased spec name or a string-table entry,
        /// depending on the spec.
        /// </summary>
        public string NameSolverDlg { get; set; }

        /// <summary>
        /// File name of the native library; 64-bit builds use the same base name with a 64 suffix,
        /// for example NEXX.DLL and NEXX64.DLL.
        /// </summary>
        public string NameFortranDll { get; set; }

        /// <summary>
        /// Export to call in NameFortranDll; several specs share one library and differ only here,
        /// such as SPRUT, SPRUTO and SPRUTN in SPRUT.DLL.
        /// </summary>
        public string NameFortranFce { get; set; }

        /// <summary>
        /// First set by SetFortranModul, then changed by SpecifySolverDlg: DLG_SOLVER can become
        /// DLG_SOLVER_N or DLG_SOLVER_D, and DLG_SPRUT_D always ends as DLG_SPRUT.
        /// </summary>
        public eDialog typ_solver_dlg { get; set; }

        /// <summary>
        /// True when character 8 of the VOLBY entry is 'T'; set only on the DLG_SOLVER path.
        /// </summary>
        public bool isNelin { get; set; }

        /// <summary>
        /// True when character 2 of VOLBY is 'T'; with isNelin it selects whether SCOMB or NCOMB
        /// feeds iNComb.
        /// </summary>
        public bool isStab { get; set; }

        /// <summary>
        /// True only when the .PRO file has an NPHASE entry; a phase run skips both combination
        /// branches.
        /// </summary>
        public bool isPhase { get; set; }

        /// <summary>
        /// Filled from NPHASE, NCOMB or SCOMB, whichever branch of SpecifySolverDlg applies; when
        /// none does, it keeps its earlier value.
        /// </summary>
        public int iNComb { get; set; }

        /// <summary>
        /// Taken from TOTAL_NCOMB for nonlinear static runs that are neither stability nor phase
        /// runs; reset to 0 first, so an absent entry gives 0.
        /// </summary>
        public int nNComb { get; set; }

        /// <summary>
        /// Taken from NEXIS_NCOMB; when that is absent or 0 it falls back to iNComb.
        /// </summary>
        public int iNexisNComb { get; set; }

        /// <summary>
        /// Derived at the end of SetFortranModul from the final dialog type: solver dialogs give
        /// WIN_SOLVER, DLG_SPRUT gives WIN_SPRUT.
        /// </summary>
        public eSolverWnd typSolverWnd { get; set; }

        /// <summary>
        /// From NINCR, or 0 when the entry is absent.
        /// </summary>
        public int iIncr { get; set; }

        /// <summary>
        /// From NCASE, or 0 when the entry is absent.
        /// </summary>
        public int iNCase { get; set; }

        /// <summary>
        /// Grows only in the DLG_SPRUT_D branch, which appends the result number or a placeholder
        /// text.
        /// </summary>
        public string NameSpecDlg { get; set; }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Returns isNelin as 1 or 0 in a short, the integer form of a logical flag.
        /// </summary>
        public short GetNelin()
        {
            return (short)(isNelin ? 1 : 0);
        }

        /// <summary>
        /// Maps typSolverWnd to a numeric code: WIN_SOLVER gives 0, WIN_SPRUT gives 1, and any
        /// other value also gives 0.
        /// </summary>
        public short GetTypDialog()
        {
            short iDlgType = 0; // chyba pouze v pøípadì, že by ostatní byly false **
            if (typSolverWnd == eSolverWnd.WIN_SOLVER)
            {
                // Solver
                iDlgType = 0;
            }
            else if (typSolverWnd == eSolverWnd.WIN_SPRUT)
            {
                // Sprut
                iDlgType = 1;
            }

            return iDlgType; // **
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads RNUMB from the .PRO file and strips it to a plain number string. work_dir is
        /// joined to the name with no separator, so it must already end with one. A missing entry
        /// defaults to R0001 and gives "1".
        /// </summary>
        private string GetRNUMB()
        {
            // vrat RNUMB bez R (RNUMB muze byt i R000)

            string  FileName = LibGlob.data_ee.work_dir + LibGlob.data_ee.name + ".PRO";
            // A fresh LibFilePro is used here, separate from the shared LibGlob.pro that
            // SpecifySolverDlg sets up.
            LibFilePro pro          = new LibFilePro();
            pro.Read(FileName, LibGlob.Arguments.lang);
            string RNUMB  = pro.ReadPRO("RNUMB", "R0001");
            // Every 'R' becomes '0' so the prefix counts as a leading zero. For example, R0012
            // becomes 00012.
            RNUMB = RNUMB.Replace('R', '0');
            // Leading zeros are dropped, but at least one character is kept. So 00012 becomes 12,
            // and R000 becomes 0000 and then 0 instead of an empty string.
            while (RNUMB.Length>1)
            {
                if (RNUMB[0] != '0') break;
                RNUMB = RNUMB.Substring(1);
            }
            return RNUMB;
        }

        // zobraz v dialogu rfemu nazev nejzaslych problemu
        private string GetTextRFEM(string DLG_NAME)
        {
            // The string-table index depends on which .PRO entries are present. Each later check
            // overrides the earlier ones, so their order sets the priority. Dialog kinds not
            // listed here return DLG_NAME unchanged.
            switch (typ_solver_dlg)
            {
                case eDialog.DLG_SOLVER:
                case eDialog.DLG_SOLVER_D:
                case eDialog.DLG_SOLVER_N:
                    {
                        string volby;
                        string FileName  = LibGlob.data_ee.work_dir + LibGlob.data_ee.name + ".PRO";
                        LibFilePro pro = new LibFilePro();
                        pro.Read(FileName, LibGlob.Arguments.lang);

                        // 28 is the fallback when neither VOLBY flags nor the later entries pick
                        // another index.
                        int nIdString = 28;
                        // VOLBY must be at least 10 characters long when present, because index 9
                        // is read. A shorter value throws here, and SET_RFEM_DLG catches that.
                        if (pro.ReadPRO("VOLBY", out volby, false))
                        {
                            // Among the VOLBY flags the last match wins. For example, 'T' at
                            // positions 2 and 9 gives 34, not 30.
                            if (volby.ToCharArray()[2]=='T')
                                nIdString = 30;
                            if (volby.ToCharArray()[4]=='T')
                                nIdString = 29;
                            if (volby.ToCharArray()[9]=='T')
                                nIdString = 34;
                        }

                        // STAB only needs to exist; its value is not inspected, and it overrides
                        // any VOLBY choice.
                        if (pro.ReadPRO("STAB", out volby, false))
                            nIdString = 30;
                
                        // Only the value YES, in any letter case, changes the index; an entry with
                        // another value leaves the earlier choice.
                        if (pro.ReadPRO("RF-GLAS", out volby, false))
                        {
                            // znovu povolit zobrazovani prohlaseni o glass elements
                            if (volby.ToUpper() == "YES")
                                nIdString = 74;
                        }

                        // RF-DYNAM is checked last, so YES here gives 29 even when RF-GLAS chose
                        // 74.
                        if (pro.ReadPRO("RF-DYNAM", out volby, false))
                        {
                            if (volby.ToUpper() == "YES")
                                nIdString = 29;
                        }
                        DLG_NAME = LoadString(eStringTable.IDS_B_0000, nIdString);
                        break;
                    }

                case eDialog.DLG_SPRUT:
                    {
                        // A Sprut dialog for the soilin spec uses index 40; every other spec with
                        // this dialog kind uses 10.
                        if(LibGlob.Arguments.spec == eSpec.soilin)
                            DLG_NAME = LoadString(eStringTable.IDS_B_0000, 40);
                        else
                            DLG_NAME = LoadString(eStringTable.IDS_B_0000, 10);
                        break;
                    }
            }

            return DLG_NAME;
        }

        private void SET_RFEM_DLG_INIT(string DLG_NAME)
        {
        }

        private void SET_RFEM_DLG(string DLG_NAME)
        {
            // Runs only when RFEM is the caller and passed a non-zero parent window handle. Any
            // exception is shown in a message box and not rethrown, so SetFortranModul goes on.
            try
            {
                // zobraz pripadne texty dle parametru planneho obsahu v RF-GLASS nebo RF-PRO
                if (LibGlob.Arguments.caller == eCaller.RFEM && LibGlob.Arguments.rfem_parent_hwnd_Int64 != 0L)
                {
                    DLG_NAME   = GetTextRFEM(DLG_NAME);
                    SET_RFEM_DLG_INIT(DLG_NAME);
                }
            }
            catch (System.Exception e)
            {
                LibGlob.MessageBoxShowException("Exception - SET_RFEM_DLG",e);
            }
        }

        /// <summary>
        /// Thin wrapper over LibGlob.LoadString that reads a numbered string-table entry, with the
        /// table's start index and a key.
        /// </summary>
        private string LoadString(eStringTable start_index, int key)
        {
            return LibGlob.LoadString(start_index, key);
        }

        /// <summary>
        /// Looks up a string by its XML key through LibGlob.
        /// </summary>
        public string LoadString(eSolverStringsXml key)
        {
            return LibGlob.LoadString(key);
        }

        /// <summary>
        /// Returns false only when SpecifySolverDlg fails; in that case typSolverWnd keeps its
        /// earlier value. An unsupported platform throws ArgumentOutOfRangeException before any
        /// library is chosen.
        /// </summary>
        public bool SetFortranModul()
        {
            NameSolverDlg = LoadString(eSolverStringsXml.BSOLV_IDS_X_0104);
            switch (platform)
            {
                case ePlatform.x86:
                    NameSolverDlg += " 32 bit.";
                    break;
                case ePlatform.x64:
                    NameSolverDlg += " 64 bit.";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
            }

            // For example, eSpec.nepr10 gives NEPR10. The solver and nepr cases load no table
            // string below, so for them this is the name passed to SET_RFEM_DLG.
            NameSolverDlg = LibGlob.Arguments.spec.ToString().ToUpper();
            SET_RFEM_DLG_INIT("RF-" + NameSolverDlg);

            // Each case sets the library, export and first dialog type. A spec with no case leaves
            // them at their earlier values, which are null and the enum default on a fresh
            // instance.
            switch (LibGlob.Arguments.spec)
            {
                case eSpec.solver:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "NEXX";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "NEXX";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    typ_solver_dlg = eDialog.DLG_SOLVER;
                    break;
                case eSpec.nepr10:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEPR10.DLL";
                            NameFortranFce = "NEPR10";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEPR1064.DLL";
                            NameFortranFce = "NEPR10";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    typ_solver_dlg = eDialog.DLG_SOLVER;
                    break;
                case eSpec.nepr14:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEPR14.DLL";
                            NameFortranFce = "NEPR14";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEPR1464.DLL";
                            NameFortranFce = "NEPR14";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    typ_solver_dlg = eDialog.DLG_SOLVER;
                    break;
                case eSpec.nepr15:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEPR15.DLL";
                            NameFortranFce = "NEPR15";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEPR1564.DLL";
                            NameFortranFce = "NEPR15";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    typ_solver_dlg = eDialog.DLG_SOLVER;
                    break;
                case eSpec.sprut:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "SPRUT.DLL";
                            NameFortranFce = "SPRUT";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "SPRUT64.DLL";
                            NameFortranFce = "SPRUT";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 10);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.spruto:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "SPRUT.DLL";
                            NameFortranFce = "SPRUTO";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "SPRUT64.DLL";
                            NameFortranFce = "SPRUTO";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 10);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.sprutn:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "SPRUT.DLL";
                            NameFortranFce = "SPRUTN";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "SPRUT64.DLL";
                            NameFortranFce = "SPRUTN";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 10);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.seism:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "SEISM";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "SEISM";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    // The seism title joins table entry 37 with the cleaned result number. For
                    // example, RNUMB R0012 gives the entry text followed by " 12".
                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 37);
                    NameSolverDlg = NameSolverDlg + " " + GetRNUMB();
                    // DLG_SPRUT_D is only a first stage; SpecifySolverDlg reads RNUMB again for
                    // this kind and then turns it into DLG_SPRUT.
                    typ_solver_dlg = eDialog.DLG_SPRUT_D;
                    break;
                case eSpec.csndyn:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "CSNDYN";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "CSNDYN";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 38);
                    typ_solver_dlg = eDialog.DLG_SPRUT_D;
                    break;
                case eSpec.harm:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "HARM";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "HARM";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 39);
                    typ_solver_dlg = eDialog.DLG_SPRUT_D;
                    break;
                case eSpec.soilin:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "SOILIN.DLL";
                            NameFortranFce = "SOILIN";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "SOILIN64.DLL";
                            NameFortranFce = "SOILIN";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 40);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                // soilin_sm calls into the NEXX library, not SOILIN. On x86 it uses the decorated
                // 32-bit stdcall export form, with a leading underscore and an @20 suffix; the x64
                // name has no decoration.
                case eSpec.soilin_sm:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "_NEXX@20";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "NEXX";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 40);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.pasternak_sm:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "_PASTERNAK_SM@20";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "PASTERNAK_SM";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 40);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.dimen:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FEMDIM.DLL";
                            NameFortranFce = "DIMS";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FEMDIM64.DLL";
                            NameFortranFce = "DIMS";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 41);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.pretvor:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "PRETVOR.DLL";
                            NameFortranFce = "PRETVOR";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "PRETVOR64.DLL";
                            NameFortranFce = "PRETVOR";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 42);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.dynout:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "NEXX.DLL";
                            NameFortranFce = "DYNOUT";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "NEXX64.DLL";
                            NameFortranFce = "DYNOUT";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 43);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                // femdynam and femdyn are two spec values that share one library and export.
                case eSpec.femdynam:
                case eSpec.femdyn:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FemDynam.DLL";
                            NameFortranFce = "FEMDYNAM";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FemDynam64.DLL";
                            NameFortranFce = "FEMDYNAM";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 37);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                // Like the other _sm variants and femtors_cross_phase, this spec has an x86 export
                // name with stdcall decoration and a plain x64 name.
                case eSpec.femdynam_sm:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FemDynam_SM.DLL";
                            NameFortranFce = "_FEMDYNAM_SM@20";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FemDynam_SM64.DLL";
                            NameFortranFce = "FEMDYNAM_SM";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 37);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.newmark:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "Newmark.DLL";
                            NameFortranFce = "NEWMARK";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "Newmark64.DLL";
                            NameFortranFce = "NEWMARK";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 29);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.newmark_sm:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "Newmark_SM.DLL";
                            NameFortranFce = "_NEWMARK_SM@20";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "Newmark_SM64.DLL";
                            NameFortranFce = "NEWMARK_SM";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 29);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.femtors:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FemTors.DLL";
                            NameFortranFce = "FEMTORS";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FemTors64.DLL";
                            NameFortranFce = "FEMTORS";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 85);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.femtors_plast:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FemTors.DLL";
                            NameFortranFce = "FEMTORS_PLAST";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FemTors64.DLL";
                            NameFortranFce = "FEMTORS_PLAST";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 85);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.femtors_phase:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FemTors.DLL";
                            NameFortranFce = "FEMTORS_PHASE";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FemTors64.DLL";
                            NameFortranFce = "FEMTORS_PHASE";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 85);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
                case eSpec.femtors_cross_phase:
                    switch (platform)
                    {
                        case ePlatform.x86:
                            NameFortranDll = "FemTors.DLL";
                            NameFortranFce = "_FEMTORS_CROSS_PHASE@20";
                            break;
                        case ePlatform.x64:
                            NameFortranDll = "FemTors64.DLL";
                            NameFortranFce = "FEMTORS_CROSS_PHASE";
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("Platforma '" + platform + "'není definována.");
                    }

                    NameSolverDlg = LoadString(eStringTable.IDS_B_0000, 85);
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
            }

            // This runs after the spec switch, so the RFEM branch can see the final typ_solver_dlg
            // when it picks its text.
            SET_RFEM_DLG(NameSolverDlg);

            // ano -> nastav -> NameSpecDlg, typ_solver_dlg, isNelin, isStab, isPhase  ...
            if (!SpecifySolverDlg())
                return false;

            // This runs after SpecifySolverDlg has settled the dialog type. So a DLG_SPRUT_D spec
            // ends as WIN_SPRUT, and any DLG_SOLVER variant ends as WIN_SOLVER.
            switch (typ_solver_dlg)
            {
                case eDialog.DLG_SOLVER:
                case eDialog.DLG_SOLVER_N:
                case eDialog.DLG_SOLVER_D:
                    typSolverWnd = eSolverWnd.WIN_SOLVER;
                    break;
                case eDialog.DLG_SPRUT:
                    typSolverWnd = eSolverWnd.WIN_SPRUT;
                    break;
            }
            return true;
        }

        #region Static methods

        //atoi Value Convert --> Throws exception when unable to parse

        public int atoi(string Value)
        {
            // Blank or whitespace-only input gives 0 instead of an exception; null input throws at
            // Trim.
            if (Value.Trim() == "") return 0;
            // Only the part before the first comma is kept, so 12,5 gives 12.
            if (Value.Contains(","))
            {
                string[] parts = Value.Split(',', StringSplitOptions.None);
                if (parts.Length != 0)
                    Value = parts[0];
            }
            // Convert.ToInt32 accepts surrounding whitespace but throws FormatException on other
            // non-numeric text and OverflowException outside the Int32 range.
            return Convert.ToInt32(Value);
        }

        public bool SpecifySolverDlg()
        {
            // Path.Combine is used here, so work_dir needs no trailing separator on this path.
            string FileName = Path.Combine(LibGlob.data_ee.work_dir, LibGlob.data_ee.name + ".PRO");
            // The femtors specs leave LibGlob.pro null. When called from SetFortranModul this is
            // harmless, because all four set DLG_SPRUT and return just below before the file is
            // read.
            if ((LibGlob.Arguments.spec == eSpec.femtors) ||
               (LibGlob.Arguments.spec == eSpec.femtors_plast) ||
               (LibGlob.Arguments.spec == eSpec.femtors_phase) ||
               (LibGlob.Arguments.spec == eSpec.femtors_cross_phase))
            {
                LibGlob.pro = null;
            }
            else
                LibGlob.pro = new LibFilePro();

            // Sprut dialogs need nothing from the .PRO file, so they succeed without reading it.
            if (typ_solver_dlg == eDialog.DLG_SPRUT)
            {
                return true;
            }


            // The parsed file stays in LibGlob.pro for any later use.
            LibGlob.pro.Read(FileName, LibGlob.Arguments.lang);
            string buffer;

            // SYSTEM is required; a missing entry makes the method, and with it SetFortranModul,
            // return false.
            if (!LibGlob.pro.ReadPRO("SYSTEM", out buffer, true))
                return false;

            // This comparison is case-sensitive and happens before upper-casing, so only the exact
            // text NEXIS is turned into ESA.
            if (buffer == "NEXIS")
                buffer = "ESA";

            // The upper-cased name must match an eSystem member for the conversion to succeed.
            LibGlob.Arguments.system = LibMyConvert.ToEnum<eSystem>(buffer.ToUpper());

            switch (typ_solver_dlg)
            {
                case eDialog.DLG_SOLVER:
                    // VOLBY is required for solver dialogs and must have at least nine characters,
                    // since index 8 is read.
                    if (!LibGlob.pro.ReadPRO("VOLBY", out buffer, true))
                        return false;
                    // Position 4 is tested after position 8, so when both are 'T' the result is
                    // DLG_SOLVER_D. For example, VOLBY with 'T' at positions 4 and 8 gives
                    // DLG_SOLVER_D with isNelin true.
                    if (buffer[8] == 'T') typ_solver_dlg = eDialog.DLG_SOLVER_N;
                    if (buffer[4] == 'T') typ_solver_dlg = eDialog.DLG_SOLVER_D;
                    if (buffer[8] == 'T') isNelin = true;
                    else isNelin = false;
                    if (buffer[2] == 'T') isStab = true;
                    else isStab = false;
                    // Only the presence of NPHASE marks a phase run; its value becomes iNComb
                    // through atoi.
                    if (LibGlob.pro.ReadPRO("NPHASE", out buffer, false))
                    {
                        isPhase = true;
                        iNComb = atoi(buffer);
                    }
                    else
                        isPhase = false;

                    // These are reset before reading, so an absent NINCR or NCASE gives 0 and not
                    // a value left from an earlier call.
                    iIncr = 0;
                    iNCase = 0;
                    if (LibGlob.pro.ReadPRO("NINCR", out buffer, false))
                    {
                        iIncr = atoi(buffer);
                    }

                    if (LibGlob.pro.ReadPRO("NCASE", out buffer, false))
                    {
                        iNCase = atoi(buffer);
                    }
                    // pokud je nelin u statiky a neni fazova ani stab.vypoèet, parametry nekomb.uzlù a celk.poètu komb
                    if (isNelin && !isStab && !isPhase)
                    {
                        // These two are zeroed first. iNComb is not zeroed, so a missing NCOMB
                        // keeps whatever iNComb held before.
                        iNexisNComb = 0;
                        nNComb = 0;
                        if (LibGlob.pro.ReadPRO("NCOMB", out buffer, false))
                        {
                            iNComb = atoi(buffer);
                        }

                        if (LibGlob.pro.ReadPRO("NEXIS_NCOMB", out buffer, false))
                        {
                            iNexisNComb = atoi(buffer);
                        }

                        if (LibGlob.pro.ReadPRO("TOTAL_NCOMB", out buffer, false))
                        {
                            nNComb = atoi(buffer);
                        }
                        // pokud je iNexisNComb 0, tak jsou nekomb. prvky s v NCOMB
                        if (iNexisNComb == 0)
                        {
                            // For example, NCOMB 5 with no NEXIS_NCOMB entry gives iNexisNComb 5.
                            iNexisNComb = iNComb;
                        }
                    }
                    // A nonlinear stability run reads SCOMB instead of NCOMB, and iNComb keeps its
                    // earlier value when SCOMB is absent.
                    if (isNelin && isStab && !isPhase)
                    {
                        // v RFEMu se pro stab.vypocty s nelinearitou pouziva promenna iNComb, v .PRO se jmenuje SCOMB
                        // v SPRUTu se pro stab.vypocty s nelinearitou pouziva promenna iNComb, v .PRO se jmenuje NCOMB
                        if (LibGlob.pro.ReadPRO("SCOMB", out buffer, false))
                        {
                            iNComb = atoi(buffer);
                        }
                    }

                    break;
                case eDialog.DLG_SPRUT_D:
                    // RNUMB is required here, unlike in GetRNUMB, which falls back to a default.
                    if (!LibGlob.pro.ReadPRO("RNUMB", out buffer, true))
                        return false;
                    // The first character, the R prefix, is dropped and the rest is parsed. For
                    // example, R0007 gives 7, and R0000 gives 0.
                    buffer = buffer.Substring(1);
                    int nRNumb = atoi(buffer);
                    // A result number of 0 shows table entry 46 instead of a digit.
                    if (nRNumb == 0)
                        buffer = LoadString(eStringTable.IDS_B_0000, 46);
                    else
                        buffer = nRNumb.ToString();
                    // The text is appended, so calling the method twice repeats it; a null
                    // NameSpecDlg simply becomes the appended text.
                    NameSpecDlg += buffer;
                    // Turning this into DLG_SPRUT lets SetFortranModul map it to WIN_SPRUT.
                    typ_solver_dlg = eDialog.DLG_SPRUT;
                    break;
            }
            return true;
        }
        #endregion

        #endregion
        #endregion
    }
}
