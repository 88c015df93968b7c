/*
 * Starts the connector service and keeps the runner alive until a task from the caller completes.
 * RunAsync stores the caller's awaitable, calls Initialize on the connector service with the
 * settings, and returns -1 if that throws InvalidOperationException or ArgumentException. If
 * initialization works, it awaits the caller's task and returns 1. Dispose disposes the connector
 * service once, guarded by a flag.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Runner
{
    using System;
    using System.Threading.Tasks;

    using GarveNor.Events;
    using Communication;

    using DraneNia.ThirdParty.SDK.Models.Configuration;

    internal sealed class ThirdPartyConnectorRunner : IThirdPartyConnectorRunner, IDisposable
    {
        #region Variables
        private bool disposed;
        private readonly IThirdPartyConnectorService thirdPartyConnectorService;
        private readonly IEventService eventService;
        #endregion

        #region Events

        /// <summary>
        /// The default returns the task of a fresh TaskCompletionSource that nothing completes.
        /// RunAsync always replaces it before invoking it, so the default is never awaited here.
        /// </summary>
        private Func<Task<object>> waitForUserInput = () => new TaskCompletionSource<object>().Task;

        #endregion

        public ThirdPartyConnectorRunner(IThirdPartyConnectorService thirdPartyConnectorService, IEventService eventService)
        {
            this.thirdPartyConnectorService = thirdPartyConnectorService;
            this.eventService = eventService;
        }

        public void Dispose()
        {
            // The trace is published on every call, even a repeated one, because it comes before
            // the disposed check.
            this.eventService.Publish(LogEvent.Trace("-"));

            if (this.disposed)
            {
                return;
            }

            // The flag is set only after the service is disposed, so a second Dispose call returns
            // early without disposing again.
            this.thirdPartyConnectorService.Dispose();
            this.disposed = true;
        }

        /// <summary>
        /// Main entry point for connector app.
        /// </summary>
        /// <param name="settings">
        /// Input/output local folders within a given working directory.
        /// </param>
        /// <param name="awaitableTask"> Task that will be waited for to finish before exiting this runner.</param>
        /// <returns>Exit code</returns>
        public async Task<int> RunAsync(ApiCommunicatorSettings settings, Func<Task<object>> awaitableTask)
        {
            this.waitForUserInput = awaitableTask;

            try
            {
                this.eventService.Publish(LogEvent.Trace("-"));
                // Only the two exception types below become the -1 exit code. Any other exception
                // from Initialize propagates out of RunAsync.
                this.thirdPartyConnectorService.Initialize(settings);
            }
            catch (InvalidOperationException exception)
            {
                this.eventService.Publish(LogEvent.Error($"invalid operation exception: {exception.Message}"));
                return -1;
            }
            catch (ArgumentException exception)
            {
                this.eventService.Publish(
                    LogEvent.Error($"argument exception: {exception.Message}"));
                return -1;
            }

            this.eventService.Publish(LogEvent.Info("Initialized and waiting."));
            // The 1 is returned only after the supplied task completes. A task that never
            // completes keeps RunAsync pending indefinitely.
            await this.waitForUserInput.Invoke();
            return 1;
        }
    }
}
