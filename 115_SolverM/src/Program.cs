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

            NewCommunication.ShowUiStarter ??= StartConsoleProgress;
            List<string> arguments = args.ToList();
            var cts = new CancellationTokenSource();
            Manager.ManagerInput mi = Manager.ManagerInput.CreateManagerInput(arguments);
            try
            {
                var manager = new Manager(cts, mi, arguments);
                NewCommunication.Quit quit = await manager.Run().ConfigureAwait(false);
                // The end of the run goes to the host and the progress window; the communication stops the run's
                // cancellation source once they have it.
                manager.actions.EnqueueMy(quit);
                cts.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(10));
                return (int)quit.result;
            }
            finally
            {
                Log.CloseAndFlush();
            }
        }

        /// <summary>
        /// The progress window of a console run: the texts of the log go to the standard output and those of the error
        /// log to the standard error, until the run quits.
        /// </summary>
        private static bool StartConsoleProgress(CancellationTokenSource cts, NewCommunication.MyQueue<NewCommunication.Action> actions,
            NewCommunication.MyQueue<NewCommunication.Action> toUi)
        {
            new Thread(() =>
            {
                for (NewCommunication.Action a = null; a is not NewCommunication.Quit;)
                {
                    while (!toUi.TryDequeue(out a))
                        toUi.itemAdded.WaitOne();
                    if (a is NewCommunication.AddTextToLog text)
                        Console.Write(text.text);
                    else if (a is NewCommunication.AddTextToLogErr error)
                        Console.Error.Write(error.text);
                }
            }) { IsBackground = true, Name = "Progress" }.Start();
            return true;
        }
    }
}
