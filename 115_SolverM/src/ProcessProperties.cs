/*
 * Holds the outcome of one solver run and turns it into a single success flag. ProcessMonitor
 * fills the status, exit code, times and peak RAM. LoadSolverTerminationCode reads a
 * termination-code file, or the log bat file when logBat is set. LoadWorkerResult reads the worker
 * result file. GetResult then requires every source to report success and, with a log bat, also
 * rewrites the matching .NXL file; the loaders assign result, which GetResult reads when logBat is
 * set, so they must run before it.
 */
using Serilog;
using Serilog.Events;
using Serilog.Sinks.File;
using SolverM.Worker;
using System.Text;

namespace SolverM;

public class ProcessProperties
{
    public enum eProcessExitCode
    {
        UNDEFINED,
        OK,
        FALSE,
        TIMEOUT,
        CRASH,
        MISSING
    }
    public enum eProcessStatus
    {
        UNDEFINED,
        TO_PROCESS,
        NO_PROCESS,
        START,
        END
    }

    public int process_exit_value { get; set; }
    public eProcessExitCode process_exit_code { get; set; }
    public eProcessStatus process_status { get; set; }

    public TimeSpan total_processor_time { get; set; }
    public TimeSpan total_process_time { get; set; }
    public long max_working_ram { get; set; }

    public string solver_termination_code_string { get; set; }
    public int solver_termination_code_value { get; set; }

    public string logBat { get; set; }
    public List<int> result { get; private set; }
    public WorkerResultFile.Result worker_result { get; private set; }
    public bool worker_result_missing { get; private set; }


    /// <summary>
    /// Starts from a failing state: exit value -1 and termination value -1 both fail in GetResult
    /// until real values are loaded.
    /// </summary>
    public ProcessProperties(string logBat = null)
    {
        process_exit_value = -1;
        process_exit_code = eProcessExitCode.UNDEFINED;
        process_status = eProcessStatus.UNDEFINED;
        total_processor_time = new TimeSpan();
        total_process_time = new TimeSpan();
        solver_termination_code_string = "";
        solver_termination_code_value = -1;
        this.logBat = logBat;
    }

    /// <summary>
    /// Each check can only clear success, so one failing source fails the run. With a log bat, the
    /// run fails only when every entry of result is an error id: {-1} from an unreadable file
    /// fails, while {58, 37} passes that check. Without one, a termination value of 0 passes, and a
    /// non-zero value fails only if it is an error id, so warning 10074 passes and -1 fails.
    /// </summary>
    public bool GetResult()
    {
        bool success = true;

        if (logBat != null)
        {
            if (result.All(x => SolverTaskError.IsError(x)))
                success = false;
            ChangeNlxBaseOnLogBat();
        }
        else
        {
            // The explicit 0 test matters because IsError(0) is true, 0 not being in the warning
            // list.
            if (solver_termination_code_value != 0 && SolverTaskError.IsError(solver_termination_code_value))
                success = false;
        }
        if (worker_result_missing)
            success = false;

        if (worker_result != null)
        {
            if (worker_result.is_exception == true)
                success = false;
        }

        if (process_exit_code != eProcessExitCode.OK)
            success = false;

        // Same unsigned cast as in ProcessMonitor: only exit values 0 and 1 pass, and the default
        // -1 fails.
        if ((uint)process_exit_value > 1)
            success = false;

        if (process_status != eProcessStatus.END)
            success = false;

        return success;
    }

    /// <summary>
    /// Replaces the extension after the last dot with .NXL, so job.bat gives job.NXL, and filters
    /// that binary file in place. The file holds a 32-bit count followed by that many 32-bit
    /// values, paired by position with result. Values whose result id is an error are dropped, and
    /// the shorter list is written back from the start with its new count. E.g. result {37, 58, 74}
    /// with values {a, b, c} becomes count 2 with {a, c}. A stored count smaller than result.Count
    /// leaves the file unchanged, and any exception is swallowed.
    /// </summary>
    public void ChangeNlxBaseOnLogBat()
    {
        try
        {
            if (logBat != null)
            {
                int idx = logBat.LastIndexOf('.');
                // Returns when there is no dot, or when the only dot is the first character and no
                // base name would remain.
                if (idx < 1)
                    return;

                string nlx = logBat.Substring(0, idx) + ".NXL";
                if (File.Exists(nlx))
                {
                    using Stream stream = new FileStream(nlx, FileMode.Open, FileAccess.ReadWrite);
                    using BinaryWriter bw = new BinaryWriter(stream);
                    using BinaryReader reader = new BinaryReader(stream);

                    int l = reader.ReadInt32();
                    if (l < result.Count)
                        return;

                    l = result.Count;
                    List<int> result_only_warning = new List<int>(l);

                    for (int i = 0; i < l; i++)
                    {
                        int n = reader.ReadInt32();
                        if (!SolverTaskError.IsError(result[i]))
                            result_only_warning.Add(n);
                    }

                    // The reader has consumed the values; rewinding lets the writer overwrite the
                    // same bytes starting from the header.
                    stream.Position = 0;

                    l = result_only_warning.Count;
                    bw.Write(l);

                    for (int i = 0; i < l; i++)
                        bw.Write(result_only_warning[i]);

                    stream.Flush();

                }
            }
        }
        catch { }
    }

