using System.Diagnostics;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Implementation.Application
{
    /// <summary>
    /// exports application state into output json outline.
    /// </summary>
    /// <typeparam name="TData">type of data</typeparam>
    public class ApplicationStateExporter<TData> : IApplicationStateExporter<TData>, INoIocResolve where TData : ApplicationOutputJsonBase, new()
    {
        /// <summary>
        /// prepares ok state
        /// </summary>
        /// <param name="viewState">view state from app</param>
        /// <returns></returns>
        public virtual TData PrepareOkState(ApplicationViewState viewState)
        {
            // Records this tool's own process id, not the host's.
            var result = new TData
            {
                ProcessId = Process.GetCurrentProcess().Id,
                ApplicationState = ApplicationState.Ok,
                ApplicationViewState = viewState,
            };
            return result;
        }

        /// <summary>
        /// prepares not started
        /// </summary>
        /// <param name="exception">ex</param>
        /// <returns></returns>
        public virtual TData PrepareNotStartedState(System.Exception exception)
        {
            // Used when start-up fails. The view state is always NotStarted, and only the
            // exception's message is kept, not its type or stack trace. The exception must not be
            // null.
            var result = new TData
                {
                    ProcessId = Process.GetCurrentProcess().Id, ApplicationState = ApplicationState.FailToStart,
                    ApplicationViewState = ApplicationViewState.NotStarted,
                    Info = exception.Message
                };
            return result;
        }
    }
}
