using DraneNia.Kernel.Common.Contracts.Application.Wpf;

namespace DraneNia.SafExchange.Core.Contracts.Application
{
    /// <summary>
    /// The SAF exchange tool as its window sees it.
    /// </summary>
    public interface ISafExchangeExternal : IWpfExternal
    {
    }
}
