using DraneNia.JalvaVex.Conversion.Models.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.Processes;

public sealed class ProcessService : IProcessService
{
    /// <summary>
    /// The wait is capped at ten minutes so a hung program cannot block the conversion forever.
    /// </summary>
    private const int WaitForProcessTimeoutInMilliseconds = 600000; // 10 mins
    private readonly ProcessConfiguration config;

    public ProcessService(ProcessConfiguration config)
    {
        this.config = config;
    }

    private Process CreateProcess(string executable, string[] arguments)
    {
        var proc = new Process
        {
            StartInfo = new ProcessStartInfo(executable, string.Join(" ", arguments))
            {
                CreateNoWindow = config.ShouldCreateNoWindow,
                WindowStyle = config.WindowStyle,
                UseShellExecute = config.ShouldUseShellExecute
            }
        };
        return proc;
    }

    private bool CheckExecutable(string executable)
    {
        return string.IsNullOrWhiteSpace(executable) == false && File.Exists(executable);
    }

    public int Start(string executable, params string[] arguments)
    {
        return Start(executable, true, arguments);
    }

    /// <summary>
    /// Returns -1 for a missing executable, a failed start or a run past the wait, 0 when not
    /// waiting, otherwise the exit code.
    /// </summary>
    public int Start(string executable, bool shouldWaitForProcess, params string[] arguments)
    {
        if (CheckExecutable(executable))
        {
            var proc = CreateProcess(executable, arguments);
            var isProcessStarted = proc.Start();

            if (isProcessStarted)
            {
                if (shouldWaitForProcess)
                {
                    // If the ten-minute wait runs out, the process is still running, so it is
                    // stopped and -1 is returned.
                    if (!proc.WaitForExit(WaitForProcessTimeoutInMilliseconds))
                    {
                        proc.Kill();
                        return -1;
                    }

                    return proc.ExitCode;
                }

                return 0;
            }
        }

        return -1;
    }
}
