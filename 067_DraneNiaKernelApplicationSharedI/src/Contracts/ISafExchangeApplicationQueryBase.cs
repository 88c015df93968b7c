using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.Common.Contracts.Application
{
    /// <summary>
    /// query of the SAF-exchange-like tools, whose exchange result is an ExchangeCoreResult
    /// </summary>
    public interface ISafExchangeApplicationQueryBase<TInput, TOutput, TShared> : IApplicationQuery<TInput, TOutput, TShared, ExchangeCoreResult>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
        where TShared : class, new()
    {
        bool IsExport { get; }
    }
}
