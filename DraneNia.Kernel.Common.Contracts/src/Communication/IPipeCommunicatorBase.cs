/*
 * Declares disposable pipe callbacks: a default one taking the message string, keyed ones taking
 * nothing, and removal of all.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.Communication
{
    public interface IPipeCommunicatorBase : IDisposable
    {
        void RegisterDefaultMessageCallback(Action<string> callback);

        void RegisterMessageCallback(string key, Action callback);

        void UnregisterCallbacks();
    }
}
