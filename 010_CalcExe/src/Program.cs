/*
 * Starts the calculation process, choosing one of two window types from command-line switches, and
 * gathers diagnostics into a shared text log. Main parses the arguments with ReadParams into
 * static settings that other classes read, such as Port and TempDir. It then runs TCalcExeClient
 * or TCalcExe. Exceptions caught in Main, unhandled in the domain, or passed to ExceptionAdd or
 * LogSessionErrors all end up as lines in Log, which every writer guards with lock(Log).
 * SaveReport runs in Main's finally block, turns queued exceptions into log lines and writes the
 * log to a timestamped file.
 */
#nullable disable
#pragma warning disable CS0168 // Promenná je deklarovaná, ale nikdy sa nepoužije
using Equations4;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CalcExe
{
    static class Program
    {
        /// <summary>
        /// These defaults hold when no switch overrides them; both parsing branches of ReadParams
        /// may change Port, CloseSessions and CloseCalcExe.
        /// </summary>
        internal static bool CloseSessions = true;
        internal static bool CloseCalcExe = false;
        internal static bool HideWindow = false;
        internal static bool TraceErrors = true;
        internal static bool TraceIO = false;
        internal static int Port = 8000;
        /// <summary>
        /// Matched case-insensitively against all arguments joined by spaces; a single hit anywhere
        /// selects named-switch parsing in ReadParams, otherwise the positional format is assumed.
        /// </summary>
        private static Regex ParamRegex = new Regex(@"-Port:|-CloseSession:|-CloseCalcExe:|-TraceErrors:|-TraceIO:|-RunClient:|-Hide:|-TEMP_Dir:", RegexOptions.IgnoreCase);
        /// <summary>
        /// Set only by -TEMP_Dir:, and it always ends with a backslash when non-empty;
        /// SF.CalcExeDiskCache builds its folder from it.
        /// </summary>
        internal static string TempDir;
        static bool RunClient = false;
        /// <summary>
        /// Exceptions keeps exception objects that become text only in SaveErrorLog or GetReport;
        /// Log holds the text lines that are finally written.
        /// </summary>
        static List<Exception> Exceptions = new List<Exception>();
        static List<string> Log = new List<string>();

        /// <summary>
        /// Hlavný bod vstupu pre aplikáciu.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Adds a summary of any exception that no handler catches to Log, and queues the
                // exception object for the report.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // GetCommandLineArgs puts the executable path in element 0, which is why the
                // positional branch of ReadParams starts at args[1].
                ReadParams(Environment.GetCommandLineArgs());

                if (RunClient)
                    Application.Run(new TCalcExeClient());
                else
                    Application.Run(new TCalcExe());
            }
            catch (Exception E)
            {
                Exceptions.Add(E);
            }
            finally
            {
                // Runs however Main ends, so the log file is written after a normal close as well
                // as after a caught exception.
                SaveReport();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs UE)
        {
            lock (Log)
            {
                Log.Add("Unhandled exception occured: " + UE.ToString());
                // IsTerminating tells whether the runtime ends the process once this handler
                // returns.
                Log.Add(UE.IsTerminating ? "Application is terminating" : "Application can continue");
                Log.Add("=======================================================================================================");
                Log.Add("");
            }
            Exceptions.Add(UE.ExceptionObject as Exception);
        }

        /// <summary>
        /// Expands every queued exception, plus one level of inner exception, into Log; then writes
        /// Log to a new file and empties it.
        /// </summary>
        static void SaveErrorLog()
        {
            foreach (Exception E in Exceptions)
            {
                LogException(E);
                if (E.InnerException != null)
                    LogException(E.InnerException);
            }

            // This local TempDir hides the field, so reports go under Constants.UserDataFolder
            // whatever -TEMP_Dir was given.
            string TempDir = Constants.UserDataFolder + @"\" + @"DesignFormsCalcExe_Reports";
            if (!Directory.Exists(TempDir))
                Directory.CreateDirectory(TempDir);

            // The name carries a timestamp to the second, so two saves within the same second
            // target the same path.
            string ReportPath = TempDir + @"\" + "CalcExe_ErrorLog_" + DateTime.Now.ToString(@"yyyy_MM_dd_HH_mm_ss") + ".log";

            lock (Log)
            {
                // No file is created when nothing was logged; clearing afterwards keeps a later
                // save from writing the same lines again.
                if (Log.Count > 0)
                {
                    File.WriteAllLines(ReportPath, Log.ToArray());
                    Log.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the log as one newline-joined string without clearing it; each call appends the
        /// queued exceptions to Log again before joining.
        /// </summary>
        public static string GetReport()
        {
            string Result;

            foreach (Exception E in Exceptions)
            {
                LogException(E);
                if (E.InnerException != null)
                    LogException(E.InnerException);
            }

            lock (Log)
                Result = string.Join("\n", Log.ToArray());

            return Result;
        }

        /// <summary>
        /// Adds the message, the stack trace and a separator. Only exceptions of exactly type
        /// OutOfMemoryException, not its subclasses, also get the source, the target method and
        /// memory figures.
        /// </summary>
        static void LogException(Exception E)
        {
            lock (Log)
            {
                Log.Add("Exception message: " + E.Message);
                Log.Add("StackTrace: " + E.StackTrace);

                if (E.GetType() == typeof(OutOfMemoryException))
                {
                    Log.Add($"Caused by: {E.Source} : {E.TargetSite}");
                    Log.Add($"Total allocated memory in kilobytes: ");
                    // Both figures are divided by 1024; for example, 5,242,880 bytes appear as
                    // 5120.
                    Log.Add($"By garbage collector: {GC.GetTotalMemory(false) / 1024}");
                    Log.Add($"By system diagnostics: {System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 / 1024}");
                }
                Log.Add("");
                Log.Add("-------------------------------------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Named format: each argument has the form -Name:value, split at the first colon and with
        /// the name uppercased; for example, -port:8005 gives Name -PORT and sets Port to 8005.
        /// Boolean switches become true only for the exact value 1. Arguments without a colon, or
        /// with an unknown name, are skipped.
        /// </summary>
        private static void ReadParams(string[] args)
        {
            if (ParamRegex.IsMatch(string.Join(" ", args)))
            {
                foreach (string Arg in args)
                {
                    int Delim = Arg.IndexOf(":");
                    // Delim > 0 gives an empty name to arguments with no colon or a leading colon,
                    // so they fall to default.
                    string Name = Delim > 0 ? Arg.Substring(0, Delim).ToUpper() : "";

                    switch (Name)
                    {
                        case @"-PORT":
                            // Convert.ToInt32 throws on non-numeric text, and Main's catch records
                            // that exception.
                            Port = Convert.ToInt32(Arg.Substring(Arg.IndexOf(":") + 1));
                            break;
                        case @"-CLOSESESSION":
                            CloseSessions = Arg.Substring(Arg.IndexOf(":") + 1) == "1";
                            break;
                        case @"-CLOSECALCEXE":
                            CloseCalcExe = Arg.Substring(Arg.IndexOf(":") + 1) == "1";
                            break;
                        case @"-TRACEERRORS":
                            TraceErrors = Arg.Substring(Arg.IndexOf(":") + 1) == "1";
                            break;
                        case @"-TRACEIO":
                            TraceIO = Arg.Substring(Arg.IndexOf(":") + 1) == "1";
                            break;
                        case @"-HIDE":
                            HideWindow = Arg.Substring(Arg.IndexOf(":") + 1) == "1";
                            break;
                        case @"-RUNCLIENT":
                            RunClient = Arg.Substring(Arg.IndexOf(":") + 1) == "1";
                            break;
                        case @"-TEMP_DIR":
                            // Removes surrounding spaces and quotes and appends a trailing
                            // backslash, so "C:\Work" becomes C:\Work\ and callers can append
                            // folder names directly.
                            TempDir = Arg.Substring(Arg.IndexOf(":") + 1).Trim().Trim('"');
                            if (!string.IsNullOrEmpty(TempDir) && TempDir[TempDir.Length - 1] != '\\')
                                TempDir += @"\";
                            break;

                        default:
                            continue;
                    }


                }
            }
            else
            {   // Call from Old-School XDR ! pre xdr1.5
                // Positional format: args[1] is the port, and args[2] and args[3] are compared
                // case-insensitively with TRUE. For example, CalcExe.exe 8001 false true gives
                // port 8001, CloseSessions false and CloseCalcExe true. Missing positions keep
                // 8000, true and false.
                Port = args.Length > 1 ? Convert.ToInt32(args[1]) : 8000;
                CloseSessions = args.Length > 2 ? args[2].ToUpper() == "TRUE" : true;
                CloseCalcExe = args.Length > 3 ? args[3].ToUpper() == "TRUE" : false;
            }
        }

        /// <summary>
        /// Appends a numbered block (#0, #1, …) of one session's errors, or nothing when
        /// TraceErrors is off or the bag is empty. The numbering follows the bag's enumeration
        /// order, which ConcurrentBag does not tie to insertion order.
        /// </summary>
        public static void LogSessionErrors(string szSessionId, ref ConcurrentBag<string> Errors)
        {
            if (!TraceErrors || Errors.Count == 0)
                return;
            lock (Log)
            {
                Log.Add("Session errors summary:");
                Log.Add("Session ID: " + szSessionId);
                Log.Add("Errors Count: " + Errors.Count.ToString());
                Log.Add("Error List: ");

                long Num = 0;
                foreach (var Err in Errors)
                    Log.Add("#" + (Num++).ToString() + ": " + Err);

                Log.Add("-------------------------------------------------------------------------------------------------------");
                Log.Add("");
            }
        }

        /// <summary>
        /// Public way to write the report file; Main's finally block also calls it.
        /// </summary>
        public static void SaveReport()
        {
            SaveErrorLog();
        }

        /// <summary>
        /// Writes the exception straight into Log instead of queuing it in Exceptions; its inner
        /// exception is not logged here.
        /// </summary>
        public static void ExceptionAdd(Exception E)
        {
            LogException(E);
        }
    }
}
