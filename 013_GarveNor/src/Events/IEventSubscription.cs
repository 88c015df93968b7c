using System;

namespace GarveNor.Events
{
    /// <summary>
    /// One subscription to an event service; disposing it unsubscribes.
    /// </summary>
    public interface IEventSubscription : IDisposable
    {
        Type EventType { get; }
    }
}
