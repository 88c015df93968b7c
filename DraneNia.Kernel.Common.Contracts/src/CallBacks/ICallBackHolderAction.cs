/*
 * Declares collecting parameterless callbacks and invoking the registered ones together.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.CallBacks
{
    public interface ICallBackHolderAction
    {
        void RegisterCallBack(Action callback);

        void ApplyCallBacks();
    }
}
