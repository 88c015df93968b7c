/*
 * Narrows the generic store modifier to ExchangeCoreResult results; input and output must derive
 * from the application JSON bases and have parameterless constructors.
 */
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.Common.Contracts.Application
{
    /// <summary>
    /// store modifier of the SAF-exchange-like tools
    /// </summary>
    public interface ISafExchangeApplicationStoreModifierBase<TInput, TOutput, TShared> : IApplicationStoreModifier<TInput, TOutput, TShared, ExchangeCoreResult>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
        where TShared : class, new()
    {
        /// <summary>
        /// Write-only: a caller can set the flag, but this contract gives no way to read it back.
        /// </summary>
        bool IsValid { set; }
    }
}
