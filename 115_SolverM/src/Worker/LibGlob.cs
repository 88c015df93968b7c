/*
 * Global state and helpers for the worker process. LibGlob holds process-wide objects (arguments,
 * calculation data, string table manager, pro file, graph manager) and routes errors and messages
 * to a headless reporter: Serilog plus SolverMc.Ui, and, for ShowMsg only, a blocking native or
 * external dialog with a console fallback. Its nested ExceptionLogger queues exceptions for a
 * background thread that appends them to a per-job error file. ManagerData, ManagerPar and
 * LibGrafPar collect graph samples per parameter index, keep running maxima for the axes and
 * export semicolon-delimited CSV text, while LibGraf reads units from the pro file before creating
 * its ManagerData. LibMyConvert converts between enums, strings and zero-terminated fixed byte
 * buffers with a language-dependent encoding.
 */
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Solver;
using Solver.JSON;

namespace SolverM.Worker
{
    /// <summary>
    /// All members are static, so a value set here is seen by every caller and thread in the
    /// process; none of these fields or properties is guarded by a lock.
    /// </summary>
    public static class LibGlob
    {
        // output logu processu SolverExe a manager threadu
        public static LogFile log_file;
        // Input Arguments
        public static InputArguments Arguments;
        // Dat Ext from Pro file
        private static LibFileDataEE _data_ee;
        public static IntPtr FORM_parentWindow = IntPtr.Zero;

        #region Headless platform abstraction (feature/headless C# SolverM.Worker)
        // Win32 MessageBoxW na windows targetu bez referencí na System.Windows.Forms
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int MessageBoxW(IntPtr hWnd, string text, string caption, uint type);

        /// <summary>
        /// Win32 MessageBox style bits, ORed together in ShowMsg: a single OK button, the
        /// information icon, and flags that bring the box to the foreground and keep it above other
        /// windows.
        /// </summary>
        private const uint MB_OK = 0x00000000;
        private const uint MB_ICONINFORMATION = 0x00000040;
        private const uint MB_SETFOREGROUND = 0x00010000;
        private const uint MB_TOPMOST = 0x00040000;
        #endregion
        // produre for writing to .csv file for debug purposes
        public static void DEBUG_WRITE_LINE(string procedura, string line1, string line2)
        {
            // Builds one row of the form "timestamp ; procedure ; line1 ; line2", with the
            // timestamp in the current culture's format, and hands it to DEBUG_WRITE_LINE_ONE,
            // which opens and appends to the file on every call.
            DEBUG_WRITE_LINE_ONE(System.DateTime.Now.ToString() + " ; " + procedura + " ; " + line1 + " ; " + line2);
        }

        public static void ExceptionSM(Exception ex)
        {
            // The first call here runs ExceptionLogger's static constructor, so LibGlob.Arguments
            // must already be set when the first exception is reported.
            LibGlob.ExceptionLogger.ExceptionSM(ex);
        }

        /// <summary>
        /// Producer/consumer logger: any thread may enqueue through ExceptionSM, and a single
        /// background thread started by the static constructor drains the queue and writes each
        /// entry.
        /// </summary>
        public static class ExceptionLogger
        {
            private static readonly ConcurrentQueue<Exception> _exceptionQueue = new ConcurrentQueue<Exception>();
            /// <summary>
            /// Auto-reset event: several Set calls made before the logging thread waits wake it
            /// only once, which is why the consumer drains the whole queue on every wake-up.
            /// </summary>
            private static readonly AutoResetEvent _logSignal = new AutoResetEvent(false);
            private static readonly string _logFilePath;
            /// <summary>
            /// Volatile, so the logging loop sees the false value that StopLogging writes from
            /// another thread.
            /// </summary>
            private static volatile bool _isRunning = true;

            /// <summary>
            /// Runs once, on first use of the class. It needs Arguments.work_dir and
            /// Arguments.name, and builds a path such as work_dir/name.SOLVER_ERR. If it throws,
            /// the runtime raises TypeInitializationException, and every later use of
            /// ExceptionLogger fails the same way.
            /// </summary>
            static ExceptionLogger()
            {
                // Získání cesty k logovacímu souboru
                _logFilePath = Path.Combine(LibGlob.Arguments.work_dir, LibGlob.Arguments.name + ".SOLVER_ERR");

                // Spuštění background vlákna pro zpracování logování
                Thread loggingThread = new Thread(ProcessLogQueue) { IsBackground = true };
                // A background thread does not keep the process alive, so entries still queued
                // when the process exits are not written.
                loggingThread.Start();
            }

            public static void ExceptionSM(Exception ex)
            {
                // The exception is enqueued before the event is signalled, so the woken thread
                // always finds it in the queue.
                _exceptionQueue.Enqueue(ex);
                _logSignal.Set(); // Upozorní logovací vlákno, že je k dispozici nový výjimka
            }

