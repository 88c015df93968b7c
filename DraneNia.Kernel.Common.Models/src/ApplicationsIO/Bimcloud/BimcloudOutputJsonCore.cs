/*
 * Adds nothing to the shared SAF exchange output base.
 */
using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;

namespace DraneNia.Kernel.Common.Models.ApplicationsIO.Bimcloud
{
    public class BimcloudOutputJsonCore : SafExchangeOutputJsonCoreBase
    {
    }
}
