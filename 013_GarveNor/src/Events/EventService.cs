/*
 * Delivers each published event synchronously to every subscription whose event type the payload
 * is an instance of, in subscription order. Subscribe stores a type-erased handler, and disposing
 * the returned subscription or calling Unsubscribe removes it. One lock on the subscription list
 * guards every change and lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;

namespace GarveNor.Events
{
    /// <summary>
    /// Synchronous event service: a published event goes to every handler subscribed to its type or to one of its
    /// base types, in the order of subscription.
    /// </summary>
    public class EventService : IEventService
    {
        /// <summary>
        /// Kept in subscription order, and also used as the lock object.
        /// </summary>
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public void Publish<TEvent>(TEvent payload) where TEvent : IEvent
        {
            Guard.IsNotNull(payload, nameof(payload));
            Subscription[] receivers;
            lock (subscriptions)
            {
                // The matches are copied out under the lock, so handlers run unlocked and may
                // subscribe or unsubscribe without changing this delivery.
                receivers = subscriptions.Where(x => x.EventType.IsInstanceOfType(payload)).ToArray();
            }

            foreach (var receiver in receivers)
            {
                // A handler that throws stops delivery to the rest.
                receiver.Handler(payload);
            }
        }

        public IEventSubscription Subscribe<TEvent>(Action<TEvent> handler) where TEvent : IEvent
        {
            Guard.IsNotNull(handler, nameof(handler));
            // The cast cannot fail, because Publish only passes payloads that are instances of the
            // subscribed type.
            var subscription = new Subscription(this, typeof(TEvent), payload => handler((TEvent)payload));
            lock (subscriptions)
            {
                subscriptions.Add(subscription);
            }

            return subscription;
        }

        public void Unsubscribe(IEventSubscription subscription)
        {
            lock (subscriptions)
            {
                subscriptions.Remove(subscription as Subscription);
            }
        }

        private sealed class Subscription : IEventSubscription
        {
            private readonly EventService service;

            public Subscription(EventService service, Type eventType, Action<object> handler)
            {
                this.service = service;
                EventType = eventType;
                Handler = handler;
            }

            public Type EventType { get; }

            public Action<object> Handler { get; }

            public void Dispose() => service.Unsubscribe(this);
        }
    }
}
