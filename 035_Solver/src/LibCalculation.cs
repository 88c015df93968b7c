/*
 * Runs one solver calculation by calling an entry point in For.dll or For64.dll, passing it the
 * name of the calculation library and function plus the run settings, and answering the events the
 * native code sends back through a callback. START picks the x86 or x64 export and the variant for
 * the run type, and hands over MyDelegatePageCalc as that callback. Each callback wraps the
 * DATA_EVENT in LibEventSolverApiArgs, raises UdalostPriselPaket, and writes cancel requests and
 * results back into the struct. EventSolverApi moves every event onto the active form's thread and
 * routes it to SolverApiEventMANAGER, which forwards over the TCP interface, or to SolverApiEvent,
 * which shows dialogs, progress, graphs and logs. End and kill events write the final status and
 * call HardSolverExit, whose exception unwinds the native call and is caught in START.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;


namespace Solver
{
    /// <summary>
    /// One instance serves one run. START must be called before any callback arrives, because it
    /// sets up delegatePageCalc, bw and the event subscription that MyDelegatePageCalc relies on.
    /// </summary>
    public class LibCalculation
    {
        /// <summary>
        /// START checks the native return value against the literal 126, which is the same number
        /// as ERROR_MOD_NOT_FOUND here.
        /// </summary>
        public enum eERROR
        {
            //
            // Summary:
            //     The operation completed successfully.
            ERROR_SUCCESS = 0,
            //
            // Summary:
            //     The specified module could not be found.
            ERROR_MOD_NOT_FOUND = 126
        }

        /// <summary>
        /// Signature the native code calls for every event. The struct is passed by reference, so
        /// values written into its Cancel and Status fields in MyDelegatePageCalc reach the native
        /// caller.
        /// </summary>
        public delegate void DelegatePageCalcStruct(ref DATA_EVENT data);

        /// <summary>
        /// Handler type for UdalostPriselPaket; in this class the sender is the thread that raised
        /// the event.
        /// </summary>
        public delegate void PriselPaketEventHandler(object sender, LibEventSolverApiArgs e);

        /// <summary>
        /// Worker handed to START; SolverApiEvent uses it only to report progress for
        /// eSetProgress1.
        /// </summary>
        public BackgroundWorker bw = null;

        /// <summary>
        /// Raised once per native callback by MyDelegatePageCalc. START subscribes EventSolverApi
        /// when the event is empty and removes it when the run returns normally.
        /// </summary>
        public event PriselPaketEventHandler UdalostPriselPaket;

        /// <summary>
        /// 32-bit entry point. Its last arguments carry the run settings from fortran_modul and the
        /// arguments, and its int result is the value START tests for 126.
        /// </summary>
        [DllImport("For.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CallFunctionFromDLL(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string pracovni_adresar, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        /// <summary>
        /// Same export as CallFunctionFromDLL in the 64-bit library; EntryPoint maps the different
        /// managed name onto the shared export name.
        /// </summary>
        [DllImport("For64.dll", EntryPoint = "CallFunctionFromDLL", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CallFunctionFromDLL64(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string pracovni_adresar, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        /// <summary>
        /// Soil variant, which takes an extra iteration argument after the working directory; START
        /// passes -1 when no soilin_iter value is set.
        /// </summary>
        [DllImport("For.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CallFunctionFromDLL_SOILIN(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string pracovni_adresar, int iter, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        [DllImport("For64.dll", EntryPoint = "CallFunctionFromDLL_SOILIN", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CallFunctionFromDLL64_SOILIN(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string pracovni_adresar, int iter, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        /// <summary>
        /// Variant for the nepr run types, which takes no working directory argument, unlike the
        /// other two.
        /// </summary>
        [DllImport("For.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CallFunctionFromDLL_NEPR(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        [DllImport("For64.dll", EntryPoint = "CallFunctionFromDLL_NEPR", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CallFunctionFromDLL64_NEPR(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        /// <summary>
        /// Export that START and MakeFreeLibraryDLL call, through this or its 64-bit twin, to have
        /// the native side unload the calculation library.
        /// </summary>
        [DllImport("For.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FreeLibraryDLL();

        [DllImport("For64.dll", EntryPoint = "FreeLibraryDLL", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FreeLibraryDLL64();

        /// <summary>
        /// Zero-based count of graph steps closed so far. LocAddPointToGraf3long stamps each point
        /// with LocStep + 1 and advances it when a point arrives with Status 1.
        /// </summary>
        private int LocStep { get; set; }

        public bool IsCancel { get; set; }

        private LibFileLOG file_log { get; set; }

        private LibFileLOG_ERR file_log_err { get; set; }

        private LibNumberToText number_to_text { get; set; }

        public LibStatus status { get; set; }

        /// <summary>
        /// Held in a property so the delegate stays reachable for the whole native call. The native
        /// side keeps only a function pointer, and a collected delegate would leave that pointer
        /// invalid.
        /// </summary>
        private DelegatePageCalcStruct delegatePageCalc { get; set; }

        /// <summary>
        /// The active form in its role as the local user interface; SolverApiEvent calls it after
        /// handling each event.
        /// </summary>
        public ILibCalculation i_lib_calculation { get; set; }

        /// <summary>
        /// The same active form in its role as the TCP forwarder; SolverApiEventMANAGER uses it
        /// when the caller is MANAGER.
        /// </summary>
        public ITcpLibCalculation i_tcp_lib_calculation { get; set; }

        private LibGraf _loc_graf_data { get; set; }

        /// <summary>
        /// Created on first read, so this getter never returns null. Assigning null only makes the
        /// next read build a fresh LibGraf.
        /// </summary>
        public LibGraf loc_graf_data
        {
            get
            {
                if (_loc_graf_data == null)
                {
                    _loc_graf_data = new LibGraf();
                }

                return _loc_graf_data;
            }
            set
            {
                _loc_graf_data = value;
            }
        }

        /// <summary>
        /// Reads every setting from LibGlob, so data_ee, Arguments and calculation_data.form_active
        /// must be filled before an instance is made.
        /// </summary>
        public LibCalculation()
        {
            IsCancel = false;
            // Casting through object turns these into run-time casts: the constructor throws
            // InvalidCastException unless form_active implements both interfaces.
            i_lib_calculation = (ILibCalculation)(object)LibGlob.calculation_data.form_active;
            i_tcp_lib_calculation = (ITcpLibCalculation)(object)LibGlob.calculation_data.form_active;
            number_to_text = new LibNumberToText(LibGlob.data_ee.work_dir, LibGlob.data_ee.name, LibGlob.Arguments.system, LibGlob.Arguments.lang, LibGlob.calculation_data.solver_string_table);
            status = new LibStatus(LibGlob.data_ee.work_dir, LibGlob.data_ee.name, LibGlob.Arguments.lang);
            file_log_err = new LibFileLOG_ERR(LibGlob.data_ee.work_dir, LibGlob.data_ee.name, LibGlob.Arguments.lang);
            file_log = new LibFileLOG(LibGlob.data_ee.work_dir, LibGlob.data_ee.name, LibGlob.data_ee.prg_dir, LibGlob.Arguments.lang);
            ForDiagnosticLogFile forDiagnosticLogFile = new ForDiagnosticLogFile(LibGlob.data_ee.work_dir, LibGlob.Arguments.lang);
            // Removes the diagnostic log left in the working directory, so a run starts without
            // the previous run's file.
            forDiagnosticLogFile.Delete();
            LocStep = 0;
        }

        /// <summary>
        /// Unloads the native library after a SolverExit stop. Unlike FREE_DLL, it swallows any
        /// exception silently, and on a platform other than x86 or x64 it does nothing.
        /// </summary>
        public void MakeFreeLibraryDLL()
        {
            try
            {
                switch (LibGlob.GetPlatform())
                {
                    case ePlatform.x86:
                        FreeLibraryDLL();
                        break;
                    case ePlatform.x64:
                        FreeLibraryDLL64();
                        break;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Blocks until the native call returns or a callback throws. A SolverExit
        /// ApplicationException is absorbed; any other exception propagates, and then the END
        /// folder copy and the unsubscribe below are skipped.
        /// </summary>
        public void START(BackgroundWorker p_bw)
        {
            bw = p_bw;
            long num = 0L;
            // Unloads any library left from an earlier run before the new call; a failure here is
            // shown in a message box and the run continues.
            FREE_DLL();
            file_log.WriteSolverVersion("");
            // An aborted status is written before the run starts. A completed run replaces it
            // through Konec3, so a run that never reaches an end event still leaves the aborted
            // status behind.
            switch (LibGlob.Arguments.system)
            {
                case eSystem.ESA:
                    status.MakeCalculationAbortedESA();
                    break;
                case eSystem.RFEM:
                    status.MakeCalculationAbortedRFEM();
                    break;
            }

            // Must be assigned before the native call so the same delegate instance stays
            // referenced for the whole call.
            delegatePageCalc = MyDelegatePageCalc;
            // Subscribes only when no handler is attached, so repeated START calls on one instance
            // do not add EventSolverApi twice.
            if (UdalostPriselPaket == null)
            {
                UdalostPriselPaket += EventSolverApi;
            }

            LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
            // no_dlg equal to 0 means dialogs are allowed; any other value, including negative
            // ones, turns them off.
            if (LibGlob.data_ee.no_dlg == 0)
            {
                LibGlob.IsDialog = true;
            }
            else
            {
                LibGlob.IsDialog = false;
            }

            // When the user has set HERCULE_DIR_TEMP, the working directory is copied there tagged
            // BEG before the run and tagged END after a normal return.
            string environmentVariable = Environment.GetEnvironmentVariable("HERCULE_DIR_TEMP", EnvironmentVariableTarget.User);
            if (environmentVariable != null)
            {
                LibGlob.CopyFolder(LibGlob.data_ee.work_dir, environmentVariable, "BEG");
            }

            try
            {
                // The native code runs with the working directory as the process's current
                // directory. It is restored only when the call returns normally, not on the
                // SolverExit path.
                string currentDirectory = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(LibGlob.data_ee.work_dir);
                // The call is selected by window type, then platform, then spec. If the platform
                // is neither x86 nor x64, no call is made and num stays 0.
                switch (LibGlob.calculation_data.fortran_modul.typSolverWnd)
                {
                    case eSolverWnd.WIN_SOLVER:
                        switch (LibGlob.GetPlatform())
                        {
                            case ePlatform.x86:
                                {
                                    switch (LibGlob.Arguments.spec)
                                    {
                                        case eSpec.soilin:
                                            // A missing soilin_iter is sent as -1; otherwise its
                                            // value goes in the iteration slot.
                                            num = ((LibGlob.Arguments.soilin_iter.HasValue) ? CallFunctionFromDLL_SOILIN(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.soilin_iter.Value, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller) : CallFunctionFromDLL_SOILIN(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, -1, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller));
                                            break;
                                        // All three nepr specs share the variant that has no
                                        // working directory argument.
                                        case eSpec.nepr:
                                        case eSpec.nepr_cfs:
                                        case eSpec.nepr_nl:
                                            num = CallFunctionFromDLL_NEPR(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                            break;
                                        default:
                                            num = CallFunctionFromDLL(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                            break;
                                    }
                                    break;
                                }
                            case ePlatform.x64:
                                {
                                    switch (LibGlob.Arguments.spec)
                                    {
                                        case eSpec.soilin:
                                            num = ((LibGlob.Arguments.soilin_iter.HasValue) ? CallFunctionFromDLL64_SOILIN(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.soilin_iter.Value, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller) : CallFunctionFromDLL64_SOILIN(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, -1, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller));
                                            break;
                                        case eSpec.nepr:
                                        case eSpec.nepr_cfs:
                                        case eSpec.nepr_nl:
                                            num = CallFunctionFromDLL64_NEPR(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                            break;
                                        default:
                                            num = CallFunctionFromDLL64(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                            break;
                                    }
                                    break;
                                }
                        }

                        break;
                    // In this branch the return value is not stored, so num stays 0 and the
                    // module-not-found check below cannot fire.
                    case eSolverWnd.WIN_SPRUT:
                        switch (LibGlob.GetPlatform())
                        {
                            case ePlatform.x86:
                                if (LibGlob.Arguments.spec == eSpec.soilin)
                                {
                                    CallFunctionFromDLL_SOILIN(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.soilin_iter.HasValue ? LibGlob.Arguments.soilin_iter.Value : (-1), LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                    break;
                                }
                                else
                                {
                                    CallFunctionFromDLL(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                    break;
                                }
                            case ePlatform.x64:
                                if (LibGlob.Arguments.spec == eSpec.soilin)
                                {
                                    CallFunctionFromDLL64_SOILIN(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.soilin_iter.HasValue ? LibGlob.Arguments.soilin_iter.Value : (-1), LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                }
                                else
                                {
                                    CallFunctionFromDLL64(delegatePageCalc, LibGlob.calculation_data.fortran_modul.NameFortranDll, LibGlob.calculation_data.fortran_modul.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.get_parent_hwnd_Int64(), LibGlob.calculation_data.fortran_modul.GetTypDialog(), LibGlob.calculation_data.fortran_modul.GetNelin(), LibGlob.calculation_data.fortran_modul.iIncr, LibGlob.calculation_data.fortran_modul.nNComb, LibGlob.calculation_data.fortran_modul.iNCase, LibGlob.data_ee.no_dlg, LibGlob.calculation_data.fortran_modul.iNComb, (int)LibGlob.Arguments.caller);
                                }

                                break;
                        }
                        break;
                }

                // Skipped when a callback throws, because control goes straight to the catch.
                Directory.SetCurrentDirectory(currentDirectory);
            }
            catch (ApplicationException arg)
            {
                // HardSolverExit ends the run by throwing ApplicationException("SolverExit") from
                // inside a callback, which unwinds out of the native call. Only that message is
                // treated as a normal stop and unloads the library; any other ApplicationException
                // is rethrown. Under Mono, Control.Invoke hands the exception of the form's thread
                // back wrapped in a TargetInvocationException, so the innermost one is checked.
                if (arg.GetBaseException().Message != "SolverExit")
                {
                    throw arg;
                }

                // Reached only on SolverExit; it unloads the library quietly, then execution
                // continues with the END copy and unsubscribe below.
                MakeFreeLibraryDLL();
            }

            if (environmentVariable != null)
            {
                LibGlob.CopyFolder(LibGlob.data_ee.work_dir, environmentVariable, "END");
            }

            // Detaches the handler so a later START on the same instance starts from an empty
            // event and subscribes again.
            if (UdalostPriselPaket != null)
            {
                UdalostPriselPaket -= EventSolverApi;
            }

            // The first test adds nothing, since 126 is already non-zero. Only 126 raises an
            // exception; every other non-zero result is ignored here.
            if (num != 0L && num == 126)
            {
                throw new Exception("Error detected in module CallFunctionFromDLL: Error Code is ERROR_MOD_NOT_FOUND (defined in winerror.h).\n\nThe specified module could not be found.\n\nfortran_dll ='" + LibGlob.calculation_data.fortran_modul.NameFortranDll + "'.\nfortran_fce ='" + LibGlob.calculation_data.fortran_modul.NameFortranFce + "'.");
            }
        }

        /// <summary>
        /// The only way this class stops a run from inside a callback. It marks the state End, then
        /// throws the exception that START recognises by its message.
        /// </summary>
        public void HardSolverExit()
        {
            LibGlob.calculation_data.actual_state = LibCalcState.End;
            throw new ApplicationException("SolverExit");
        }

        /// <summary>
        /// Runs for every native event. It turns UI requests from the shared state into
        /// data_event.Cancel codes: 1 cancels, 2 completes the iteration, 3 completes the time
        /// iteration, 0 continues.
        /// </summary>
        private void MyDelegatePageCalc(ref DATA_EVENT data_event)
        {
            // Once the state is Canceled, the next event ends the run at once, before any handler
            // sees it; HardSolverExit throws, so the return is never reached.
            if (LibGlob.calculation_data.actual_state == LibCalcState.Canceled)
            {
                HardSolverExit();
                return;
            }

            LibEventSolverApiArgs e = new LibEventSolverApiArgs(LibGlob.Arguments.lang, ref data_event);
            object sender = Thread.CurrentThread;
            // This throws NullReferenceException if no handler is attached; START makes sure
            // EventSolverApi is subscribed first.
            UdalostPriselPaket(sender, e);
            // A dialog request is taken once: its code is set, the matching state is stored, and
            // dialog_state goes back to NotDefined so the next event does not repeat it.
            switch (LibGlob.calculation_data.dialog_state)
            {
                case LibDialogState.Canceled:
                    data_event.Cancel = 1;
                    LibGlob.calculation_data.actual_state = LibCalcState.Canceled;
                    LibGlob.calculation_data.dialog_state = LibDialogState.NotDefined;
                    break;
                case LibDialogState.CompleteIteration:
                    data_event.Cancel = 2;
                    LibGlob.calculation_data.actual_state = LibCalcState.CompleteIteration;
                    LibGlob.calculation_data.dialog_state = LibDialogState.NotDefined;
                    break;
                case LibDialogState.CompleteTimeIteration:
                    data_event.Cancel = 3;
                    LibGlob.calculation_data.actual_state = LibCalcState.CompleteTimeIteration;
                    LibGlob.calculation_data.dialog_state = LibDialogState.NotDefined;
                    break;
                default:
                    data_event.Cancel = 0;
                    break;
            }

            // This switch can overwrite the first one. For a Complete request, Cancel keeps 2 or 3
            // from the dialog event; on later events the first switch resets it to 0 until an
            // event of Type 12 sets 2 or 3 again and returns the state to Calculating. Any state
            // not listed, including Calculating, forces Cancel to 0.
            switch (LibGlob.calculation_data.actual_state)
            {
                case LibCalcState.Canceled:
                    data_event.Cancel = 1;
                    break;
                case LibCalcState.CompleteIteration:
                    if (data_event.Type == 12)
                    {
                        data_event.Cancel = 2;
                        LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
                    }

                    break;
                case LibCalcState.CompleteTimeIteration:
                    if (data_event.Type == 12)
                    {
                        data_event.Cancel = 3;
                        LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
                    }

                    break;
                default:
                    data_event.Cancel = 0;
                    break;
            }

            // Decides what flows back to the native struct. Text events copy the handler's output
            // through MessageTo, the number-to-text event also copies Status, and the group that
            // breaks copies only Status at the end.
            switch ((eEVENT)data_event.Type)
            {
                case eEVENT.eGetText:
                case eEVENT.eGetName:
                    e.MessageTo(LibGlob.Arguments.lang, ref data_event);
                    return;
                case eEVENT.eSetNumberToText:
                    e.MessageTo(LibGlob.Arguments.lang, ref data_event);
                    data_event.Status = (short)e.Status;
                    return;
                case eEVENT.eShowErrWarn:
                case eEVENT.eShowErrorYesNo:
                case eEVENT.eShowMsg:
                case eEVENT.eDotaz:
                case eEVENT.eShowDynInfo:
                case eEVENT.eSM_Error:
                case eEVENT.eSM_GetCaller:
                    // These events carry a user answer or a handler result in e.Status, such as
                    // the kill flag from ShowErrWarnC or the yes/no answer, which the line after
                    // the switch copies back.
                    break;
                case eEVENT.eShowDimErr:
                case eEVENT.eSetProgress1:
                case eEVENT.eGetStateCalculation:
                case eEVENT.eAddPointToGraf:
                case eEVENT.eAddPointToGraf2:
                case eEVENT.eAddPointToGraf2long:
                    // Progress, state and graph events, together with every type not listed, send
                    // nothing back; data_event keeps only the Cancel value set above.
                    return;
                default:
                    return;
            }

            data_event.Status = (short)e.Status;
        }

        /// <summary>
        /// Called on the worker thread. It re-enters itself on the form's thread, so the routing
        /// below always runs on the UI thread.
        /// </summary>
        public void EventSolverApi(object sender, LibEventSolverApiArgs e)
        {
            if (LibGlob.calculation_data.form_active.InvokeRequired)
            {
                // Replaces the whole invocation list with this one handler and invokes it.
                // Control.Invoke blocks until the handler returns, so values written into e are in
                // place when MyDelegatePageCalc continues, and exceptions such as SolverExit come
                // back to the calling thread.
                UdalostPriselPaket = EventSolverApi;
                LibGlob.calculation_data.form_active.Invoke(UdalostPriselPaket, sender, e);
                return;
            }

            // Every routed event is recorded in the global event log, eSM_GetCaller included.
            LibGlob.log_file.event_mes.Add(e);
            if ((eEVENT)e.Type == eEVENT.eSM_GetCaller)
            {
                e.Status = (int)LibGlob.Arguments.caller;
                return;
            }

            // eSM_GetCaller is answered above for both callers; the remaining events go to the
            // MANAGER forwarder or to the local UI handler.
            if (((BaseArguments)LibGlob.Arguments).caller == eCaller.MANAGER)
            {
                SolverApiEventMANAGER(e);
            }
            else
            {
                SolverApiEvent(e);
            }
        }

        /// <summary>
        /// Same unload as MakeFreeLibraryDLL, except that a failure is reported to the user in a
        /// message box instead of being swallowed.
        /// </summary>
        public void FREE_DLL()
        {
            try
            {
                switch (LibGlob.GetPlatform())
                {
                    case ePlatform.x86:
                        FreeLibraryDLL();
                        break;
                    case ePlatform.x64:
                        FreeLibraryDLL64();
                        break;
                }
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException("Exception - FREE_DLL", ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread inside Invoke, so the native calculation stays blocked until the
        /// user closes the message box; then the run goes back to Calculating.
        /// </summary>
        private void PauseBreakClick()
        {
            LibGlob.MessageBoxShowInformation("Pause");
            LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
        }

        /// <summary>
        /// Like PauseBreakClick: the modal table holds the native calculation until it is closed,
        /// then the state is set to Calculating.
        /// </summary>
        private void PauseShowDataTableNonlinear()
        {
            new LibFormShowDataTableNonlinear().ShowDialog();
            LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
        }

        /// <summary>
        /// Event routing when the caller is MANAGER. Most events are forwarded over the TCP
        /// interface, and any type not listed is ignored.
        /// </summary>
        public void SolverApiEventMANAGER(LibEventSolverApiArgs e)
        {
            switch ((eEVENT)e.Type)
            {
                case eEVENT.eLightButton:
                    i_tcp_lib_calculation.TcpLightButton(e);
                    break;
                case eEVENT.eKonec:
                case eEVENT.eKonec2:
                case eEVENT.eKonec3:
                    // Graph data is written to CSV and cleared before the end is reported. Any
                    // exception in this step is ignored so the end handling below still runs.
                    try
                    {
                        if (LibGlob.graf_new != null)
                        {
                            LibGlob.graf_new.manager_data.SaveToCvs();
                            LibGlob.graf_new.manager_data.DataClean();
                        }

                        // The getter creates loc_graf_data when needed, so this check always
                        // passes.
                        if (loc_graf_data != null)
                        {
                            loc_graf_data.manager_data.SaveToCvs();
                            loc_graf_data.manager_data.DataClean();
                        }
                    }
                    catch
                    {
                    }

                    Konec3(e.Short1, e.Short2, e.Short3);
                    // A 732 stored earlier by eSM_Error is kept; otherwise the end status in
                    // Short1 becomes the recorded state.
                    if (LibGlob.Arguments.actual_state != 732)
                    {
                        LibGlob.Arguments.actual_state = e.Short1;
                    }

                    i_tcp_lib_calculation.TcpKonec3(e);
                    // Throws after forwarding, so the native call unwinds and START receives
                    // control.
                    HardSolverExit();
                    break;
                case eEVENT.eShowDimErr:
                    i_tcp_lib_calculation.TcpShowDimErr(e);
                    break;
                case eEVENT.eShowMsg:
                    LibGlob.ShowMsg(e.Message1, e.Message2);
                    break;
                case eEVENT.eSetProgress1:
                    i_tcp_lib_calculation.TcpSetProgress1(e);
                    break;
                case eEVENT.eGetStateCalculation:
                    i_tcp_lib_calculation.TcpGetStateCalculation(e);
                    break;
                case eEVENT.eGetText:
                    // Turns the two-character sequence backslash-n in the loaded text into a real
                    // newline.
                    e.Message1 = LibGlob.LoadString(e.MessageId);
                    e.Message1 = e.Message1.Replace("\\n", "\n");
                    break;
                case eEVENT.eSoilinIter:
                    i_tcp_lib_calculation.TcpSoilinIteration(e);
                    break;
                case eEVENT.eAddPointToGraf:
                    i_tcp_lib_calculation.TcpAddPointToGraf(e);
                    break;
                case eEVENT.eAddPointToGraf2:
                    i_tcp_lib_calculation.TcpAddPointToGraf2(e);
                    break;
                case eEVENT.eAddPointToGraf2long:
                // Both long graph events are forwarded as the 2long kind, and each is also added
                // to the local graph.
                case eEVENT.eAddPointToGraf3long:
                    i_tcp_lib_calculation.TcpAddPointToGraf2long(e);
                    LocAddPointToGraf3long(e);
                    break;
                case eEVENT.eNewLogBatData:
                    if (LibGlob.graf_new != null)
                    {
                        LibGlob.graf_new.manager_data.SaveToCvs();
                        LibGlob.graf_new.manager_data.DataClean();
                    }

                    if (loc_graf_data != null)
                    {
                        loc_graf_data.manager_data.SaveToCvs();
                        // The global graph is cleared in place, while the local one gets a new
                        // ManagerData after saving, so a new data set starts with no points.
                        loc_graf_data.manager_data = new ManagerData();
                    }

                    i_tcp_lib_calculation.TcpNewLogBatData(e);
                    break;
                case eEVENT.eLogBatLine:
                    i_tcp_lib_calculation.TcpLogBatLine(e);
                    break;
                case eEVENT.eTrace:
                    i_tcp_lib_calculation.TcpTrace(e);
                    break;
                case eEVENT.eWriteTextToLOG:
                    i_tcp_lib_calculation.TcpWriteTextToLOG(e);
                    break;
                case eEVENT.eSetKill:
                    i_tcp_lib_calculation.TcpSetKill(e);
                    break;
                case eEVENT.eSM_Error:
                    {
                        string textToLog2 = file_log_err.GetTextToLog(e.MessageId, e.Message1);
                        string message2 = string.Format("ShowErrWarnC : text = {0}\n", textToLog2);
                        file_log_err.WriteTextToLOG(message2);
                        // Message 732 is stored as the run state and kept by the end handler
                        // above; every other code is logged and then forwarded.
                        if (e.MessageId == 732)
                        {
                            LibGlob.Arguments.actual_state = e.MessageId;
                        }
                        else
                        {
                            i_tcp_lib_calculation.Tcp_SM_Error(e);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Local UI routing. A pending pause is served first, so the pause dialog opens before this
        /// event is handled.
        /// </summary>
        public void SolverApiEvent(LibEventSolverApiArgs e)
        {
            // Both pause states put the run back to Calculating once their dialog closes, so each
            // pause is served once.
            switch (LibGlob.calculation_data.actual_state)
            {
                case LibCalcState.Pause:
                    PauseBreakClick();
                    i_lib_calculation.SetCursorDefault();
                    break;
                case LibCalcState.ShowDataTableNonlinear:
                    PauseShowDataTableNonlinear();
                    i_lib_calculation.SetCursorDefault();
                    break;
            }

            switch ((eEVENT)e.Type)
            {
                case eEVENT.eLightButton:
                    i_lib_calculation.LightButton(e);
                    break;
                case eEVENT.eSetText:
                    i_lib_calculation.SetText(e);
                    break;
                case eEVENT.eSetInfoLine:
                    i_lib_calculation.SetInfoLine(e);
                    break;
                case eEVENT.eKonec:
                case eEVENT.eKonec2:
                case eEVENT.eKonec3:
                    try
                    {
                        if (LibGlob.graf_new != null)
                        {
                            LibGlob.graf_new.manager_data.SaveToCvs();
                            LibGlob.graf_new.manager_data.DataClean();
                        }

                        if (loc_graf_data != null)
                        {
                            loc_graf_data.manager_data.SaveToCvs();
                            loc_graf_data.manager_data.DataClean();
                        }
                    }
                    catch
                    {
                    }

                    Konec3(e.Short1, e.Short2, e.Short3);
                    i_lib_calculation.Konec3(e);
                    HardSolverExit();
                    break;
                case eEVENT.eShowErrWarn:
                    // The kill flag from ShowErrWarnC goes into e.Status, and MyDelegatePageCalc
                    // copies it to the native struct.
                    ShowErrWarnC(e.Message1, out e.Status);
                    i_lib_calculation.ShowErrWarn(e);
                    break;
                case eEVENT.eShowDimErr:
                    LibGlob.MessageBoxShowError(e.Message1, e.Message2);
                    i_lib_calculation.ShowDimErr(e);
                    break;
                case eEVENT.eShowErrorYesNo:
                    e.Status = LibGlob.ShowErrorYesNo(e.Message1);
                    i_lib_calculation.ShowErrorYesNo(e);
                    break;
                case eEVENT.eShowMsg:
                    LibGlob.ShowMsg(e.Message1, e.Message2);
                    i_lib_calculation.ShowMsg(e);
                    break;
                case eEVENT.eDotaz:
                    e.Status = LibGlob.ShowErrorYesNo("Are you sure to exit calculation ?");
                    i_lib_calculation.Dotaz(e);
                    break;
                case eEVENT.eSetProgress1:
                    // Short2 is passed as the progress value; ReportProgress throws
                    // InvalidOperationException if the worker was not created with
                    // WorkerReportsProgress enabled.
                    bw.ReportProgress(e.Short2);
                    i_lib_calculation.SetProgress1(e);
                    break;
                case eEVENT.eGetStateCalculation:
                    i_lib_calculation.GetStateCalculation(e);
                    break;
                case eEVENT.eShowDynInfo:
                    e.Status = LibGlob.AddDynInfo(e);
                    i_lib_calculation.ShowDynInfo(e);
                    break;
                case eEVENT.eGetText:
                    e.Message1 = LibGlob.LoadString(e.MessageId);
                    e.Message1 = e.Message1.Replace("\\n", "\n");
                    i_lib_calculation.GetText(e);
                    break;
                case eEVENT.eGetName:
                    e.Message1 = LibGlob.data_ee.GetWorPathNameNoEx();
                    i_lib_calculation.GetName(e);
                    break;
                case eEVENT.eAddPointToGraf:
                    i_lib_calculation.AddPointToGraf(e);
                    break;
                case eEVENT.eAddPointToGraf2:
                    i_lib_calculation.AddPointToGraf2(e);
                    break;
                case eEVENT.eAddPointToGraf2long:
                    i_lib_calculation.AddPointToGraf2long(e);
                    break;
                case eEVENT.eAddPointToGraf3long:
                    LocAddPointToGraf3long(e);
                    break;
                case eEVENT.eNewLogBatData:
                    i_lib_calculation.NewLogBatData(e);
                    break;
                case eEVENT.eLogBatLine:
                    i_lib_calculation.LogBatLine(e);
                    break;
                case eEVENT.eSetNumberToText:
                    // On input e.Status picks the source: 0 formats Short1, 1 formats Value. Any
                    // other value leaves Message1 and Status as they came, and the result status
                    // overwrites e.Status.
                    switch (e.Status)
                    {
                        case 0:
                            number_to_text.SetNumberToText(ref e.Message1, e.Short1, out e.Status);
                            break;
                        case 1:
                            number_to_text.SetNumberToText(ref e.Message1, e.Value, out e.Status);
                            break;
                    }

                    i_lib_calculation.SetNumberToText(e);
                    break;
                case eEVENT.eTrace:
                    i_lib_calculation.Trace(e);
                    break;
                case eEVENT.eWriteTextToLOG:
                    status.WriteTextToLOG(e.Message1);
                    i_lib_calculation.WriteTextToLOG(e);
                    break;
                case eEVENT.eSetKill:
                    // Marks the run canceled and writes the aborted status before throwing, so no
                    // further events are handled.
                    LibGlob.calculation_data.actual_state = LibCalcState.Canceled;
                    status.MakeCalculationAbortedESA();
                    i_lib_calculation.SetKill(e);
                    HardSolverExit();
                    break;
            }
        }

        /// <summary>
        /// Adds one point to the local graph. Value is taken as absolute and scaled by the unit of
        /// its parameter, and PercentForce is scaled by 100.
        /// </summary>
        public void LocAddPointToGraf3long(LibEventSolverApiArgs e)
        {
            LibGrafPar libGrafPar = new LibGrafPar();
            libGrafPar.incr = e.Long1;
            libGrafPar.iter = e.Long2;
            libGrafPar.par = e.MessageId;
            libGrafPar.node = e.Short3;
            // Value is cast to float before Abs, so the point keeps only single precision.
            libGrafPar.value = Math.Abs((float)e.Value);
            libGrafPar.percent_force = e.PercentForce * 100.0;
            // Only parameter u uses the U unit and multiplier; every other parameter uses the FI
            // unit and multiplier.
            switch (LibMyConvert.GetEParameter(libGrafPar.par))
            {
                case eParameter.u:
                    libGrafPar.unit = loc_graf_data.GRAPH_UNIT_U_NAME;
                    libGrafPar.value *= loc_graf_data.GRAPH_UNIT_U_MULTIPLIER;
                    break;
                default:
                    libGrafPar.unit = loc_graf_data.GRAPH_UNIT_FI_NAME;
                    libGrafPar.value *= loc_graf_data.GRAPH_UNIT_FI_MULTIPLIER;
                    break;
            }

            // Steps are numbered from 1. With LocStep 0, points get step 1; the point with Status
            // 1 still gets step 1 and moves LocStep to 1, so the next point gets step 2.
            libGrafPar.step = LocStep + 1;
            loc_graf_data.manager_data.Add(libGrafPar);
            if (e.Status == 1)
            {
                LocStep++;
            }
        }

        /// <summary>
        /// Shows an error or warning from the native side and returns kill: 0 lets the run
        /// continue, 1 stops it, as written in the log line. Both the text and the result are
        /// logged.
        /// </summary>
        private void ShowErrWarnC(string text, out int kill)
        {
            string message = $"ShowErrWarnC : text = {text}\n";
            file_log_err.WriteTextToLOG(message);
            kill = 0;
            string errorText = text;
            // Any text containing W: is treated as a question; its first two characters are
            // removed and the yes/no answer becomes kill.
            if (errorText.IndexOf("W:") != -1)
            {
                errorText = errorText.Remove(0, 2);
                kill = LibGlob.ShowErrorYesNo(errorText);
            }
            else
            {
                // A numeric prefix of up to five characters before @ gives the warning code. For
                // 123@Disk full the code is 123; a prefix that does not parse falls back to 40000,
                // and an @ at position 6 or later means the whole text is shown with code 0.
                int num = errorText.IndexOf('@');
                if (num != -1 && num < 6)
                {
                    int val = 40000;
                    if (!LibMyConvert.atoi(errorText.Substring(0, num), out val))
                    {
                        val = 40000;
                    }

                    string warningText = "";
                    try
                    {
                        warningText = errorText.Substring(num + 1);
                        // Single newlines become spaces and paragraph breaks survive through a tab
                        // placeholder: Line one\nstill\n\nNext becomes Line one still, a blank
                        // line, then Next.
                        warningText = warningText.Replace("\n\n", "\t\t\t\t");
                        warningText = warningText.Replace("\n", " ");
                        warningText = warningText.Replace("\t\t\t\t", "\n\n");
                    }
                    catch
                    {
                        warningText = "";
                    }

                    LibGlob.MessageBoxShowWarning(warningText, val);
                }
                else
                {
                    LibGlob.MessageBoxShowWarning(errorText, 0);
                }

                // Every warning that is not a question sets kill to 1, whatever the user did with
                // the box.
                kill = 1;
            }

            message = $"ShowErrWarnC : kill = {kill} (0=continue, 1=break)\n\n";
            file_log_err.WriteTextToLOG(message);
        }

        /// <summary>
        /// Writes the error number from Short1 and the parameter text to the error log.
        /// </summary>
        private void SM_Error(LibEventSolverApiArgs e)
        {
            int short2 = e.Short1;
            string message = e.Message1;
            string message2 = string.Format("SM_Error :number= " + short2.ToString() + " parameters = " + message + "\n");
            file_log_err.WriteTextToLOG(message2);
        }

        /// <summary>
        /// Handles the end of a run: logs the three values, may let the user change the status for
        /// certain codes, then writes the status.
        /// </summary>
        private void Konec3(int status, int n, int m)
        {
            string message = $"Konec3C : status = {status}\n          n = {n}\n          m = {m}\n\n";
            file_log_err.WriteTextToLOG(message);
            // Inside this method status is the int parameter and hides the status property;
            // EndFortranThread, where the name means the property again, does the write.
            switch (status)
            {
                case 48:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 71:
                case 72:
                case 104:
                case 38:
                    // The question for the listed codes is asked only for nonlinear runs with
                    // nNComb not equal to 1 and without phases; in every other case the status is
                    // written unchanged.
                    if (LibGlob.calculation_data.fortran_modul.isNelin && LibGlob.calculation_data.fortran_modul.nNComb != 1 && !LibGlob.calculation_data.fortran_modul.isPhase)
                    {
                        string text = LibGlob.LoadString(eStringTable.IDS_E_0000, 63);
                        if (LibGlob.ShowErrorYesNo(text) == 1)
                        {
                            // ShowErrorYesNo returning 1 replaces the end status with -3 before it
                            // is written.
                            status = -3;
                        }
                    }
                    break;
                case 731:
                    {
                        string text = LibGlob.LoadString(eStringTable.IDS_E_0000, 743);
                        if (LibGlob.ShowErrorYesNo(text) == 1)
                        {
                            status = -3;
                        }
                        break;
                    }

            }

            // The possibly replaced status is written together with the unchanged n and m.
            EndFortranThread(status, n, m);
        }

        /// <summary>
        /// Writes the final status through the LibStatus property, replacing the aborted status
        /// that START wrote for an ESA or RFEM run.
        /// </summary>
        private void EndFortranThread(int p_status, int p_n, int p_m)
        {
            status.WriteStatus(p_status, p_n, p_m);
        }
    }
}
