/*
 * Declares registering and raising application events keyed by payload type. Handlers are added as
 * plain, result-returning or asynchronous delegates, and each registration returns a token that
 * DoUnregisterCallBack takes to remove it. The Call methods raise an event with no result, with a
 * read-only list of results, or asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Contracts.Application
{
    public interface IApplicationEventHandlers
    {
        bool DoUnregisterCallBack(ApplicationCallBackToken token);

        ApplicationCallBackToken AddApplicationEventChangeHandler(Action<ApplicationPayload> handler, Type payloadType);

        ApplicationCallBackToken AddApplicationEventHandlerResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type payloadType);

        ApplicationCallBackToken AddApplicationAsyncEventChangeHandler(Func<ApplicationPayload, Task> handler, Type payloadType);

        void CallApplicationEvent(ApplicationPayload payLoad);

        IReadOnlyList<ApplicationCallBackResult> CallApplicationEventResult(ApplicationPayload payLoad);

        void CallApplicationEventAsync(ApplicationPayload payLoad);

        bool IsEventRegistered(Type payload);
    }
}
