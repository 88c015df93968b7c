/*
 * Runs one native solver module through For64.dll and turns its end state into a process exit
 * code. Run fills the shared LibGlob and LibParCommunication state from the arguments, opens the
 * TCP link when a port is given, and then calls Calculate. Calculate passes PageCalc to the native
 * entry point as a callback. For every event the module raises, PageCalc either forwards it to the
 * sink or writes an answer back into the event, and it records the end status in the shared
 * result. After the native call returns, Calculate writes the termination and result files from
 * that result.
 */
using System.Runtime.InteropServices;
using Solver;

namespace SolverM.Worker
{
    /// <summary>
    /// The worker run (SolverM -spec ...), as the manager starts it for an analysis: the native solver For64 loads the
    /// module that the spec names (NEXX64.DLL, SPRUT64.DLL, ...) and runs it on the project of the working folder; its
    /// events go to the manager over TCP through HeadlessSolverSink, the answers the module waits for are written back
    /// into the event, and its end state is left in the termination file (.E$$) and the WorkerResultFile; the
    /// solver's .LOG begins with the versions of the modules.
    /// </summary>
    public class LibCalculation
    {
        /// <summary>
        /// Cdecl matches the DllImport declarations. The event comes by reference, so fields set on
        /// it in PageCalc are seen by the native module.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DelegatePageCalcStruct(ref DATA_EVENT data);

