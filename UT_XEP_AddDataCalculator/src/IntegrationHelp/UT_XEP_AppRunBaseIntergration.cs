using System.IO.Pipes;

namespace UT_XEP_AddDataCalculator.IntegrationHelp
{
    /// <summary>
    /// Clients of the calculator's pipes on this machine, not yet connected.
    /// </summary>
    public static class UT_XEP_AppRunBaseIntergration
    {
        /// <summary>
        /// A client of the command pipe, which the server serves synchronously.
        /// </summary>
        public static NamedPipeClientStream CreatePipeClient(string pipeName)
        {
            return new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
        }

        /// <summary>
        /// A client of the stop pipe, which the server serves asynchronously.
        /// </summary>
        public static NamedPipeClientStream CreateStopPipeClient(string pipeName)
        {
            return new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
        }
    }
}
