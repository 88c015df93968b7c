/*
 * Runs an external program as a child process and watches it until it exits. It records peak
 * working set, processor time, wall time, status and exit code into the ProcessProperties instance
 * given to the constructor, which is updated in place and returned. CreateProcess or
 * StartWaitProcess must build the Process first. ProcessWaitForExit then starts it and polls it in
 * fixed waits. It kills the process when its processor time stops growing for too many waits,
 * unless debug mode chose WORK, or when it exceeds a processor-time limit. StartWaitProcessSVN is
 * separate: it runs a command synchronously and returns its standard output.
 */
using Serilog;
using Newtonsoft.Json;
using System.Diagnostics;

namespace SolverM;

public class ProcessMonitor
{
    public Process process { get; set; }
    public ProcessProperties processProperties { get; set; }
    public TimeSpan LastTotalProcessorTime { get; set; }
    /// <summary>
    /// Chosen once in the constructor: debug gives WORK, which never kills an idle process;
    /// otherwise INTERRUPT, which lets the idle-wait counter end it.
    /// </summary>
    eNonRespondingProcesses SpravaNeodpovidajichProcesu { get; set; }
    /// <summary>
    /// Length of one wait in milliseconds, and so also the granularity of both the idle check and
    /// the processor-time timeout.
    /// </summary>
    int WaitForExitMilliseconds = 12000;
    readonly int constPocetCykluCekani = 10; //pocet cyklu za WaitForExitMilliseconds sekund
    public enum eProcessType { PARENT, CHILD }
    public enum eNonRespondingProcesses { INTERRUPT, WORK }
    public ProcessMonitor(bool debug, ProcessProperties processProperties)
    {
        if (debug)
            SpravaNeodpovidajichProcesu = eNonRespondingProcesses.WORK;
        else
            SpravaNeodpovidajichProcesu = eNonRespondingProcesses.INTERRUPT;
        this.processProperties = processProperties;
    }

    /// <summary>
    /// Starts process, which must already have been created, and loops on waits of
    /// WaitForExitMilliseconds. With INTERRUPT, a parent is killed on the 11th consecutive idle
    /// wait, because the counter must exceed 10; that is about 132 s. A child's limit is halved to
    /// 5, so it is killed on the 6th, about 72 s. Any wait that shows new processor time resets the
    /// counter. TIMEOUT, when positive, is in seconds of processor time, not wall time.
    /// </summary>
    public async Task<ProcessProperties> ProcessWaitForExit(eProcessType typ_procesu = eProcessType.PARENT, int TIMEOUT = 0)
    {
        int PocitadloCrashCyklu = 0;
        int locPocetCykluCekani = constPocetCykluCekani;
        if (typ_procesu == eProcessType.CHILD)
            locPocetCykluCekani /= 2;

        processProperties.process_status = ProcessProperties.eProcessStatus.START;
        processProperties.process_exit_code = ProcessProperties.eProcessExitCode.UNDEFINED;
        DateTime START = DateTime.Now;

        // A start failure returns at once with END and MISSING, so callers never wait on a process
        // that did not run.
        try
        {
            process.Start();
            SolverMc.ChildProcessTracker.AddProcess(process);
        }
        catch (Exception e)
        {
            Console.WriteLine("{0} Exception caught.", e);
            processProperties.process_status = ProcessProperties.eProcessStatus.END;
            processProperties.process_exit_code = ProcessProperties.eProcessExitCode.MISSING;
            return processProperties;
        }

        // Refresh is needed before reading the counters because Process caches them; reading the
        // peak working set can throw, and that error is ignored.
        process.Refresh();
        try
        {
            processProperties.max_working_ram = (long)Math.Max(processProperties.max_working_ram, process.PeakWorkingSet64);
        }
        catch { }
        // The processor time cannot be read either once the process has exited and been reaped (Linux).
        try { processProperties.total_processor_time = process.TotalProcessorTime; } catch (InvalidOperationException) { }

        // The wait returns false when it elapses with the process still running, so the body runs
        // once per wait; exit leaves the loop.
        while (await SolverMc.Functions.WaitForExitAsync(process, WaitForExitMilliseconds, default).ConfigureAwait(false) == false)
        {
            process.Refresh();
            try
            {
                processProperties.max_working_ram = (long)Math.Max(processProperties.max_working_ram, process.PeakWorkingSet64);
            }
            catch { }
            try { LastTotalProcessorTime = process.TotalProcessorTime; } catch (InvalidOperationException) { }
            processProperties.total_process_time = DateTime.Now - START;


            //VYHODNOCENI ODPOVEDI
            if (processProperties.total_processor_time == LastTotalProcessorTime)//neodpovida
            {
                if (SpravaNeodpovidajichProcesu == eNonRespondingProcesses.INTERRUPT)
                {
                    if (++PocitadloCrashCyklu > locPocetCykluCekani)
                    {
                        process.Kill();
                        processProperties.process_status = ProcessProperties.eProcessStatus.END;
                        processProperties.process_exit_code = ProcessProperties.eProcessExitCode.FALSE;
                        process.Refresh();
                        processProperties.total_processor_time = process.TotalProcessorTime;
                        processProperties.total_process_time = DateTime.Now - START;
                        return processProperties;
                    }
                }
            }
            else
            {
                PocitadloCrashCyklu = 0;
                processProperties.total_processor_time = LastTotalProcessorTime;
            }


            // The limit is checked only once per wait, so a process can run up to one wait past
            // it; e.g. TIMEOUT 60 with 59 s used is caught at the next wait.
            if (TIMEOUT > 0)
            {
                process.Refresh();
                if (process.TotalProcessorTime.TotalSeconds > TIMEOUT)
                {
                    process.Kill();
                    processProperties.process_status = ProcessProperties.eProcessStatus.END;
                    processProperties.process_exit_code = ProcessProperties.eProcessExitCode.TIMEOUT;
                    process.Refresh();
                    processProperties.total_processor_time = process.TotalProcessorTime;
                    processProperties.total_process_time = DateTime.Now - START;
                    return processProperties;
                }
            }
        }


        //ZISKANI VYSTUPNI INFORMACE
        processProperties.process_exit_value = process.ExitCode;
        // Casting to uint turns negative exit codes into huge values, so only 0 and 1 count as OK;
        // e.g. -1 becomes 4294967295 and gives FALSE.
        if ((uint)process.ExitCode > 1)
        {
            processProperties.process_exit_code = ProcessProperties.eProcessExitCode.FALSE;
        }
        else
        {
            processProperties.process_exit_code = ProcessProperties.eProcessExitCode.OK;
        }

        processProperties.process_status = ProcessProperties.eProcessStatus.END;
        process.Refresh();
        try { processProperties.total_processor_time = process.TotalProcessorTime; } catch (InvalidOperationException) { }
        processProperties.total_process_time = DateTime.Now - START;
        return processProperties;
    }


