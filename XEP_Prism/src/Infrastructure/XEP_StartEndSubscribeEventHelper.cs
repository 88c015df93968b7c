/*
 * Subscribes to both events as soon as it is constructed, through Subscribe4Action, which holds
 * strong references. The lambdas read the callback properties when an event is published. A
 * callback can therefore be set or replaced after construction, and an event published while its
 * callback is null is dropped. The subscriptions keep this helper alive until Dispose.
 */
using System;
using Microsoft.Practices.Prism.Events;
using PrideLor.Info;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;

namespace XEP_Prism.Infrastructure
{
    /// <summary>
    /// Subscribes to a start and an end event at once and hands their payloads to the callbacks
    /// set on it; Dispose ends both subscriptions.
    /// </summary>
    public class XEP_StartEndSubscribeEventHelper<TStartEvent, TStartPayload, TEndEvent, TEndPayload> : IDisposable
        where TStartEvent : CompositePresentationEvent<TStartPayload>, new()
        where TEndEvent : CompositePresentationEvent<TEndPayload>, new()
    {
        private readonly TStartEvent m_startEvent;
        private readonly TEndEvent m_endEvent;
        private readonly SubscriptionToken m_startToken;
        private readonly SubscriptionToken m_endToken;

        public XEP_StartEndSubscribeEventHelper(IXEP_EventResolver<TStartEvent> startResolver,
            IXEP_EventResolver<TEndEvent> endResolver, IXEP_AplicationInfo appInfo)
        {
            m_startEvent = startResolver.Resolve();
            m_endEvent = endResolver.Resolve();
            m_startToken = m_startEvent.Subscribe4Action(payload => StartEventSubCallBack?.Invoke(payload), appInfo);
            m_endToken = m_endEvent.Subscribe4Action(payload => EndEventSubCallBack?.Invoke(payload), appInfo);
        }

        public Action<TStartPayload> StartEventSubCallBack { get; set; }

        public Action<TEndPayload> EndEventSubCallBack { get; set; }

        /// <summary>
        /// Must be called to let the helper be collected, since both subscriptions hold it
        /// strongly.
        /// </summary>
        public void Dispose()
        {
            m_startEvent.Unsubscribe(m_startToken);
            m_endEvent.Unsubscribe(m_endToken);
        }
    }
}
