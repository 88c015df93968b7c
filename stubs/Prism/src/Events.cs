// Stand-in for Prism 4's event aggregation (Microsoft.Practices.Prism.Events), which NuGet does not serve:
// events are kept per type by the aggregator, and publishing calls every live subscriber on the thread it asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Thread a subscriber is called on: the publisher's, the UI (the synchronization context the
    /// event was created under), or a thread-pool thread.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    /// <summary>
    /// Identifies one subscription, so it can be removed again.
    /// </summary>
    public class SubscriptionToken : IEquatable<SubscriptionToken>
    {
        private readonly Guid m_token = Guid.NewGuid();

        public bool Equals(SubscriptionToken other)
        {
            return other != null && m_token == other.m_token;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SubscriptionToken);
        }

        public override int GetHashCode()
        {
            return m_token.GetHashCode();
        }
    }

    public abstract class EventBase
    {
        private readonly List<KeyValuePair<SubscriptionToken, object>> m_subscriptions =
            new List<KeyValuePair<SubscriptionToken, object>>();

        /// <summary>
        /// Context that UIThread subscribers are posted to; without one they run on the publisher's thread.
        /// </summary>
        public SynchronizationContext SynchronizationContext { get; set; }

        protected SubscriptionToken InternalSubscribe(object subscription)
        {
            var token = new SubscriptionToken();
            lock (m_subscriptions)
            {
                m_subscriptions.Add(new KeyValuePair<SubscriptionToken, object>(token, subscription));
            }
            return token;
        }

        /// <summary>
        /// A copy of the subscriptions, so a subscriber may unsubscribe while it is called.
        /// </summary>
        protected object[] GetSubscriptions()
        {
            lock (m_subscriptions)
            {
                return m_subscriptions.Select(s => s.Value).ToArray();
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (m_subscriptions)
            {
                m_subscriptions.RemoveAll(s => s.Key.Equals(token));
            }
        }
    }

    /// <summary>
    /// An event with a payload; subscribers may filter the payloads they get.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private sealed class Subscription
        {
            public Action<TPayload> Action;
            public ThreadOption ThreadOption;
            public Predicate<TPayload> Filter;
        }

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// The subscriber is always held strongly, whatever keepSubscriberReferenceAlive says.
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption,
            bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            return InternalSubscribe(new Subscription { Action = action, ThreadOption = threadOption, Filter = filter });
        }

        public virtual void Publish(TPayload payload)
        {
            foreach (Subscription subscription in GetSubscriptions())
            {
                if (subscription.Filter != null && !subscription.Filter(payload))
                {
                    continue;
                }
                var action = subscription.Action;
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread when SynchronizationContext != null:
                        SynchronizationContext.Post(_ => action(payload), null);
                        break;
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => action(payload));
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Holds one instance of each event type; events created here post UIThread subscribers to the
    /// synchronization context that was current when the aggregator was made.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> m_events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext m_context = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (m_events)
            {
                if (!m_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType { SynchronizationContext = m_context };
                    m_events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }
}
