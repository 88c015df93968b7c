/*
 * Declares disposable message callbacks registered per string key plus a default one, with
 * RunAsync taking a key and returning a string asynchronously.
 */
using System;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.Communication;

namespace DraneNia.Kernel.Common.Contracts.Communication
{
    public interface ICommunicatorCallBacks : IDisposable
    {
        void RegisterDefaultMessageCallback(CommunicatorCallBackData callback);

        void RegisterMessageCallback(string key, CommunicatorCallBackData callback);

        Task<string> RunAsync(string key);
    }
}
