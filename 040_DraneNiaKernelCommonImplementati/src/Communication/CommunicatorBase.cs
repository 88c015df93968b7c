/*
 * Gives communicators a shared callback registry, a logger and try/catch helpers. The public
 * Register methods wrap plain actions in CommunicatorCallBackData whose function hands the
 * incoming key back as its result. The helpers log only the exception message, run the final
 * action on both paths, and rethrow when asked. Dispose(bool) runs its clean-up once, and derived
 * pipe classes extend it.
 */
#region

using System;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    public class CommunicatorBase : IPipeCommunicatorBase, INoIocResolve
    {
        /// <summary>
        /// Makes Dispose(bool) act once, so the registry is disposed at most one time however often
        /// Dispose is called.
        /// </summary>
        private bool disposedInternal;

        protected readonly ILoggerFacadeEasy logger;

        protected CommunicatorBase(ILoggerFacadeEasy logger, ICommunicatorCallBacks callBacks)
        {
            this.CallBacks = Guard.IsNotNull(callBacks, nameof(callBacks));
            this.logger = Guard.IsNotNull(logger, nameof(logger));
        }

        protected ICommunicatorCallBacks CallBacks { get; }

        public void RegisterDefaultMessageCallback(Action<string> callback)
        {
            // The default callback receives the unmatched message text itself, and the wrapper
            // returns that text unchanged as the run result.
            CallBacks.RegisterDefaultMessageCallback(new Models.Communication.CommunicatorCallBackData(keyIn =>
            {
                callback?.Invoke(keyIn);
                return keyIn;
            }));
        }

        /// <summary>
        /// Disposes the whole registry, so the default callback and all keyed callbacks go with it.
        /// </summary>
        public void UnregisterCallbacks()
        {
            CallBacks.Dispose();
        }

        public void RegisterMessageCallback(string key, Action callback)
        {
            // The keyed action gets no argument, because the key already selects it; the wrapper
            // still returns the key as its result.
            CallBacks.RegisterMessageCallback(key, new Models.Communication.CommunicatorCallBackData(keyIn =>
            {
                callback?.Invoke();
                return keyIn;
            }));
        }

        /// <summary>
        /// A null action or final is skipped. When isRethrow is false, an exception is logged and
        /// swallowed, and the caller cannot tell that it happened.
        /// </summary>
        protected void ExecuteInTryCatch(Action action, Action final, bool isRethrow)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception e)
            {
                logger.Log(e?.Message, Category.Error);
                // A bare throw keeps the original stack trace; the finally block still runs first.
                if (isRethrow) throw;
            }
            finally
            {
                final?.Invoke();
            }
        }

        /// <summary>
        /// The delegate is awaited, so exceptions raised after the first await are also caught,
        /// logged and optionally rethrown.
        /// </summary>
        protected async Task ExecuteInTryCatchAsync(Func<Task> action, Action final, bool isRethrow)
        {
            try
            {
                await action();
            }
            catch (Exception e)
            {
                logger.Log(e?.Message, Category.Error);
                if (isRethrow) throw;
            }
            finally
            {
                final?.Invoke();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overrides release their own resources and then call this base last, so the callback
        /// registry is cleared after the pipe is closed.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (disposedInternal) return;

            if (isDisposing) CallBacks.Dispose();

            disposedInternal = true;
        }
    }
}
