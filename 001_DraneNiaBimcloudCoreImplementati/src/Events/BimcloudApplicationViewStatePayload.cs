/*
 * Empty payload type that tags Bimcloud view-state events; all behaviour is inherited.
 */
using DraneNia.Kernel.ApplicationShared.Implementation.Events;

namespace DraneNia.Bimcloud.Core.Implementation.Events
{
    public sealed class BimcloudApplicationViewStatePayload : SafApplicationViewStatePayloadBase
    {
    }
}
