/*
 * Declares callbacks taking one payload, applying them with a value, and clearing them.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.CallBacks
{
    public interface ICallBackHolderActionParam<T>
    {
        void RegisterCallBack(Action<T> callback);

        void ApplyCallBacks(T payload);

        void Clear();
    }
}
