/*
 * Declares a registry of callbacks keyed by payload type, in plain, result-returning and
 * asynchronous forms, each registration returning a token for DoUnregisterCallBack. ApplyCallBacks
 * and its asynchronous form return the results as a read-only list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Contracts.CallBacks
{
    public interface IApplicationCallBacks
    {
        bool IsEventRegistered(Type payload);

        IReadOnlyList<ApplicationCallBackResult> ApplyCallBacks(ApplicationPayload payload);

        Task<IReadOnlyList<ApplicationCallBackResult>> ApplyCallBacksAsync(ApplicationPayload payload);

        bool DoUnregisterCallBack(ApplicationCallBackToken token);

        ApplicationCallBackToken RegisterCallBack(Action<ApplicationPayload> callback, Type payloadType);

        ApplicationCallBackToken RegisterCallBackResult(Func<ApplicationPayload, ApplicationCallBackResult> callback, Type payloadType);

        ApplicationCallBackToken RegisterCallBackAsync(Func<ApplicationPayload, Task> callback, Type payloadType);
    }
}