            private static void ProcessLogQueue()
            {
                while (_isRunning)
                {
                    _logSignal.WaitOne(); // Čekání na signál o nové výjimce

                    // Drains everything queued since the last wake-up, including exceptions added
                    // while earlier ones were being written.
                    while (_exceptionQueue.TryDequeue(out Exception ex))
                    {
                        try
                        {
                            bool fileExists = File.Exists(_logFilePath);
                            // The file is reopened for every entry: appended to if it exists,
                            // created otherwise. It is not held open between entries. The encoding
                            // comes from GetEncoding, which ignores the language.
                            using (StreamWriter writer = new StreamWriter(_logFilePath, fileExists, LibMyConvert.GetEncoding(LibGlob.Arguments.lang)))
                            {
                                string message = ex.Message;
                                // StackTrace is null for an exception that was created but never
                                // thrown, so placeholder text is written instead.
                                string stackTrace = ex.StackTrace ?? "Stack trace není dostupný.";

                                // The timestamp uses a fixed yyyy-MM-dd HH:mm:ss pattern,
                                // independent of culture.
                                writer.WriteLine($"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Chyba: {message}");
                                writer.WriteLine("Stack trace: " + stackTrace);

                                // The error is also streamed over TCP, but only when calculation
                                // data exists and its active form implements ITcpLibCalculation. A
                                // null calculation_data short-circuits through the ?. operator and
                                // skips the send.
                                if (LibGlob.calculation_data?.form_active is ITcpLibCalculation obj)
                                {
                                    // The message id is the enum's start value plus the offset of
                                    // the TCP error message.
                                    int startMsg = (int)eStartUserMessageId.START_FIRST_MESSAGE + (int)eGuiUserMessage.SM_TCP_ERROR;
                                    // The string lengths passed here are character counts of the
                                    // message and the stack trace, supplied next to the strings
                                    // themselves.
                                    LibParCommunication.SM_StreamLocError(new LibEventSolverApiArgs(
                                        (int)eTcpMessageType.TCP_ERROR,
                                        0, 0, 0, 0L, 0L, 0, 0,
                                        startMsg,
                                        0.0, 0.0,
                                        message.Length,
                                        stackTrace.Length,
                                        message,
                                        stackTrace
                                    ));
                                }
                            }
                        }
                        catch (Exception logEx)
                        {
                            // Volitelně: log logovacího subsystému
                            Console.WriteLine("Chyba při zápisu do logu: " + logEx.Message);
                        }
                    }
                }
            }

            // Volitelně: zastavení loggingu, pokud bude potřeba
            public static void StopLogging()
            {
                // The flag is cleared before the signal, so the woken thread finishes its current
                // drain and then leaves the loop. Exceptions reported after this are still
                // enqueued, but nothing writes them.
                _isRunning = false;
                _logSignal.Set(); // Probudí vlákno, aby ukončilo běh
            }
        }

 

        // procedure for writing 
        public static void DEBUG_WRITE_LINE_ONE(string line)
        {
            // Path.Combine with a single argument returns it unchanged, so this is a fixed path.
            // If that directory does not exist, the StreamWriter throws and the exception reaches
            // the caller.
            string fileName = Path.Combine(@"C:\TEMP\DEBUG.csv");
            bool fileExists = File.Exists(fileName);
            // Písmo Courier New
            using (StreamWriter writer = new StreamWriter(fileName, fileExists, Encoding.Default))
            {
                // Strips tabs, CR and LF so each call writes exactly one physical line; for
                // example "a\tb\r\nc" is written as "abc".
                string line_regex = Regex.Replace(line, @"\t|\n|\r", "");
                writer.WriteLine(line_regex);
            }
        }

 

        // Calculation data
        public static LibCalculactionData calculation_data { get; set; }

        // Manager for String Table from Exe or OcxXml file
        public static ManagerStrings manager_string_table { get; set; }
        public static string LoadString(int MessageId, out string type)
        {
            // These overloads delegate to manager_string_table, which must be assigned first;
            // while it is null they throw NullReferenceException.
            return manager_string_table.LoadString(MessageId, out type);
        }
        public static string LoadString(int MessageId)
        {
            return manager_string_table.LoadString(MessageId);
        }
        public static string LoadString(eStringTable start_index, int key)
        {
            // The string id is the numeric value of start_index plus key. For example, a start
            // index of 1000 and key 5 look up id 1005.
            return manager_string_table.LoadString((int)start_index + key);
        }
        public static eErrorType LoadErrorType(eStringTable start_index, int key)
        {
            return manager_string_table.LoadErrorType((int)start_index + key);
        }

        /// <summary>
        /// Fallback overload: any failure, including an unset manager_string_table or an unknown
        /// id, returns default_string unchanged.
        /// </summary>
        public static string LoadString(eSolverStringsXml string_id, string default_string)
        {
            string res = default_string;
            try
            {
                // Resolves to the single-argument eSolverStringsXml overload below, which has no
                // fallback of its own.
                res = LibGlob.LoadString(string_id);
            }
            catch (Exception)
            {

            }
            return res;
        }
        public static string LoadString(eSolverStringsXml string_id)
        {
            string iReturn = manager_string_table.LoadString(string_id);

            return iReturn;
        }

 

        // Dat Ext from Pro file
        public static LibFileDataEE data_ee
        {
            // Created lazily on first read. Assigning null makes the next read create a fresh
            // LibFileDataEE, so this getter never returns null.
            get
            {
                if (_data_ee == null)
                {
                    _data_ee = new LibFileDataEE();
                }
                return _data_ee;
            }
            set
            {
                _data_ee = value;
            }
        }

 

        public static T ParseEnum<T>(string value)
        {
            // Case-insensitive, unlike LibMyConvert.ToEnum. An unknown name throws
            // ArgumentException.
            return (T)Enum.Parse(typeof(T), value, true);
        }
        // Sort Graphs
        public static LibGraf graf_new { get; set; }
        // List LibDynInfoData
        public static List<LibDynInfoData> ListDynInfo { get; set; }
        // LibFilePro
        public static LibFilePro pro { get; set; }
        // Message from Page
        public static List<string> ListPageMessage { get; set; }
        // Incremental number
        public static long INCR { get; set; }
        ///// <summary>
        ///// Init Runcalculation data
        ///// </summary>
        public static void Init()
        {
            // Resets only the increment counter; every other static member keeps its value.
            INCR = 0;
        }

 

