using Serilog;

namespace SolverM
{
    /// <summary>
    /// The start of SolverM. Started with -spec it is a worker that runs one native module for its manager; otherwise it
    /// is the calculation manager: -input_file, -working_folder, -program_folder, -set (the Manager.e_set bits), -caller
    /// (FEM, RFEM, TORTETRA, Profiler, VACATKO), -ipaddress and -port or -set_socket, -fem_base_section,
    /// -manager_section and -show_progress_window. The exit code is the result of the run (0 OK, 1 aborted, 2 error).
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Contains("-spec"))
                return Worker.LibCalculation.Run(args);

            List<string> arguments = args.ToList();
            using var cts = new CancellationTokenSource();
            Manager.ManagerInput mi = Manager.ManagerInput.CreateManagerInput(arguments);
            try
            {
                NewCommunication.Quit quit = await new Manager(cts, mi, arguments).Run().ConfigureAwait(false);
                return (int)quit.result;
            }
            finally
            {
                Log.CloseAndFlush();
            }
        }
    }
}
