/*
 * Sealed SAF-specific form of the kernel view state payload, adding no members.
 */
using DraneNia.Kernel.ApplicationShared.Implementation.Events;

namespace DraneNia.SafExchange.Core.Implementation.Events
{
    public sealed class SafApplicationViewStatePayload : SafApplicationViewStatePayloadBase
    {
    }
}