        public static string SET_UKLADAT_DATA_GRAFU = "UNKNOWN";
        /// <summary>
        /// Shared between the argument writers and CopyFolder: CopyFolder uses the index from the
        /// most recent WriteArgs or WriteArgsGuid call, so its folder suffix matches that argument
        /// file's number only when the write happens first.
        /// </summary>
        public static int ARG_BEG_END_FILE_INDEX = 0;
        // Arguments for exe
        public static void WriteArgs(string[] args, string destFolder, string file)
        {
            // Vytvoření složky, pokud neexistuje
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }

            // The next number is the count of files matching the prefix plus one; for example,
            // three existing "run*.txt" files produce index 4 and "run_000004.txt". Any other .txt
            // file whose name starts with the prefix is counted as well.
            ARG_BEG_END_FILE_INDEX = Directory.GetFiles(destFolder, file + "*.txt").Length + 1;
            string name_file = file + "_" + ARG_BEG_END_FILE_INDEX.ToString("D6") + ".txt";

            // Opened in append mode, so if a file with this name already exists, the arguments are
            // added after its contents. Each argument is written on its own line.
            using (StreamWriter writer = new StreamWriter(Path.Combine(destFolder, name_file), true))
            {
                foreach (string str in args)
                {
                    writer.WriteLine(str);

                }
            }
        }

        public static int WriteArgsGuid(string[] args, string destFolder, string guid)
        {
            // Vytvoření složky, pokud neexistuje
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }

            // Matches files named "<number>.<guid>.arg" for this guid only, so each guid keeps its
            // own numbering sequence.
            string file = "*." + guid + ".arg";

            ARG_BEG_END_FILE_INDEX = Directory.GetFiles(destFolder, file).Length + 1;
            // For example, two existing arg files for the guid give index 3 and the name
            // "000003.<guid>.arg".
            string name_file = ARG_BEG_END_FILE_INDEX.ToString("D6") + "." + guid + ".arg";

            using (StreamWriter writer = new StreamWriter(Path.Combine(destFolder, name_file), true))
            {
                foreach (string str in args)
                {
                    writer.WriteLine(str);

                }
            }

