/*
 * Declares payload-to-result callbacks whose application returns a read-only list of results.
 */
using System;
using System.Collections.Generic;

namespace DraneNia.Kernel.Common.Contracts.CallBacks
{
    public interface ICallBackHolderFuncParam<T, U>
    {
        void RegisterCallBack(Func<T, U> callback);

        IReadOnlyList<U> ApplyCallBacks(T payload);
    }
}
