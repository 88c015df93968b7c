/*
 * Declares the settable core of an application's state: shared data, exchange result, context and
 * output. Unlike the query interface, these members have setters, and paths and process facts are
 * absent.
 */
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Contracts.Application.Store
{
    public interface IApplicationStore<TInput, TOutput, TShared, TExchangeResult>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
        where TShared : class, new()
        where TExchangeResult : class, new()
    {
        TShared ApplicationShared { get; set; }

        TExchangeResult Exchange { get; set; }

        ApplicationContext<TInput> Context { get; set; }

        TOutput JsonOutput { get; set; }
    }
}