            // Returns the same index that is now stored in ARG_BEG_END_FILE_INDEX.
            return ARG_BEG_END_FILE_INDEX;
        }

        public static void CopyFolder(string sourceFolder, string destFolder, string subfolder)
        {
            // For example, subfolder "in" with index 4 produces the folder name "in_000004" under
            // destFolder.
            string folderName = subfolder + "_" + ARG_BEG_END_FILE_INDEX.ToString("D6");

            string path = Path.Combine(destFolder, folderName);

            CopyFolderX(sourceFolder, path);
        }

        /// <summary>
        /// Recursive copy. The destination is first deleted with all its contents and then
        /// recreated, so nothing left from an earlier copy survives.
        /// </summary>
        public static void CopyFolderX(string sourceFolder, string destFolder)
        {
            try
            {
                if (Directory.Exists(destFolder))
                {
                    Directory.Delete(destFolder, true);
                }

                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }

                string[] files = Directory.GetFiles(sourceFolder);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    // A file that fails to copy is skipped silently, and copying continues with
                    // the rest.
                    try
                    {
                        File.Copy(file, dest, true);
                    }
                    catch
                    {

                    }
                }

                string[] folders = Directory.GetDirectories(sourceFolder);
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    // Each nested call has its own try block, so an error inside one subfolder is
                    // reported there and its sibling folders are still copied.
                    CopyFolderX(folder, dest);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through the headless message path and are not rethrown, so
                // the caller cannot tell that the copy failed.
                LibGlob.MessageBoxShowException("LibGlob.CopyFolder", ex);
            }
        }
        // Prevod textu1 to double
        public static float MyConvertToFloat(string s)
        {
            float iR;
            // Parses with the invariant culture, so "1.5" gives 1.5 under any locale. Null or
            // unparsable text yields 0.
            if (!float.TryParse(s, System.Globalization.NumberStyles.Any,
                                   System.Globalization.CultureInfo.InvariantCulture,
                                   out iR))
            {
                iR = 0;
            }
            return iR;
        }
        // Spojeni adresar
        public static string SpojAdresar(string cesta, string soubor_nebo_adresar)
        {
            return Path.Combine(cesta, soubor_nebo_adresar);
        }
        #region AktulniDialog

        // Application is Dialog
        /// <summary>
        /// True: Pokud aplikace je dialog
        /// </summary>
        public static bool IsDialog { get; set; }
        #endregion

        #region Jmeno Solveru

        // Upravy 2024-03-07
        // Nove jmeno solveru 
        public static string GetNameSolverDlgBasic()
        {
            // The suffix is "32" or "64" depending on whether the process is 32-bit or 64-bit.
            string iPlatformIndex = "?";
            string iNazevSolveru = "";
            switch (GetPlatform())
            {
                case ePlatform.x86:
                    iPlatformIndex = "32";
                    break;
                case ePlatform.x64:
                    iPlatformIndex = "64";
                    break;
            }
            // Without calculation data the fixed name "FE Solver " is used. Otherwise the name
            // comes from the string table with "..." replaced by a space, so a loaded "Name..."
            // followed by the platform suffix becomes "Name 64".
            if (LibGlob.calculation_data != null)
            {
                // Nazev Solveru obsahuje aktualni verzi
                iNazevSolveru = LibGlob.LoadString(eSolverStringsXml.BSOLV_IDS_X_0104); //SolverE
                iNazevSolveru = iNazevSolveru.Replace("...", " ");
            }
            else
            {
                iNazevSolveru = "FE Solver ";
            }
            iNazevSolveru += iPlatformIndex;
            return iNazevSolveru;
        }

        public static string GetNameSolverDlg()
        {
            // Nazev Solveru obsahuje aktualni verzi 
            return GetNameSolverDlgBasic() + " bit.";
        }
        public static string GetNameSolverDlgExt(string caption)
        {
            string iNazevSolveru = GetNameSolverDlgBasic();
            // The separator and caption are appended only for a non-empty caption; "" leaves just
            // the basic name.
            if (caption != "")
            {
                iNazevSolveru += " - " + caption;
            }
            return iNazevSolveru;
        }
        #endregion

        #region Windows system

        /// <summary>
        /// Zjisitni platnfomy
        /// </summary>
        /// <returns>Platform .NET</returns>
        public static ePlatform GetPlatform()
        {
            ePlatform iReturn;
            // Reflects the bitness of the current process, not of the operating system.
            if (Environment.Is64BitProcess)
            {
                iReturn = ePlatform.x64;
            }
            else
            {
                iReturn = ePlatform.x86;
            }
            return iReturn;
        }
        #endregion

        #region MessageBox

        /// <summary>
        /// Globalni message box - headless: log + SolverMc.Ui, zadne WinForms.
        /// </summary>
        private static void HeadlessReport(string caption, string message, SolverMc.UiIcon icon)
        {
            // The two tries are independent, so a logger failure does not stop the UI notification
            // and a UI failure does not undo the log entry. Error and Warning map to the matching
            // log levels, and every other icon maps to Information.
            try
            {
                if (icon == SolverMc.UiIcon.Error)
                {
                    Serilog.Log.Error("{Caption}: {Message}", caption, message);
                }
                else if (icon == SolverMc.UiIcon.Warning)
                {
                    Serilog.Log.Warning("{Caption}: {Message}", caption, message);
                }
                else
                {
                    Serilog.Log.Information("{Caption}: {Message}", caption, message);
                }
            }
            catch
            {
                // logger nemusi byt inicializovan
            }
            try
            {
                SolverMc.Ui.Notify(message, caption, icon);
            }
            catch
            {
                // SolverMc.Ui nemusi byt inicializovany
            }
        }

        public static void MessageBoxShowException(Exception ex)
        {
            MessageBoxShowException("", ex);
        }

        /// <summary>
        /// The caption is always "Exception". A non-empty OurMessage is placed before the exception
        /// text with a blank line between them; an empty one leaves only ex.Message.
        /// </summary>
        public static void MessageBoxShowException(string OurMessage, Exception ex)
        {
            string caption = "Exception";
            string message = "";
            if (OurMessage == "")
            {
                message = ex.Message;
            }
            else
            {
                message = OurMessage + "\n\n" + ex.Message;
            }
            MessageBoxShowError(message, caption);
        }

        public static void MessageBoxShowError(string message)
        {
            // Caption bude ziskan automaticky z exe
            MessageBoxShowError(message, "");
        }

        /// <summary>
        /// Takes (message, caption) in that order, while MessageBoxShowInformation takes (caption,
        /// message). An empty caption is replaced by "Error".
        /// </summary>
        public static void MessageBoxShowError(string message, string caption)
        {
            if (caption == "")
            {
                caption = "Error";
            }
            HeadlessReport(caption, message, SolverMc.UiIcon.Error);
        }

        public static void ShowArgsTRACE(string[] args, string form_name)
        {
            // Lists each argument in single quotes on its own line under the form name, and
            // reports the result as information with the caption "ShowArgsTRACE".
            string message = "Form Name Args: " + form_name + "\n\n";
            foreach (string ret in args)
            {
                message += " '" + ret + "'\n";
            }
            MessageBoxShowInformation(nameof(ShowArgsTRACE), message);
        }

        public static void ShowArgsTRACE(string form_name)
        {
            // Uses the original command-line arguments stored in Arguments, which must be set
            // before this is called.
            ShowArgsTRACE(LibGlob.Arguments.ARGS_puvodni, form_name);
        }

        public static void MessageBoxShowInformation(string message)
        {
            // Caption bude ziskan automaticky z exe
            MessageBoxShowInformation("Information", message);
        }

        public static void MessageBoxShowInformation(string caption, string message)
        {
            HeadlessReport(caption, message, SolverMc.UiIcon.Info);
        }

        /// <summary>
        /// Only reports the text as a warning with the caption "Question"; it does not wait for an
        /// answer and always returns 0.
        /// </summary>
        public static short ShowErrorYesNo(string message)
        {
            // Caption bude ziskan automaticky z exe
            // volano z rozhrani - bez okna neni konec
            HeadlessReport("Question", message, SolverMc.UiIcon.Warning);
            return 0;
        }

        /// <summary>
        /// The only blocking message in this class: it logs first and then shows a dialog or
        /// console prompt, waiting until the user dismisses it.
        /// </summary>
        public static void ShowMsg(string caption, string message)
        {
            HeadlessReport(caption, message, SolverMc.UiIcon.Info);

            // On Windows the method returns after this block in every case. The native box appears
            // only in an interactive session, and the Linux and console paths are never tried
            // there.
            if (OperatingSystem.IsWindows())
            {
                if (Environment.UserInteractive)
                {
                    MessageBoxW(IntPtr.Zero, message, caption,
                        MB_OK | MB_ICONINFORMATION | MB_SETFOREGROUND | MB_TOPMOST);
                }
                return;
            }

            // Linux/macOS: UI pres zenity, jinak xmessage
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) ||
                !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WAYLAND_DISPLAY")))
            {
                // zenity is tried first, then xmessage. The first one that starts is waited on,
                // and its exit ends the method.
                foreach (string cmd in new[] { "zenity", "xmessage" })
                {
                    try
                    {
                        var psi = new ProcessStartInfo(cmd);
                        if (cmd == "zenity")
                        {
                            // ArgumentList passes each value as a separate argument, so spaces or
                            // quotes in the caption or message are not split by a shell.
                            psi.ArgumentList.Add("--info");
                            psi.ArgumentList.Add("--title=" + caption);
                            psi.ArgumentList.Add("--text=" + message);
                        }
                        else
                        {
                            psi.ArgumentList.Add("-center");
                            psi.ArgumentList.Add(caption + "\n\n" + message);
                        }
                        using (Process p = Process.Start(psi))
                        {
                            // Process.Start can return null; in that case the loop moves on to the
                            // next tool.
                            if (p != null)
                            {
                                p.WaitForExit();
                                return;
                            }
                        }
                    }
                    catch
                    {
                        // zenity/xmessage neni - zkusit dalsi
                    }
                }
            }

            // Posledni rezerva - konzole
            try
            {
                // Console fallback, used only when stdin is not redirected; it then blocks until a
                // line is read.
                if (!Console.IsInputRedirected)
                {
                    Console.Error.WriteLine("*** " + caption + ": " + message);
                    Console.Error.WriteLine("*** Pokracovani po stisku ENTER ***");
                    Console.ReadLine();
                }
            }
            catch
            {
                // bez konzoly
            }
        }

        // Zpracovani DYNAMIC_INFO
        public static short AddDynInfo(LibEventSolverApiArgs e)
        {
            LibDynInfoData iObj;
            // Short1 == -1 starts a new dynamic analysis by replacing the list; that event itself
            // adds no entry.
            if (e.Short1 == -1)
            {
                // Dynamicka analyza - zaciname znovu
                ListDynInfo = new List<LibDynInfoData>();
            }
            else
            {
                if (ListDynInfo == null)
                {
                    ListDynInfo = new List<LibDynInfoData>();
                }
                // Chybi nektere informace - chybi k proudu
                while (e.Short2 > ListDynInfo.Count + 1)
                {
                    iObj = new LibDynInfoData(ListDynInfo.Count + 1, 0d, false);
                    ListDynInfo.Add(iObj);
                }
                // Nova info
                iObj = new LibDynInfoData(e.Short2, e.Value, true);
                ListDynInfo.Add(iObj);
            }
            // The return value is always 0.
            return 0;
        }

        public static void MessageBoxShowWarning(string message, string caption)
        {
            // An empty caption is replaced by "Warning".
            if (caption == "")
            {
                caption = "Warning";
            }
            HeadlessReport(caption, message, SolverMc.UiIcon.Warning);
        }

        public static void MessageBoxShowWarning(string message, int No)
        {
            string caption;
            // For example, No = 5 gives the caption "Warning No. 5"; 0 gives plain "Warning".
            if (No != 0)
            {
                caption = "Warning No. " + No.ToString();
            }
            else
            {
                caption = "Warning";
            }
            MessageBoxShowWarning(message, caption);
        }
        #endregion
    }

    /// <summary>
    /// Trida pro barvu hodnoty parametru
    /// </summary>
    public class ParColor
    {
        public eVector_u_fi par { get; set; }
        public bool is_show_graph { get; set; }
        public eParameter typ_parameter { get; set; }

        public ParColor(eVector_u_fi p_par,
                        bool p_show)
        {
            this.par = p_par;
            this.is_show_graph = p_show;

            // The parameter group is derived once here, so assigning par later does not update
            // typ_parameter.
            typ_parameter = LibMyConvert.GetTypParameter(par);
        }
    }

    /// <summary>
    /// Trida pro manager dat o parametrech
    /// </summary>
    public class ManagerData
    {
        public Dictionary<int, ManagerPar> dictionary_manager_par { get; set; }

        public int count_all { get; set; }
        public ParColor[] arr_par_color { get; set; }
        // Vsechny data
        public List<LibGrafPar> list_par_glob { get; set; }

        // X, je pro vsechny stejna
        public int max_axis_x { get; set; }

        // Modified for 11 parameters, first 3 according to U, second 3...
        public float max_axis_y_u { get; set; }
        public float max_axis_y_fi { get; set; }

        public bool IsExistFileSolverExeCalculationXml { get; set; }
        public ManagerData()
        {
            this.IsExistFileSolverExeCalculationXml = false;

            this.list_par_glob = new List<LibGrafPar>();

            this.dictionary_manager_par = new Dictionary<int, ManagerPar>();
            // One manager per parameter index from the first (u) up to 7; Add indexes this dictionary
            // directly, so data.par must fall within this range.
            for (int i = (int)eVector_u_fi.u; i < 8; i++)
            {
                this.dictionary_manager_par[i] = new ManagerPar(i);
            }

            // Eight entries, where entry i is built from (eVector_u_fi)i, and all start with their
            // graph hidden.
            this.arr_par_color = GetArrParColor();

            this.max_axis_x = 0;
            this.max_axis_y_u = 0;
            this.max_axis_y_fi = 0;

            this.count_all = 0;
        }


        public bool[] GetArrShowGraph()
        {
            // Copies the visibility flags of arr_par_color into a fixed array of eight.
            bool[] arr = new bool[8];
            for (int i = 0; i < arr_par_color.Length; i++)
            {
                arr[i] = arr_par_color[i].is_show_graph;
            }
            return arr;
        }
        private ParColor[] GetArrParColor()
        {
            ParColor[] arr = new ParColor[8];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = new ParColor((eVector_u_fi)i, false);
            }
            return arr;
        }
        public bool IsShowGraph(eParameter u_fi)
        {
            for (int i = 0; i < arr_par_color.Length; i++)
            {
                // True as soon as any visible parameter belongs to the requested group
                // (displacement or rotation).
                if (arr_par_color[i].is_show_graph &&
                    arr_par_color[i].typ_parameter == u_fi)
                {
                    return true;
                }
            }
            return false;
        }

        public void SaveToCvs()
        {
            string allString = GetAllLineString();
            if (allString.Length > 0)
            {
                // Numbers the export by counting existing "*.csv_*" files in the current working
                // directory; for example, two existing files give the suffix "_3". The file name
                // is relative, so it is written to the working directory, and nothing is written
                // when there is no data.
                int count = new DirectoryInfo(Directory.GetCurrentDirectory())
                    .GetFiles("*.csv_*", SearchOption.TopDirectoryOnly).Length;
                // Create file
                File.WriteAllText(
                    LibGlob.data_ee.name + ".csv_" +
                    (count + 1).ToString(),
                    allString);
            }
        }

        public void DataClean()
        {
        }

        public string GetAllLineString()
        {
            string allString = "";
            if (this.list_par_glob.Count > 0)
            {
                int i = 0;
                foreach (LibGrafPar item in this.list_par_glob)
                {
                    if (i++ == 0)
                    {
                        // The header is taken from the first item only, followed by one line per
                        // item, all separated by Environment.NewLine.
                        allString += item.GetLineHeader() + Environment.NewLine;
                    }
                    allString += item.GetLineString() + Environment.NewLine;
                }
            }
            return allString;
        }

        public void Add(LibGrafPar data)
        {
            // The counter is incremented before it is used, so ids start at 1 and stay unique
            // across all parameters, not per parameter.
            this.count_all++;
            // Id ma byt pres vsechny parametry
            data.id = this.count_all;
            this.list_par_glob.Add(data);
            // howMax is the running maximum of this one parameter, not of data.value.
            float howMax = this.dictionary_manager_par[data.par].Add(data);

            // X, je pro vsechny stejxne
            this.max_axis_x = this.dictionary_manager_par[data.par].count;

            // Update max_axis_y
            switch ((eVector_u_fi)data.par)
            {
                // U
                case eVector_u_fi.ux:
                case eVector_u_fi.uy:
                case eVector_u_fi.uz:
                case eVector_u_fi.u:
                    {
                        if (this.max_axis_y_u < howMax)
                        {
                            this.max_axis_y_u = howMax;
                        }
                        break;
                    }
                // FI
                case eVector_u_fi.fix:
                case eVector_u_fi.fiy:
                case eVector_u_fi.fiz:
                case eVector_u_fi.fi:
                    {
                        if (this.max_axis_y_fi < howMax)
                        {
                            this.max_axis_y_fi = howMax;
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Trida pro manager dat o parametru
    /// </summary>
    public class ManagerPar
    {
        // Hodnoty vypcoty pro parametr
        // Vsechny data
        public List<LibGrafPar> list_par { get; set; }
        // Data pro 2 predeslé values for drawing line
        public List<LibGrafPar> list_par_2 { get; set; }

        // Parametr
        public int par { get; set; }
        // Pocet dat
        public int count { get; set; }
        // Max hodnota
        public float value_max { get; set; }
        // Hodnoty pred 2 value
        public LibGrafPar graf_par_before { get; set; }
        // Hodnoty pred 2 value
        public LibGrafPar graf_par_last { get; set; }
        /// <summary>
        /// The constructor fills the two-slot window with blank objects and adds one seed entry
        /// carrying this par and default values. So count starts at 1, and value_max, starting at
        /// 0, is never below 0.
        /// </summary>
        public ManagerPar(int p_par)
        {
            this.par = p_par;
            this.count = 0;
            this.value_max = 0;
            this.list_par = new List<LibGrafPar>();
            this.list_par_2 = new List<LibGrafPar>();
            this.graf_par_before = null;
            this.graf_par_last = null;
            // Vytvoreni a inicializace objektu pro 2 hodmoty vypoctu
            list_par_2.Add(new LibGrafPar());
            list_par_2.Add(new LibGrafPar());

            LibGrafPar ret = new LibGrafPar();
            ret.par = this.par;
            this.Add(ret);
        }
        //
        public float Add(LibGrafPar data)
        {
            // Posunuti vypoctu
            list_par_2[0] = list_par_2[1];
            // The window has just shifted: the previous newest moved to slot 0 and data becomes
            // slot 1, so after adding A and then B it holds [A, B].
            list_par_2[1] = data;
            // Hodnota
            graf_par_before = graf_par_last;
            // The same pair as the window, kept as named fields: before is the previous newest
            // entry and last is data.
            graf_par_last = data;
            // Puvodni kod
            list_par.Add(data);
            // Includes the seed entry added by the constructor.
            count = this.list_par.Count;
            if (this.value_max < data.value)
            {
                this.value_max = data.value;
            }
            // Returns the running maximum, which only grows, not the value just added.
            return this.value_max;
        }
    }

    /// <summary>
    /// Trida jednoho sledovaneho parametru
    /// </summary>
    public class LibGrafPar
    {
        // Number in list of LibGrafPar from Solver
        public int id { get; set; }

        public bool show { get; set; }
        public int step { get; set; }
        public int node { get; set; }
        public long incr { get; set; }
        public long iter { get; set; }
        public int par { get; set; }
        public float value { get; set; }
        // Procent sily
        public double percent_force { get; set; }
        // Uplne zatizeni F1, F2, F3, pomoci tohoz se pocita suma na vyrazu stepu a SS doby
        public bool is_full_load { get; set; }
        // Name unit
        public string unit { get; set; }


        /// <summary>
        /// Fields in order: id, show, step, par name, node, incr, iter, value, percent_force,
        /// is_full_load, unit. Numbers use the current culture, so the decimal separator may be a
        /// comma. A null unit throws NullReferenceException.
        /// </summary>
        public string GetLineString()
        {
            string iReturn = "";
            string delim = ";";
            iReturn += (this.id.ToString() + delim);
            iReturn += (this.show.ToString() + delim);
            iReturn += (this.step.ToString() + delim);
            // Prints the enum name. A value with no named member prints as its number.
            iReturn += ((eVector_u_fi)this.par).ToString() + delim;
            iReturn += (this.node.ToString() + delim);
            iReturn += (this.incr.ToString() + delim);
            iReturn += (this.iter.ToString() + delim);
            iReturn += (this.value.ToString() + delim);
            iReturn += (this.percent_force.ToString() + delim);
            iReturn += (this.is_full_load.ToString() + delim);
            iReturn += (this.unit.ToString());
            return iReturn;
        }

        public string GetLineHeader()
        {
            string iReturn = "";
            string delim = ";";
            // Builds eleven header names from eGridViewColumn values, each stripped of the
            // "column_" prefix and upper-cased; "column_id" becomes "ID". Every name in the range
            // must start with that prefix, and the column order must match GetLineString for the
            // CSV columns to line up.
            for (int i = (int)eGridViewColumn.column_id; i < 11; i++)
            {
                string s = ((eGridViewColumn)i).ToString();
                s = s.Substring("column_".Length);
                iReturn += s.ToUpper();
                if (i < 11 - 1)
                {
                    iReturn += delim;
                }
            }
            return iReturn;
        }

    }

    public class LibGraf
    {
        public ManagerData manager_data { get; set; }
        public string GRAPH_UNIT_U_NAME { get; set; }
        public string GRAPH_UNIT_FI_NAME { get; set; }
        public float GRAPH_UNIT_U_MULTIPLIER { get; set; }
        public float GRAPH_UNIT_FI_MULTIPLIER { get; set; }
        public LibGraf()
        {
            // Units and multipliers come from the pro file, with defaults when a key is absent.
            // The multipliers go through MyConvertToFloat, so unparsable text gives 0. Without a
            // pro file, metres, radians and multipliers of 1 are used.
            if (LibGlob.pro != null)
            {
                GRAPH_UNIT_U_NAME = LibGlob.pro.ReadPRO("GRAPH_UNIT_U_NAME", "[m]"); // "[m]";
                GRAPH_UNIT_FI_NAME = LibGlob.pro.ReadPRO("GRAPH_UNIT_FI_NAME", "[rad]"); // "[rad]";
                GRAPH_UNIT_U_MULTIPLIER = LibGlob.MyConvertToFloat(LibGlob.pro.ReadPRO("GRAPH_UNIT_U_MULTIPLIER", "1"));
                GRAPH_UNIT_FI_MULTIPLIER = LibGlob.MyConvertToFloat(LibGlob.pro.ReadPRO("GRAPH_UNIT_FI_MULTIPLIER", "1"));
            }
            else
            {
                GRAPH_UNIT_U_NAME = "[m]";
                GRAPH_UNIT_FI_NAME = "[rad]";
                GRAPH_UNIT_U_MULTIPLIER = 1.0F;
                GRAPH_UNIT_FI_MULTIPLIER = 1.0F;
            }
            // Each new LibGraf starts with an empty ManagerData of its own.
            this.manager_data = new ManagerData();
        }
    }

    // Metody prevodu - Enum, String, C - C#....
    public static class LibMyConvert
    {
        #region String convert

        /// <summary>
        /// Vymena \n za znak NewLine
        /// </summary>
        /// <param name="par_str"></param> 
        /// <returns></returns>
        /// 
        public static string GetNewLine(string par_str)
        {
            // Replaces the two-character text backslash-n, as it appears in stored strings, with
            // the platform newline; for example "a\nb" read literally becomes two lines.
            return par_str.Replace("\\n", Environment.NewLine);
        }
        #endregion
        #region enum - string

        /// <summary>
        /// GetEParameter
        /// </summary>
        /// <param name="pos_in_control"></param>
        /// <returns></returns>
        public static eParameter GetEParameter(int par)
        {
            // The int is parsed back from its decimal text. Enum.Parse accepts numeric strings
            // even for values with no named member, and those fall to the default branch of
            // GetTypParameter, which returns u.
            return GetTypParameter(ToEnum<eVector_u_fi>(par.ToString()));
        }
        /// <summary>
        /// eVector_u_fi_ToString
        /// </summary>
        /// <param name="par"></param> 
        /// <returns></returns>
        public static string eVector_u_fi_ToString(int par)
        {
            string result = "?";
            try
            {
                // GetNames returns names sorted by value, so indexing by par gives the right name
                // only when the values run contiguously from 0. An out-of-range index is reported
                // and "?" is returned.
                result = System.Enum.GetNames(typeof(eVector_u_fi))[par];
            }
            catch (System.Exception ex)
            {
                LibGlob.MessageBoxShowException(ex);
            }
            return result;
        }

        public static eParameter GetTypParameter(eVector_u_fi p_par)
        {
            switch (p_par)
            {
                case eVector_u_fi.ux:
                case eVector_u_fi.uy:
                case eVector_u_fi.uz:
                case eVector_u_fi.u:
                    return eParameter.u;
                case eVector_u_fi.fix:
                case eVector_u_fi.fiy:
                case eVector_u_fi.fiz:
                case eVector_u_fi.fi:
                    return eParameter.fi;
                // Any value outside the eight displacement and rotation members is treated as a
                // displacement.
                default:
                    // Other
                    return eParameter.u;
            }
        }

        /// <summary>
        /// GetEnumMemberIndex
        /// </summary> 
        /// <returns></returns>
        public static int GetEnumMemberIndex<T>(T element) where T : struct
        {
            int iReturn = -1;
            try
            {
                // Returns the position in the value-sorted array from GetValues, or -1 when the
                // element is not defined.
                iReturn = Array.IndexOf((T[])Enum.GetValues(typeof(T)), element);
            }
            catch
            {
                iReturn = -1;
            }
            return iReturn;
        }

        /// <summary>
        /// ToEnum
        /// </summary>
        /// <typeparam name="T">Struct</typeparam>
        /// <param name="text">text</param> 
        /// <returns></returns>
        public static T ToEnum<T>(string text) where T : struct
        {
            // Case-sensitive. Unknown text throws ArgumentException; digits parse as a raw value.
            return (T)System.Enum.Parse(typeof(T), text);
        }

        /// <summary>
        /// GetEnumFromText
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static eLang ToEnumLang(string text)
        {
            try
            {
                // Upper-cases the text before parsing. Any failure, including null text, falls
                // back to ENU.
                return (eLang)System.Enum.Parse(typeof(eLang), text.ToUpper());
            }
            catch
            {
                return eLang.ENU;
            }
        }
        #endregion
        #region byte - string

        //-----------------------------------------
        public static Encoding GetEncoding(eLang lang)
        {
            // Ignores lang and always returns Encoding.Default, which is UTF-8 on .NET Core and
            // later.
            return Encoding.Default;
        }
        public static Encoding GetEncoding2(eLang lang)
        {
            if (lang == eLang.RUS)
            {
                // Code page 1251 is used only for Russian. On .NET Core and later it requires a
                // registered CodePagesEncodingProvider; otherwise GetEncoding throws.
                return Encoding.GetEncoding(1251);
            }
            else
            {
                return Encoding.Default;
            }
        }

        //-----------------------------------------
        // Prevod pole Byte to String
        public static string ByteArrayToStr(eLang lang, byte[] a)
        {
            return GetEncoding2(lang).GetString(a);
        }
        /// <summary>
        /// FixedByteArrayToString
        /// </summary>
        /// <param name="b"></param>
        /// <param name="Length"></param> 
        /// <returns></returns>
        public unsafe static string FixedByteArrayToString(eLang lang, byte* b, int Length)
        {
            // Prvni znak je 0
            if (*b == 0)
            {
                return "";
            }
            // Copies at most Length bytes, stopping after the first zero byte, which is itself
            // copied. Decoding is then cut at the first '\0', so bytes 'A','B',0,'C' with Length 4
            // give "AB".
            byte[] byteArray = new byte[Length];
            for (int i = 0; i < Length; i++)
            {
                byteArray[i] = *(b + i);
                if (byteArray[i] == 0)
                {
                    break;
                }
            }
            return ByteArrayToStr(lang, byteArray).Split('\0')[0];
        }

        //-------------------------------
        /// <summary>
        /// StrToByteArray
        /// </summary>
        /// <param name="str"></param> 
        /// <returns></returns>
        public static byte[] StrToByteArray(eLang lang, string str)
        {
            return GetEncoding2(lang).GetBytes(str);
        }


        /// <summary>
        /// StrToFixedByteArray
        /// </summary>
        /// <param name="String"></param>
        /// <param name="MaxLengthFixedByteArray"></param>
        /// <param name="FixedByteArray"></param>
        /// <param name="Length"></param>
        public unsafe static void StringToFixedByteArray(eLang lang,
                                                         string String,
                                                         int MaxLengthFixedByteArray,
                                                         byte* FixedByteArray,
                                                         out int Length)
        {
            // Exactly MaxLengthFixedByteArray bytes are written: the encoded bytes, then zero
            // padding. A longer encoding is cut with no terminator, yet Length still reports the
            // full encoded size; "ABCDE" with a maximum of 3 stores "ABC" and sets Length to 5.
            byte[] byteArray = LibMyConvert.StrToByteArray(lang, String);
            Length = (short)byteArray.Length;
            // Nastaveni fixed pole na nuly
            for (int i = 0; i < MaxLengthFixedByteArray; i++)
            {
                if (i < byteArray.Length)
                {
                    *(FixedByteArray + i) = byteArray[i];
                }
                else
                {
                    // Na zaver nuly
                    *(FixedByteArray + i) = 0;
                }
            }
        }

        /// <summary>
        /// After Split
        /// </summary>
        /// <param name="a_in"></param> 
        /// <returns></returns>
        public static string[] AfterSplit(string[] a_in)
        {
            // Removes only empty strings, not whitespace; for example {"a", "", "b"} becomes {"a",
            // "b"}.
            List<string> a = new List<string>();
            // Zkontrolovat a odstranit  undefined
            foreach (string item in a_in)
            {
                if (item != "")
                {
                    a.Add((string)item.ToString());
                }
            }
            return a.ToArray();
        }
        #endregion

        //-------------------------------
        /// <summary>
        /// Retypovani - Text to int
        /// </summary>
        /// <param name="text">Textova informace</param>
        /// <param name="value">Hodnota inormace</param>
        /// <returns>Uspech prevodu</returns>
        public static bool atoi(string text, out int value)
        {
            // Parses with the current culture. When the text is not a valid int, false is returned
            // and value is 0.
            bool iReturn = Int32.TryParse(text, out value);
            if (iReturn == false)
            {
                value = 0;
            }
            return iReturn;
        }

        /// <summary>
        /// Retypovani - text to long
        /// </summary>
        /// <param name="text">Textova informace</param>
        /// <param name="value">Hodnota inormace</param>
        /// <returns>Uspech prevodu</returns>
        public static bool atoi64(string text, out long value)
        {
            bool iRet;
            try
            {
                // Convert.ToInt64 returns 0 for a null string, so null yields true with 0.
                // Malformed or out-of-range text is caught and yields false with 0.
                value = System.Convert.ToInt64(text);
                iRet = true;
            }
            catch
            {
                value = 0;
                iRet = false;
            }
            return iRet;
        }
    }
}