    /// <summary>
    /// Parses the log bat file. The first line needs at least two whitespace-separated integers,
    /// the second of which is the entry count; the next line is read and discarded. Each later line
    /// needs at least three tokens, the third being the id added to result, and if the file ends
    /// early -1 is added for each missing line. E.g. header "0 2", one skipped line, then "1 4 37"
    /// and "2 5 58" give {37, 58}. Any parse failure resets everything to the failing defaults.
    /// </summary>
    void LoadSolverLogBat()
    {
        solver_termination_code_string = "";
        solver_termination_code_value = -1;
        result = new List<int>(1) { -1 };
        string file_name = logBat;

        try
        {
            int exit_code = -1;
            if (File.Exists(file_name))
            {
                string str_exit_code = "";
                string text = File.ReadAllText(logBat, new UTF8Encoding(false));
                solver_termination_code_string = text;
                string[] texts;
                StringReader stringReader = new StringReader(solver_termination_code_string);
                text = stringReader.ReadLine();
                // An empty separator array makes Split break on whitespace, and RemoveEmptyEntries
                // drops runs of blanks.
                texts = text.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                text = stringReader.ReadLine();

                if (texts.Length < 2)
                    throw (new Exception("Could not read file " + file_name));

                int a = 0, l = 0;
                if (!int.TryParse(texts[0], out a))
                    throw (new Exception("Could not read file " + file_name));

                if (!int.TryParse(texts[1], out l))
                    throw (new Exception("Could not read file " + file_name));

                result = new List<int>(l);
                int p;
                for (int i = 0; i < l; i++)
                {
                    text = stringReader.ReadLine();
                    if (text != null)
                    {
                        texts = text.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                        if (texts.Length > 2 && int.TryParse(texts[2], out p))
                            result.Add(p);
                        else
                            throw (new Exception("Could not read file " + file_name));
                    }
                    else
                        result.Add(-1);
                }

                if (int.TryParse(str_exit_code, out exit_code))
                {
                    solver_termination_code_value = exit_code;
                    result = new List<int>(1) { 0 };
                }
            }
        }
        catch
        {
            solver_termination_code_string = "";
            solver_termination_code_value = -1;
            result = new List<int>(1) { -1 };
        }
    }

    /// <summary>
    /// A readable file stores the result and clears the missing flag. Without a log bat it also
    /// supplies the termination value from its status, a text of status, n and m, and result {0}.
    /// An unreadable file sets worker_result_missing, which GetResult treats as failure. Called
    /// after LoadSolverTerminationCode with no log bat, it overwrites the values read there.
    /// </summary>
    public void LoadWorkerResult(string file_name_res)
    {
        if (WorkerResultFile.TryRead(file_name_res, out var wr))
        {
            worker_result = wr;
            worker_result_missing = false;

            if (logBat == null)
            {
                solver_termination_code_value = wr.status;
                solver_termination_code_string = wr.status.ToString() + " " + wr.n.ToString() + " " + wr.m.ToString();
                result = new List<int>(1) { 0 };
            }

            return;
        }
        else
        {
            worker_result = null;
            worker_result_missing = true;
            return;
        }
    }

    /// <summary>
    /// Resets to the failing defaults, then hands off to LoadSolverLogBat when logBat is set.
    /// Otherwise the trimmed file text is kept and its first space-separated token parsed: "0 12 3"
    /// gives value 0 and result {0}. A missing file or a non-numeric first token leaves value -1
    /// and result {-1}.
    /// </summary>
    public void LoadSolverTerminationCode(string file_name)
    {
        solver_termination_code_string = "";
        solver_termination_code_value = -1;
        result = new List<int>(1) { -1 };

        if (logBat != null)
        {
            LoadSolverLogBat();
            return;
        }

        try
        {
            int exit_code = -1;
            if (File.Exists(file_name))
            {
                solver_termination_code_string = File.ReadAllText(file_name, new UTF8Encoding(false));
                solver_termination_code_string = solver_termination_code_string.Trim();
                if (int.TryParse(solver_termination_code_string.Split(' ')[0], out exit_code))
                {
                    solver_termination_code_value = exit_code;
                    result = new List<int>(1) { 0 };
                }

            }
        }
        catch
        {
            solver_termination_code_string = "";
            solver_termination_code_value = -1;
            result = new List<int>(1) { -1 };

        }
    }
}
