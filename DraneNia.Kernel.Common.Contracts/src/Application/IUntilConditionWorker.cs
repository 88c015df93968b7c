using System;
using DraneNia.Kernel.Common.Models.Application;

namespace DraneNia.Kernel.Common.Contracts.Application
{
    /// <summary>
    /// repeats work until its result fulfils a condition or it throws no exception
    /// </summary>
    public interface IUntilConditionWorker
    {
        T DoUntil<T, TException>(Func<T> worker, Func<T, bool> isDone, UntilConditionWorkerData data) where TException : Exception;

        void DoUntilNoException<TException>(Action worker, UntilConditionWorkerData data) where TException : Exception;
    }
}
