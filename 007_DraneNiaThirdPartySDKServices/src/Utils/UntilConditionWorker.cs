using System;
using System.Threading;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal partial class UntilConditionWorker : IUntilConditionWorker
    {
        /// <summary>
        /// Runs the worker until isDone accepts its result, sleeping between attempts; a TException counts as
        /// a failed attempt. When the attempts run out, the last result is returned.
        /// </summary>
        public T DoUntil<T, TException>(Func<T> worker, Func<T, bool> isDone, DraneNia.ThirdParty.SDK.Models.Utils.UntilConditionWorkerSettings settings) where TException : Exception
        {
            T result = default(T);
            // A negative MaximumAttempts retries without limit. Zero makes no attempt and returns
            // default(T).
            for (var attempt = 0; settings.MaximumAttempts < 0 || attempt < settings.MaximumAttempts; attempt++)
            {
                try
                {
                    result = worker();
                    if (isDone(result))
                    {
                        return result;
                    }
                }
                catch (TException)
                {
                    // tried again
                }

                // The sleep also happens after the final failed attempt, before returning.
                Thread.Sleep(settings.SleepMilliseconds);
            }

            return result;
        }

        public void DoUntilNoException<TException>(Action worker, DraneNia.ThirdParty.SDK.Models.Utils.UntilConditionWorkerSettings settings) where TException : Exception
        {
            // isDone always accepts, so this stops after the first call that does not throw
            // TException. Any other exception type propagates immediately.
            DoUntil<object, TException>(
                () =>
                {
                    worker();
                    return null;
                },
                (result) => { return true; }, 
                settings
            );
        }
    }
}
