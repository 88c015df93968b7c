/*
 * Output base adding one IsValid flag to the general output json.
 */
using DraneNia.Kernel.Common.Models.AppInOut;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.Shared
{
    public class SafExchangeOutputJsonCoreBase : ApplicationOutputJsonBase
    {
        public bool IsValid { get; set; }
    }
}
