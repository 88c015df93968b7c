using System.Diagnostics;

namespace SolverMc
{
    /// <summary>
    /// Keeps the processes that the manager starts (workers, Solver.exe) so that they end with it: those still running
    /// when the manager exits are killed.
    /// </summary>
    public static class ChildProcessTracker
    {
        private static readonly List<Process> processes = new List<Process>();

        static ChildProcessTracker()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => KillAll();
        }

        public static void AddProcess(Process process)
        {
            lock (processes)
                processes.Add(process);
        }

        private static void KillAll()
        {
            lock (processes)
                foreach (Process p in processes)
                {
                    try
                    {
                        if (!p.HasExited)
                            p.Kill(true);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
        }
    }
}
