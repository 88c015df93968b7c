/*
 * Declares callbacks taking two payloads, applied together with both values; unlike the
 * one-payload holder it has no Clear.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.CallBacks
{
    public interface ICallBackHolderActionParamParam<TFirst, TSecond>
    {
        void RegisterCallBack(Action<TFirst, TSecond> callback);

        void ApplyCallBacks(TFirst payloadFirst, TSecond payloadSecond);
    }
}
