/*
 * Static global hub for the solver: debug and exception logging, string table lookups, argument
 * and folder archiving, message boxes and a few form control helpers. Exceptions go into a queue
 * that one background thread writes to the error file and, when the active form implements
 * ITcpLibCalculation, also forwards through SM_StreamLocError. Arguments, calculation_data,
 * manager_string_table and FORM_parentWindow are shared state that many helpers read, so they must
 * be set before those helpers run. WriteArgs or WriteArgsGuid sets ARG_BEG_END_FILE_INDEX, which
 * CopyFolder then uses to name its target folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static Solver.JSON.LibParCommunication;
using System.Globalization;
using System.Collections.Concurrent;
using System.Threading;

namespace Solver
{
    public static class LibGlob
    {
        /// <summary>
        /// Joins the current time, procedure name and both lines with " ; " into one record for the
        /// debug file.
        /// </summary>
        public static void DEBUG_WRITE_LINE(string procedura, string line1, string line2)
        {
            DEBUG_WRITE_LINE_ONE(DateTime.Now.ToString() + " ; " + procedura + " ; " + line1 + " ; " + line2);
        }

        /// <summary>
        /// Only queues the exception; the file write happens later on the logger thread, so this
        /// returns at once.
        /// </summary>
        public static void ExceptionSM(Exception ex)
        {
            // Přidání výjimky do fronty místo okamžitého zápisu
            ExceptionLogger.ExceptionSM(ex);
        }
        // Globální třída pro správu logování výjimek
        public static class ExceptionLogger
        {
            /// <summary>
            /// The queue lets any thread add exceptions without locking, and the event wakes the
            /// single writer thread.
            /// </summary>
            private static readonly ConcurrentQueue<Exception> _exceptionQueue = new ConcurrentQueue<Exception>();
            private static readonly AutoResetEvent _logSignal = new AutoResetEvent(false);
            /// <summary>
            /// Computed when ExceptionLogger is first used, so Arguments with work_dir and name
            /// must already be assigned by then.
            /// </summary>
            private static readonly string _logFilePath = Path.Combine(Arguments.work_dir, Arguments.name + ".SOLVER_ERR");
            /// <summary>
            /// Volatile so the writer thread sees the false value set by StopLogging.
            /// </summary>
            private static volatile bool _isRunning = true;

            /// <summary>
            /// Runs once on first use and starts the one writer thread; as a background thread it
            /// does not keep the process alive on exit.
            /// </summary>
            static ExceptionLogger()
            {
                Thread logThread = new Thread(ProcessLogQueue)
                {
                    IsBackground = true
                };
                logThread.Start();
            }

            // Přidání výjimky do fronty
            public static void ExceptionSM(Exception ex)
            {
                _exceptionQueue.Enqueue(ex);
                // Several Set calls before the thread wakes count as one signal, but the inner
                // loop drains every queued item, so none are lost.
                _logSignal.Set();
            }

            // Zpracování a zápis logu
            private static void ProcessLogQueue()
            {
                while (_isRunning)
                {
                    _logSignal.WaitOne();

                    // Each exception opens the file again, appending when it exists, and closes it
                    // after two lines.
                    while (_exceptionQueue.TryDequeue(out Exception ex))
                    {
                        try
                        {
                            bool fileExists = File.Exists(_logFilePath);
                            using (StreamWriter writer = new StreamWriter(_logFilePath, fileExists, LibMyConvert.GetEncoding(Arguments.lang)))
                            {
                                string message = ex.Message;
                                string stackTrace = ex.StackTrace ?? "Stack trace není dostupný.";

                                writer.WriteLine($"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Chyba: {message}");
                                writer.WriteLine("Stack trace: " + stackTrace);

                                // Forwarding needs calculation data with an active form that
                                // implements ITcpLibCalculation; otherwise the entry is only
                                // written to the file. Both text lengths are passed next to the
                                // strings.
                                if (calculation_data?.form_active is ITcpLibCalculation)
                                {
                                    int errorCoder = 139;
                                    SM_StreamLocError(new LibEventSolverApiArgs(
                                        24,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0,
                                        0,
                                        errorCoder,
                                        0,
                                        0,
                                        message.Length,
                                        stackTrace.Length,
                                        message,
                                        stackTrace));
                                }
                            }
                        }
                        catch (Exception logEx)
                        {
                            // A failed write is only printed to the console, and the loop goes on
                            // with the next exception.
                            Console.WriteLine($"Chyba při zápisu do logu: {logEx.Message}");
                        }
                    }
                }
            }

            // Zastavení vlákna při ukončení aplikace
            public static void StopLogging()
            {
                // After the flag is cleared, Set wakes the thread; it drains what is still queued
                // and then leaves the outer loop.
                _isRunning = false;
                _logSignal.Set(); // Probuzení vlákna, aby se mohlo ukončit
            }
        }

        /// <summary>
        /// Appends to a fixed debug file. Tabs and line breaks are removed so each call makes
        /// exactly one line.
        /// </summary>
        public static void DEBUG_WRITE_LINE_ONE(string line)
        {
            string fileName = Path.Combine(@"C:\TEMP\DEBUG.csv");
            bool fileExists = File.Exists(fileName);
            using (StreamWriter sw = new StreamWriter(fileName, fileExists, System.Text.Encoding.Default))
            {
                string result = System.Text.RegularExpressions.Regex.Replace(line, @"\t|\n|\r", "");

                sw.WriteLine(result);

            }
        }

        public static LogFile log_file;

        public static IntPtr FORM_parentWindow;
        public static IntPtr FORM_LibFormPageCalcNonlinear;

        public static string SET_UKLADAT_DATA_GRAFU = "UNKNOWN";
        public static int ARG_BEG_END_FILE_INDEX = 0;

        public static LibCalculactionData calculation_data { get; set; }
        public static Solver.XML.ManagerStrings manager_string_table { get; set; }

        public static string LoadString(int MessageId, out string type)
        {
            return manager_string_table.LoadString(MessageId, out type);
        }

        public static string LoadString(int MessageId)
        { return manager_string_table.LoadString(MessageId); }

        /// <summary>
        /// The key is an offset added to the numeric base of start_index.
        /// </summary>
        public static string LoadString(eStringTable start_index, int key)
        { return manager_string_table.LoadString((int)start_index + key); }

        public static Solver.JSON.eErrorType LoadErrorType(eStringTable start_index, int key)
        { return manager_string_table.LoadErrorType((int)start_index + key); }

        /// <summary>
        /// Any exception during lookup, including a missing string table, yields default_string
        /// instead.
        /// </summary>
        public static string LoadString(eSolverStringsXml string_id, string default_string)
        {
            string message = default_string;
            try
            {
                message = LoadString(string_id);
            }
            catch { }
            return message;
        }


        public static string LoadString(eSolverStringsXml string_id)
        { return manager_string_table.LoadString(string_id); }

        public static InputArguments Arguments;

        private static LibFileDataEE _data_ee = null;

        /// <summary>
        /// Created lazily on first read; assigning null makes the next read create a fresh
        /// instance.
        /// </summary>
        public static LibFileDataEE data_ee
        {
            get
            {
                if (_data_ee == null)
                {
                    _data_ee = new LibFileDataEE();
                }
                return _data_ee;
            }
            set { _data_ee = value; }
        }

        /// <summary>
        /// Case-insensitive; a name that matches no enum member makes Enum.Parse throw.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        public static LibGraf graf_new { get; set; }
        public static List<LibDynInfoData> ListDynInfo { get; set; }
        public static LibFilePro pro { get; set; }
        public static List<string> ListPageMessage { get; set; }
        public static long INCR { get; set; } = 0;

        public static void Init()
        {
            INCR = 0;
        }





        /// <summary>
        /// Index is the number of matching .txt files plus one: with two existing files it writes
        /// file_000003.txt. It also stores the index for CopyFolder.
        /// </summary>
        public static void WriteArgs(string[] args, string destFolder, string file)
        {
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);

            ARG_BEG_END_FILE_INDEX = Directory.GetFiles(destFolder, @file + "*.txt").Length + 1;
            string file1 = @file + "_" + ARG_BEG_END_FILE_INDEX.ToString("D6") + ".txt";

            using (StreamWriter outputFile = new StreamWriter(Path.Combine(destFolder, file1), true))
            {
                foreach (string dir in args)
                    outputFile.WriteLine(dir);
            }
        }

        /// <summary>
        /// Vrací číslo ARG_BEG_END_FILE_INDEX
        /// </summary>
        /// <param name="args"></param>
        /// <param name="destFolder"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static int WriteArgsGuid(string[] args, string destFolder, string guid)
        {
            if (!Directory.Exists(destFolder))
                Directory.CreateDirectory(destFolder);

            string pattern = @"*." + guid + ".arg";
            ARG_BEG_END_FILE_INDEX = Directory.GetFiles(destFolder, pattern).Length + 1;
            string file1 = ARG_BEG_END_FILE_INDEX.ToString("D6") + "." + guid + ".arg";
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(destFolder, file1), true))
            {
                foreach (string dir in args)
                    outputFile.WriteLine(dir);
            }
            return ARG_BEG_END_FILE_INDEX;
        }

        /// <summary>
        /// Target folder name uses the index from the last args write: subfolder "run" with index 3
        /// gives "run_000003".
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destFolder, string subfolder)
        {
            string folderName = subfolder + "_" + ARG_BEG_END_FILE_INDEX.ToString("D6");

            string destFolderEx = Path.Combine(destFolder, folderName);

            CopyFolderX(sourceFolder, destFolderEx);
        }

        /// <summary>
        /// Deletes the destination first so it mirrors the source, then copies files and recurses
        /// into subfolders. A failed single file copy is skipped; any other failure is shown in an
        /// error box and stops that level.
        /// </summary>
        public static void CopyFolderX(string sourceFolder, string destFolder)
        {
            try
            {
                if (Directory.Exists(destFolder))
                    Directory.Delete(destFolder, true);

                if (!Directory.Exists(destFolder))
                    Directory.CreateDirectory(destFolder);

                foreach (string file in Directory.GetFiles(sourceFolder))
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    try
                    {
                        File.Copy(file, dest, true); //true prepise soubor, pokud existuji se same jmenem v cilove slozce
                    }
                    catch
                    {

                    }
                }

                foreach (string folder in Directory.GetDirectories(sourceFolder))
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    CopyFolderX(folder, dest);
                }
            }
            catch (Exception ex)
            {
                MessageBoxShowException("LibGlob.CopyFolder", ex);
            }
        }

        /// <summary>
        /// Parses with the invariant culture, so "1.5" gives 1.5; text that cannot be parsed
        /// returns 0.
        /// </summary>
        public static float MyConvertToFloat(string s)
        {
            float KC;
            if (!float.TryParse(s, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out KC))
            {
                return 0f;
            }
            return KC;
        }
        /// <summary>
        /// Spojení cesty a podadresáře nebo souboru
        /// </summary>
        /// <param name="cesta"></param>
        /// <param name="soubor_nebo_adresar"></param>
        /// <returns></returns>
        public static string SpojAdresar(string cesta, string soubor_nebo_adresar)
        {
            return Path.Combine(cesta, soubor_nebo_adresar);
        }

        public static bool IsDialog { get; set; }

        #region Nazev a platforma verze, nazev formulare

        /// <summary>
        /// Name comes from the string table with "..." replaced by a space when calculation data
        /// exists, otherwise "FE Solver "; then "32" or "64" for the process bitness is appended.
        /// </summary>
        public static string GetNameSolverDlgBasic()
        {
            string platform_string = "?";

            switch (GetPlatform())
            {
                case ePlatform.x86: platform_string = "32"; break;
                case ePlatform.x64: platform_string = "64"; break;
            }

            string name_verze = "";
            if (calculation_data != null)
            {
                name_verze = LoadString(eSolverStringsXml.BSOLV_IDS_X_0104);
                name_verze = name_verze.Replace("...", " ");
            }
            else
            {
                name_verze = "FE Solver ";
            }

            name_verze = name_verze + platform_string;
            return name_verze;
        }

        public static string GetNameSolverDlg()
        {
            return GetNameSolverDlgBasic() + " bit.";
        }

        /// <summary>
        /// An empty caption gives the bare solver name; otherwise it is appended after " - ".
        /// </summary>
        public static string GetNameSolverDlgExt(string caption)
        {
            string Ccaption = GetNameSolverDlgBasic();

            if (caption != "")
                Ccaption = Ccaption + " - " + caption;

            return Ccaption;
        }


        public static ePlatform GetPlatform()
        {
            ePlatform platform;
            if (Environment.Is64BitProcess)
            {
                platform = ePlatform.x64;
            }
            else
            {
                platform = ePlatform.x86;
            }
            return platform;
        }
        #endregion

        #region ProgressBar

        /// <summary>
        /// Clamps to the bar's range and writes Value only when it differs.
        /// </summary>
        public static void SetProgressBarValue(ProgressBar progress_bar, int ProgressPercentage)
        {
            int tmpProgress = ProgressPercentage;
            if (tmpProgress < progress_bar.Minimum)
                tmpProgress = progress_bar.Minimum;
            if (tmpProgress > progress_bar.Maximum)
                tmpProgress = progress_bar.Maximum;

            if (progress_bar.Value != tmpProgress)
                progress_bar.Value = tmpProgress;
        }

        /// <summary>
        /// Scales a fraction by the range width without adding Minimum: 0.25 on 0..200 gives 50; on
        /// 10..110, 0.05 gives 5 and is clamped to 10.
        /// </summary>
        public static void SetProgressBarValue(ProgressBar progress_bar, double PercentForce)
        {
            int tmpProgress = (int)((PercentForce) * (progress_bar.Maximum - progress_bar.Minimum));
            if (tmpProgress < progress_bar.Minimum)
                tmpProgress = progress_bar.Minimum;
            if (tmpProgress > progress_bar.Maximum)
                tmpProgress = progress_bar.Maximum;

            if (progress_bar.Value != tmpProgress)
                progress_bar.Value = tmpProgress;
        }

        /// <summary>
        /// Same scaling and clamping as the progress bar overload, applied to a track bar.
        /// </summary>
        public static void SetTrackBarValue(TrackBar trackBar1, double PercentForce)
        {
            int tmpProgress = (int)((PercentForce) * (trackBar1.Maximum - trackBar1.Minimum));
            if (tmpProgress < trackBar1.Minimum)
                tmpProgress = trackBar1.Minimum;
            if (tmpProgress > trackBar1.Maximum)
                tmpProgress = trackBar1.Maximum;

            if (trackBar1.Value != tmpProgress)
                trackBar1.Value = tmpProgress;
        }

        #endregion

        #region MessageBox

        public static void MessageBoxShowException(Exception ex)
        {
            MessageBoxShowException("", ex);
        }

        /// <summary>
        /// Caller text, when given, goes before the exception message, separated by a blank line.
        /// </summary>
        public static void MessageBoxShowException(string OurMessage, Exception ex)
        {
            string title = "Exception";
            string s = "";
            if (OurMessage == "")
                s = ex.Message;
            else
                s = OurMessage + "\n\n" + ex.Message;
            MessageBoxShowError(s, title);
        }

        public static void MessageBoxShowError(string message)
        {
            MessageBoxShowError(message, "");
        }

        /// <summary>
        /// An empty caption becomes the localized error title; either way the solver name is added.
        /// Without a parent handle the box is owned by a new topmost form.
        /// </summary>
        public static void MessageBoxShowError(string message, string caption)
        {
            if (caption == "")
            {
                caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Error));
            }
            else
            {
                caption = GetNameSolverDlgExt(caption);
            }

            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Error;

            if (FORM_parentWindow == IntPtr.Zero)
            {
                MessageBox.Show(new Form() { TopMost = true },
                    LibMyConvert.GetNewLine(message), caption,
                    buttons,
                    icon);
            }
            else
            {
                MessageBox_Show(LibMyConvert.GetNewLine(message), caption, buttons, icon);
            }
        }

        /// <summary>
        /// Lists each argument in quotes on its own line under the form name.
        /// </summary>
        public static void ShowArgsTRACE(string[] args, string form_name)
        {
            string r = "Form Name Args: " + form_name + "\n\n";
            foreach (string s in args)
            {
                r += " '" + s + "'\n";

            }
            MessageBoxShowInformation(GetNameSolverDlg() + " --- ShowArgsTRACE", r);
        }

        public static void ShowArgsTRACE(string form_name)
        {
            ShowArgsTRACE(Arguments.ARGS_puvodni, form_name);
        }

        public static void MessageBoxShowInformation(string message)
        {
            MessageBoxShowInformation(GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Information)), message);
        }

        /// <summary>
        /// Appends the current working directory after a blank line.
        /// </summary>
        public static void MessageBoxShowInformation(string caption, string message)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Information;

            string workingDirectory = Directory.GetCurrentDirectory();

            message = message + Environment.NewLine + Environment.NewLine + workingDirectory;


            if (FORM_parentWindow == IntPtr.Zero)
            {
                MessageBox.Show(new Form() { TopMost = true },
                LibMyConvert.GetNewLine(message), caption,
                buttons,
                icon);
            }
            else
            {
                MessageBox_Show(LibMyConvert.GetNewLine(message), caption, buttons, icon);
            }
        }

        /// <summary>
        /// Button2 makes No the default answer.
        /// </summary>
        public static DialogResult MessageBoxShowQuestion(string caption, string message)
        {
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;
            MessageBoxDefaultButton default_button = MessageBoxDefaultButton.Button2;

            DialogResult DR = DialogResult.None;
            if (FORM_parentWindow == IntPtr.Zero)
            {
                DR = MessageBox.Show(new Form() { TopMost = true },
                    LibMyConvert.GetNewLine(message), caption,
                    buttons,
                    icon,
                    default_button);
            }
            else
            {
                DR = MessageBox_Show(LibMyConvert.GetNewLine(message), caption, buttons, icon, default_button);
            }

            return DR;
        }

        /// <summary>
        /// Caption is localized with "Question" as fallback, or just "Question" when
        /// useSolverStringsXml is false. With a parent handle the window itself is the owner, not
        /// DialogCenteringService as in the other overload.
        /// </summary>
        public static DialogResult MessageBoxShowQuestion(string message, bool useSolverStringsXml = true)
        {
            string caption = useSolverStringsXml ? GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Question, "Question")) : "Question";

            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;
            MessageBoxDefaultButton default_button = MessageBoxDefaultButton.Button2;

            DialogResult DR = DialogResult.None;

            if (FORM_parentWindow == IntPtr.Zero)
            {
                DR = MessageBox.Show(new Form() { TopMost = true },
                LibMyConvert.GetNewLine(message), caption,
                buttons,
                icon,
                default_button);
            }
            else
            {
                DR = MessageBox.Show(new ArbitraryWindow(FORM_parentWindow),
                LibMyConvert.GetNewLine(message), caption,
                buttons,
                icon,
                default_button);
            }

            return DR;
        }

        /// <summary>
        /// Returns 1 only for Yes. When not in dialog mode or when called by MANAGER it returns 0
        /// without asking.
        /// </summary>
        public static short ShowErrorYesNo(string message)
        {
            if (!IsDialog)
            {
                return 0;
            }
            if (Arguments.caller == eCaller.MANAGER)
            {
                return 0;
            }

            switch (LibGlob.MessageBoxShowQuestion(message, true))
            {
                case DialogResult.Yes:
                    return 1;
                case DialogResult.No:
                    return 0;
                default:
                    return 0;
            }
        }

        #region msg files outside dialog
        public static void ShowMsg(string caption, string message)
        {
            LibFormShowMsg dialog = new LibFormShowMsg(caption, message);
            dialog.ShowDialog();
        }
        #endregion

        #region DynInfo

        /// <summary>
        /// Short1 of -1 starts a new list. Otherwise gaps are filled with placeholders (value 0,
        /// flag false): on an empty list, Short2 3 adds entries 1 and 2, then entry 3 with e.Value.
        /// Always returns 0.
        /// </summary>
        public static short AddDynInfo(LibEventSolverApiArgs e)
        {
            if (e.Short1 != -1 && ListDynInfo == null)
                ListDynInfo = new List<LibDynInfoData>();

            if (e.Short1 == -1)//start
                ListDynInfo = new List<LibDynInfoData>();
            else
            {
                while (e.Short2 > ListDynInfo.Count + 1)
                {
                    LibDynInfoData DD = new LibDynInfoData(ListDynInfo.Count + 1, 0, false);
                    ListDynInfo.Add(DD);
                }

                LibDynInfoData D = new LibDynInfoData(e.Short2, e.Value, true);
                ListDynInfo.Add(D);
            }

            return 0;
        }

        #endregion
        #endregion

        #region NEW dialogs

        /// <summary>
        /// The box is shown while a DialogCenteringService bound to the parent window handle
        /// exists, and that service is disposed afterwards.
        /// </summary>
        public static void MessageBox_Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (DialogCenteringService dialogCenteringService = new DialogCenteringService(new ArbitraryWindow(FORM_parentWindow)))
            {
                System.Windows.Forms.MessageBox.Show(new Form() { TopMost = true }, message, caption, buttons, icon);
            }
        }
        /// <summary>
        /// Uses Arguments.parent_hwnd_IntPtr rather than FORM_parentWindow as the parent handle.
        /// </summary>
        public static void Form_Show(Form form)
        {
            using (DialogCenteringService dialogCenteringService = new DialogCenteringService(new ArbitraryWindow(Arguments.parent_hwnd_IntPtr)))
            {
                form.ShowDialog();
            }
        }

        public static DialogResult MessageBox_Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton default_button)
        {
            DialogResult DR;
            using (DialogCenteringService dialogCenteringService = new DialogCenteringService(new ArbitraryWindow(FORM_parentWindow)))
            {
                DR = MessageBox.Show(new Form() { TopMost = true }, message, caption, buttons, icon, default_button);
            }
            return DR;
        }


        /// <summary>
        /// Shows nothing unless in dialog mode; an empty caption becomes the localized warning
        /// title.
        /// </summary>
        public static void MessageBoxShowWarning(string message, string caption)
        {
            if (!IsDialog)
            {
                return;
            }

            if (caption == "")
            {
                caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Warning));
            }

            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Warning;

            if (FORM_parentWindow == IntPtr.Zero)
            {
                MessageBox.Show(new Form() { TopMost = true },
                    message, caption,
                    buttons,
                    icon);
            }
            else
            {
                MessageBox_Show(message, caption, buttons, icon);
            }
        }

        /// <summary>
        /// A nonzero No is added to the caption after the localized warning text; zero gives the
        /// plain warning title.
        /// </summary>
        public static void MessageBoxShowWarning(string message, int No)
        {
            if (!IsDialog)
            {
                return;
            }

            string caption;
            if (No != 0)
            {
                caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_WarningNo) + " " + No.ToString());
            }
            else
            {
                caption = GetNameSolverDlgExt(LoadString(eSolverStringsXml.BSOLV_IDS_X_Warning));
            }
            MessageBoxShowWarning(message, caption);
        }

        /// <summary>
        /// Selected boxes get back_color and are made visible; others get color_unselect and are
        /// hidden. Each property is written only when it changes.
        /// </summary>
        private static void SETtext(System.Windows.Forms.TextBox text_box, bool is_selected, Color back_color, Color color_unselect)
        {
            if (is_selected)
            {
                if (text_box.BackColor != back_color)
                    text_box.BackColor = back_color;

                if (!text_box.Visible)
                    text_box.Visible = true;
            }
            else
            {
                if (text_box.BackColor != color_unselect)
                    text_box.BackColor = color_unselect;

                if (text_box.Visible)
                    text_box.Visible = false;
            }
        }

        /// <summary>
        /// Expects at least eight entries, in the order of the eight boxes below. The first loop
        /// finds whether any shown parameter is of type u or fi, and the last shown one of each
        /// type sets the U or FI colour. Each parameter box then follows its own flag, and the U/FI
        /// boxes and their name boxes follow the two summary flags.
        /// </summary>
        public static void SETtextBoxBackColor(ParColor[] arr_par_color,
            System.Windows.Forms.TextBox textBox_u, System.Windows.Forms.TextBox textBox_ux, System.Windows.Forms.TextBox textBox_uy, System.Windows.Forms.TextBox textBox_uz, System.Windows.Forms.TextBox textBox_fix, System.Windows.Forms.TextBox textBox_fiy, System.Windows.Forms.TextBox textBox_fiz, System.Windows.Forms.TextBox textBox_fi,
            System.Windows.Forms.TextBox textBoxU, System.Windows.Forms.TextBox textBoxFI,
            System.Windows.Forms.TextBox textBoxU_NAME, System.Windows.Forms.TextBox textBoxFI_NAME)
        {
            bool show_u = false;
            bool show_fi = false;
            System.Drawing.Color c_u = SystemColors.Control;
            System.Drawing.Color c_U = System.Drawing.Color.White;
            System.Drawing.Color c_FI = System.Drawing.Color.White;
            System.Drawing.Color c_U_NAME = SystemColors.Control;
            System.Drawing.Color c_FI_NAME = SystemColors.Control;
            for (int i = 0; i < arr_par_color.Length; i++)
            {
                if (arr_par_color[i].is_show_graph)
                {
                    switch (arr_par_color[i].typ_parameter)
                    {
                        case eParameter.u:
                            show_u = true;
                            c_U = arr_par_color[i].color;
                            break;

                        case eParameter.fi:
                            show_fi = true;
                            c_FI = arr_par_color[i].color;
                            break;
                    }
                }
            }

            arr_par_color[0].text_box = textBox_u;
            arr_par_color[1].text_box = textBox_ux;
            arr_par_color[2].text_box = textBox_uy;
            arr_par_color[3].text_box = textBox_uz;
            arr_par_color[4].text_box = textBox_fix;
            arr_par_color[5].text_box = textBox_fiy;
            arr_par_color[6].text_box = textBox_fiz;
            arr_par_color[7].text_box = textBox_fi;

            for (int i = 0; i < arr_par_color.Length; i++)
            {
                SETtext(arr_par_color[i].text_box, arr_par_color[i].is_show_graph, arr_par_color[i].color, c_u);
            }
            SETtext(textBoxU, show_u, c_U, c_U_NAME);
            SETtext(textBoxFI, show_fi, c_FI, c_FI_NAME);

            SETtext(textBoxU_NAME, show_u, c_U_NAME, c_U_NAME);
            SETtext(textBoxFI_NAME, show_fi, c_FI_NAME, c_FI_NAME);

            if (show_u)
            {
                if (textBoxU.BackColor != c_U)
                    textBoxU.BackColor = c_U;
            }
            else
            {
                if (textBoxU.BackColor != c_U_NAME)
                    textBoxU.BackColor = c_U_NAME;
            }

            if (show_fi)
            {
                if (textBoxFI.BackColor != c_FI)
                    textBoxFI.BackColor = c_FI;
            }
            else
            {
                if (textBoxFI.BackColor != c_FI_NAME)
                    textBoxFI.BackColor = c_FI_NAME;
            }
        }
        #endregion
    }
}