    /// <summary>
    /// Builds but does not start the process; ProcessWaitForExit starts it. Output is not
    /// redirected, so the child writes to the inherited console.
    /// </summary>
    public void CreateProcess(string line_file_name, string line_arguments, string working_directory, bool workstation_gc = false)
    {
        process = new Process();
        process.StartInfo = new ProcessStartInfo(line_file_name, line_arguments)
        {
            RedirectStandardOutput = false,
            UseShellExecute = false,
            CreateNoWindow = false
        };
        process.StartInfo.WorkingDirectory = working_directory;

        if (workstation_gc)
            SetWorkstationGc(process.StartInfo);
    }

    /// <summary>
    /// Both variables are written so the child runs workstation GC whichever runtime it uses; only
    /// the child's environment block changes.
    /// </summary>
    static void SetWorkstationGc(ProcessStartInfo psi)
    {
        //.NET Core (runtimeconfig.json)
        psi.EnvironmentVariables["DOTNET_gcServer"] = "0";

        //.NET Framework (COMPlus)
        psi.EnvironmentVariables["COMPlus_gcServer"] = "0";
    }
    /// <summary>
    /// Same setup as CreateProcess but without a working directory or GC option, then waits with no
    /// timeout.
    /// </summary>
    public async Task<ProcessProperties> StartWaitProcess(string line_file_name, string line_arguments, eProcessType typ_procesu = eProcessType.PARENT)
    {
        process = new Process();
        process.StartInfo = new ProcessStartInfo(line_file_name, line_arguments)
        {
            RedirectStandardOutput = false,
            UseShellExecute = false,
            CreateNoWindow = false
        };

        return await ProcessWaitForExit(typ_procesu).ConfigureAwait(false);


    }
    public string StartWaitProcessSVN(string line_file_name, string line_arguments)
    {
        Process process_SVN;
        ProcessStartInfo startInfo = new ProcessStartInfo()
        {
            FileName = line_file_name,
            Arguments = line_arguments,
            RedirectStandardOutput = true,
            UseShellExecute = false,
            CreateNoWindow = false
        };

        process_SVN = new Process();
        process_SVN.StartInfo = startInfo;
        process_SVN.Start(); // Start process

        // Reading standard output to its end before WaitForExit keeps a child that fills the pipe
        // buffer from blocking while this side waits for it to exit.
        string output = process_SVN.StandardOutput.ReadToEnd();

        process_SVN.WaitForExit();
        int exitCode = process_SVN.ExitCode;
        return output;
    }
}
