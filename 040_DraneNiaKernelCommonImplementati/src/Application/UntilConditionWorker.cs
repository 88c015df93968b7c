using System;
using System.Threading;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Models.Application;

namespace DraneNia.Kernel.Common.Implementation.Application
{
    /// <summary>
    /// check condition until present
    /// </summary>
    public class UntilConditionWorker : IUntilConditionWorker
    {
        /// <summary>
        /// Runs the worker until isDone accepts its result, sleeping between attempts. A TException
        /// counts as a failed attempt. When the attempts run out, the last result is returned.
        /// </summary>
        public T DoUntil<T, TException>(Func<T> worker, Func<T, bool> isDone, UntilConditionWorkerData data) where TException : Exception
        {
            T result = default;
            for (var attempt = 0; data.MaximumAttempts < 0 || attempt < data.MaximumAttempts; attempt++)
            {
                try
                {
                    result = worker();
                    if (isDone(result)) return result;
                }
                catch (TException)
                {
                    // try again
                }

                Thread.Sleep(data.SleepMilliseconds);
            }

            return result;
        }

        /// <summary>
        /// Runs the worker until it throws no TException, within the attempts of data.
        /// </summary>
        public void DoUntilNoException<TException>(Action worker, UntilConditionWorkerData data) where TException : Exception
        {
            DoUntil<bool, TException>(() =>
            {
                worker();
                return true;
            }, done => done, data);
        }
    }
}
