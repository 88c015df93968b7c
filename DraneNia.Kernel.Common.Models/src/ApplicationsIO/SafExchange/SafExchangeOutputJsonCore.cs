/*
 * Exchange output with one extra mapping flag, false until the writer sets it.
 */
using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange
{
    public class SafExchangeOutputJsonCore : SafExchangeOutputJsonCoreBase
    {
        public bool IsMappingOk { get; set; }
    }
}