        [DllImport("For64.dll", EntryPoint = "CallFunctionFromDLL", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int CallFunctionFromDLL64(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string pracovni_adresar, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        /// <summary>
        /// Differs from the entry point above only by the iteration count placed after the working
        /// folder. Calculate uses it for the soilin_sm spec only.
        /// </summary>
        [DllImport("For64.dll", EntryPoint = "CallFunctionFromDLL_SOILIN", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int CallFunctionFromDLL64_SOILIN(DelegatePageCalcStruct delegatePageCalc, string dll, string funkce, string projekt, string pracovni_adresar, int iter, string par_lang, long hwnd_rfem, int typ_dialogu, short rfem_isNelin, int rfem_Incr, int rfem_NComb, int rfem_NCase, int NoDlg, int rfem_iComb, int sm_caller);

        private readonly HeadlessSolverSink sink = new HeadlessSolverSink();
        /// <summary>
        /// A status of -1 means no end event arrived. Calculate then skips the .E$$ file and
        /// returns exit code 1.
        /// </summary>
        private readonly WorkerResultFile.Result result = new WorkerResultFile.Result { status = -1 };

        /// <summary>Returns the process exit code: 0 when the module ran to its end.</summary>
        public static int Run(string[] args)
        {
            LibGlob.Arguments = new InputArguments(args);
            // Make is called before any field of the arguments is read below.
            LibGlob.Arguments.Make();
            InputArguments a = LibGlob.Arguments;
            LibGlob.data_ee = new LibFileDataEE { system = a.system.ToString(), name = a.name, work_dir = a.work_dir, prg_dir = a.prg_dir, no_dlg = a.no_dlg };
            // An empty program folder falls back to the executable's own base directory.
            LibGlob.manager_string_table = new ManagerStrings(a.system, a.lang, string.IsNullOrEmpty(a.prg_dir) ? AppContext.BaseDirectory : a.prg_dir);
            LibParCommunication.guid = a.guid;
            LibParCommunication.scale_progress = a.scale_progress;
            // With port 0 no link is opened. The stream then stays null, so every
            // LibParCommunication send does nothing and no back-call is read.
            if (a.int_port != 0)
                LibParCommunication.Open(a.ip_adress, a.int_port);
            var calculation = new LibCalculation();
            LibGlob.calculation_data = new LibCalculactionData();
            // calculation_data must exist before Calculate, which reads fortran_modul from it.
            LibGlob.calculation_data.Init(calculation.sink);
            try
            {
                return calculation.Calculate();
            }
            finally
            {
                // Runs even when Calculate throws, so the socket is released. Close also copes
                // with a link that was never opened.
                LibParCommunication.Close();
            }
        }

        private int Calculate()
        {
            LibFortranModul m = LibGlob.calculation_data.fortran_modul;
            InputArguments a = LibGlob.Arguments;
            // The callback is kept in a local so the delegate, and the function pointer made from
            // it, stays alive while the native code may still call it.
            DelegatePageCalcStruct page_calc = PageCalc;
            string path = WorkerResultFile.GetPath(LibGlob.data_ee.work_dir, LibGlob.data_ee.name);
            try
            {
                // The solver's log begins with the versions of the program's modules, as Solver.exe writes it.
                new LibFileLOG(LibGlob.data_ee.work_dir, LibGlob.data_ee.name, LibGlob.data_ee.prg_dir, a.lang).WriteSolverVersion(a.spec.ToString());
                LibGlob.calculation_data.actual_state = LibCalcState.Calculating;
                // When soilin_iter is missing, -1 is passed as the iteration.
                if (a.spec == eSpec.soilin_sm)
                    CallFunctionFromDLL64_SOILIN(page_calc, m.NameFortranDll, m.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, a.soilin_iter ?? -1, a.GetLanguage(),
                        a.get_parent_hwnd_Int64(), m.GetTypDialog(), m.GetNelin(), m.iIncr, m.nNComb, m.iNCase, LibGlob.data_ee.no_dlg, m.iNComb, (int)a.caller);
                else
                    CallFunctionFromDLL64(page_calc, m.NameFortranDll, m.NameFortranFce, LibGlob.data_ee.name, LibGlob.data_ee.work_dir, a.GetLanguage(),
                        a.get_parent_hwnd_Int64(), m.GetTypDialog(), m.GetNelin(), m.iIncr, m.nNComb, m.iNCase, LibGlob.data_ee.no_dlg, m.iNComb, (int)a.caller);
                // Keeps the delegate reachable until the native call has returned. Without it the
                // collector could free the delegate while the module still calls back into it.
                GC.KeepAlive(page_calc);
            }
            catch (Exception ex)
            {
                // A managed exception is recorded rather than rethrown, so the result file below
                // is still written.
                result.is_exception = true;
                result.exception = ex.ToString();
            }
            // The termination file, as Solver.exe leaves it: the status, the increments and the iterations of the end.
            if (result.status != -1)
                File.WriteAllText(Path.Combine(LibGlob.data_ee.work_dir, LibGlob.data_ee.name + ".E$$"), result.status + " " + result.n + " " + result.m + "\n");
            // The result file is written on every path, including after an exception.
            WorkerResultFile.Write(path, result);
            // For example, an end event with status 3 and no exception writes "3 n m" to .E$$ and
            // returns 0. No end event leaves status -1 and returns 1.
            return result.is_exception || result.status == -1 ? 1 : 0;
        }

        /// <summary>One event of the module: sent on to the manager; a text, name or state asked for is written back.</summary>
        private void PageCalc(ref DATA_EVENT data_event)
        {
            eLang lang = LibGlob.Arguments.lang;
            var e = new LibEventSolverApiArgs(lang, ref data_event);
            // Event types not listed below are ignored, because the switch has no default.
            switch ((eEVENT)data_event.Type)
            {
                case eEVENT.eLightButton: sink.TcpLightButton(e); break;
                case eEVENT.eSetText: sink.TcpSetText(e); break;
                case eEVENT.eSetInfoLine: sink.TcpSetInfoLine(e); break;
                case eEVENT.eKonec:
                case eEVENT.eKonec2:
                // All three end events store Short1, Short2 and Short3 in the result and go to the
                // same three-value sink call.
                case eEVENT.eKonec3:
                    (result.status, result.n, result.m) = (e.Short1, e.Short2, e.Short3);
                    sink.TcpKonec3(e);
                    break;
                case eEVENT.eShowErrWarn: sink.TcpShowErrWarn(e); break;
                case eEVENT.eShowDimErr: sink.TcpShowDimErr(e); break;
                case eEVENT.eShowErrorYesNo: sink.TcpShowErrorYesNo(e); break;
                case eEVENT.eShowMsg: sink.TcpShowMsg(e); break;
                case eEVENT.eDotaz: sink.TcpDotaz(e); break;
                case eEVENT.eSetProgress1: sink.TcpSetProgress1(e); break;
                case eEVENT.eGetStateCalculation:
                    sink.TcpGetStateCalculation(e);
                    // The manager's cancel decision is copied back into the native event so the
                    // module can stop.
                    data_event.Cancel = e.Cancel;
                    break;
                case eEVENT.eShowDynInfo:
                    LibGlob.AddDynInfo(e);
                    sink.TcpShowDynInfo(e);
                    break;
                case eEVENT.eGetText:
                    // The text is looked up by its id and marshalled back into the event for the
                    // module to read.
                    e.Message1 = LibGlob.LoadString(e.MessageId);
                    e.MessageTo(lang, ref data_event);
                    break;
                case eEVENT.eGetName:
                    e.Message1 = LibGlob.data_ee.name;
                    e.MessageTo(lang, ref data_event);
                    break;
                // The caller is answered directly in Short1 without going through the manager.
                case eEVENT.eSM_GetCaller: data_event.Short1 = (int)LibGlob.Arguments.caller; break;
                case eEVENT.eAddPointToGraf: sink.TcpAddPointToGraf(e); break;
                case eEVENT.eAddPointToGraf2: sink.TcpAddPointToGraf2(e); break;
                case eEVENT.eAddPointToGraf2long:
                // Both long-point events share one handler.
                case eEVENT.eAddPointToGraf3long: sink.TcpAddPointToGraf2long(e); break;
                case eEVENT.eSetNumberToText: sink.TcpSetNumberToText(e); break;
                case eEVENT.eTrace: sink.TcpTrace(e); break;
                case eEVENT.eWriteTextToLOG: sink.TcpWriteTextToLOG(e); break;
                case eEVENT.eSetKill: sink.TcpSetKill(e); break;
                case eEVENT.eNewLogBatData: sink.TcpNewLogBatData(e); break;
                case eEVENT.eLogBatLine: sink.TcpLogBatLine(e); break;
                case eEVENT.eSM_Error:
                    sink.Tcp_SM_Error(e);
                    // As with the state query, the manager's answer to the error reaches the
                    // module through Cancel.
                    data_event.Cancel = e.Cancel;
                    break;
                case eEVENT.eSoilinIter: sink.TcpSoilinIteration(e); break;
            }
        }
    }
}
