/*
 * Empty payload that tags import-from-Bimcloud events; any data comes from
 * ApplicationViewStatePayload.
 */
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Bimcloud.Core.Implementation.Events
{
    public sealed class BimcloudImportFromBimcloudPayload : ApplicationViewStatePayload
    {
    }
}
