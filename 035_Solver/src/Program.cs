/*
 * Runs the solver process. Main sets up WinForms and delegates to go_main, which parses the
 * arguments, opens a log named by the GUID and loads the manager string table. go_main then either
 * compiles the XML string tables to C# and returns, or prepares the input data for the caller and
 * runs the matching solver form until it closes. If a TCP progress channel was opened, it is
 * closed afterwards and the log is closed. A result other than 1 is reported in an error box.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Solver.XML;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.IO;
using System.Globalization;
using Solver.JSON;

namespace Solver
{
    static class Program
    {
        /// <summary>
        /// Hlavní vstupní bod pro aplikaci.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // -999 stays the result when go_main throws, because the assignment never happens; the
            // MANAGER branch returns that value after ExceptionSM.
            int result = -999;
            try
            {

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                result = go_main(args);
                if (result != 1)
                {
                    LibGlob.MessageBoxShowError("go_main return value: " + result);
                }
            }
            catch (Exception ex)
            {
                // For the MANAGER caller the exception goes to ExceptionSM instead of a message
                // box; other callers get the box and also return -999.
                if (LibGlob.Arguments.caller == eCaller.MANAGER)
                {
                    LibGlob.ExceptionSM(ex);
                    return (int)result;
                }
                else LibGlob.MessageBoxShowException(ex);
            }
            return result;
        }
        public static int go_main(string[] args)
        {
            // Sets the default culture for threads to en-US, which fixes number formatting, such
            // as the decimal point, on threads that have not set their own culture.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US", false);
            LibGlob.Arguments = new InputArguments(args);
            LibGlob.Arguments.Make();
            LibGlob.log_file = new LogFile(LibGlob.Arguments.guid);
            LibGlob.log_file.Open();
            // The communication type starts as OTHER, and only a MANAGER call with a non-zero port
            // switches it to TCP_SOCKET.
            LibGlob.manager_string_table = new ManagerStrings(LibGlob.Arguments.system, LibGlob.Arguments.lang);
            //
            LibParCommunication.type_of_communication = eTypeOfCommunication.OTHER;
            //
            switch (LibGlob.Arguments.caller)
            {
                // The COMPILE_XML callers only generate C# from the XML string files into src_dir
                // and return 1 before any form runs; COMPILE_XML reads the TORTETRA and RFEM
                // subfolders of xml_dir.
                case eCaller.COMPILE_XML:
                    {
                        ManagerStrings ms = new ManagerStrings(LibGlob.Arguments.system, ((BaseArguments)LibGlob.Arguments).lang);
                        ms.CompileXmpToCsEsa(Path.Combine(LibGlob.Arguments.xml_dir, "TORTETRA"), LibGlob.Arguments.src_dir);
                        ms.CompileXmpToCsRfem(Path.Combine(LibGlob.Arguments.xml_dir, "RFEM"), LibGlob.Arguments.src_dir);
                        return 1;
                    }
                case eCaller.COMPILE_XML_ESA:
                    {
                        ManagerStrings ms = new ManagerStrings(LibGlob.Arguments.system, ((BaseArguments)LibGlob.Arguments).lang);
                        ms.CompileXmpToCsEsa(LibGlob.Arguments.xml_dir, LibGlob.Arguments.src_dir);
                        return 1;
                    }
                case eCaller.COMPILE_XML_RFEM:
                    {
                        ManagerStrings ms = new ManagerStrings(LibGlob.Arguments.system, ((BaseArguments)LibGlob.Arguments).lang);
                        ms.CompileXmpToCsRfem(LibGlob.Arguments.xml_dir, LibGlob.Arguments.src_dir);
                        return 1;
                    }
                case eCaller.MANAGER:
                    {
                        // The manager passes its job data as arguments, so data_ee is built from
                        // them instead of from an input file.
                        LibGlob.data_ee = new LibFileDataEE(
                            LibGlob.Arguments.system.ToString(),
                            LibGlob.Arguments.name,
                            LibGlob.Arguments.work_dir,
                            LibGlob.Arguments.prg_dir,
                            LibGlob.Arguments.no_dlg,
                            LibGlob.Arguments.solved
                            );
                        // A port of 0 means no progress channel. If opening fails, the log is
                        // closed and a failure code is returned without running the calculation.
                        if (LibGlob.Arguments.int_port != 0)
                        {
                            LibParCommunication.port = LibGlob.Arguments.int_port;
                            LibParCommunication.s_ip_addess = LibGlob.Arguments.ip_adress;
                            LibParCommunication.guid = LibGlob.Arguments.guid;
                            LibParCommunication.scale_progress = LibGlob.Arguments.scale_progress;
                            LibParCommunication.type_of_communication = eTypeOfCommunication.TCP_SOCKET;
                            if (!LibParCommunication.Open())
                            {
                                LibGlob.log_file.Close();
                                return 0;
                            }
                        }
                    }
                    break;
                // DEVE creates no data_ee here.
                case eCaller.DEVE:
                    break;
                default:
                    // Any other caller reads the job data from the file named by file_ee.
                    LibGlob.data_ee = new LibFileDataEE(LibGlob.Arguments.file_ee, ((BaseArguments)LibGlob.Arguments).lang);
                    break;
            }
            // potlačení dialogu v ESA
            if (LibGlob.Arguments.caller == eCaller.ESA)
            {
                // Clearing parent_hwnd depends on data_ee, which the default branch has already
                // built for ESA.
                if (LibGlob.data_ee.no_dlg == 1) LibGlob.Arguments.parent_hwnd = "";
            }
            // Application.Run blocks until the chosen form closes, so the cleanup below runs only
            // after the calculation ends.
            switch (LibGlob.Arguments.caller)
            {
                case eCaller.DEVE:
                    Application.Run(new LibFormSolverDEVE(LibGlob.Arguments.ARGS_puvodni));
                    break;
                case eCaller.ESA:
                    Application.Run(new LibFormSolverESA());
                    break;
                case eCaller.RFEM:
                    Application.Run(new LibFormSolverRFEM());
                    break;
                case eCaller.MANAGER:
                // MANAGER and any caller not listed go through LibSolverM, which either refuses
                // soilin_sm or runs the RFEM form.
                default:
                    LibSolverM.DataSolverM();
                    break;
            }
            // close communication, if it has been started
            if (LibParCommunication.type_of_communication == eTypeOfCommunication.TCP_SOCKET)
            {
                LibParCommunication.Close();
                // The type is reset after Close, so the channel is closed only once.
                LibParCommunication.type_of_communication = eTypeOfCommunication.OTHER;
            }

            LibGlob.log_file.Close();
            return 1;
        }
    }
}
