/*
 * Runs the connector from its settings around a delegate that yields the awaited task, with an
 * integer result.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Runner
{
    using System;
    using System.Threading.Tasks;

    using DraneNia.ThirdParty.SDK.Models.Configuration;

    internal interface IThirdPartyConnectorRunner : IDisposable
    {
        Task<int> RunAsync(ApiCommunicatorSettings settings, Func<Task<object>> awaitableTask);
    }
}
