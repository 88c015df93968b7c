using System;

namespace GarveNor.Events
{
    /// <summary>
    /// Hands published events to the handlers subscribed to their type.
    /// </summary>
    public interface IEventService
    {
        void Publish<TEvent>(TEvent payload) where TEvent : IEvent;

        IEventSubscription Subscribe<TEvent>(Action<TEvent> handler) where TEvent : IEvent;

        void Unsubscribe(IEventSubscription subscription);
    }
}
