/*
 * Declares connecting a plain or result-returning handler to a payload type and checking whether a
 * type is connected, with no token returned.
 */
using System;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Contracts.Events
{
    public interface IApplicationEventConnector
    {
        bool IsConnected(Type type);

        void Connect(Action<ApplicationPayload> handler, Type type);

        void ConnectResult(Func<ApplicationPayload, ApplicationCallBackResult> handler, Type type);
    }
}
