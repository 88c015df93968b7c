/*
 * Lets a class take a typed resolver instead of the whole container. XEP_Resolver resolves T on
 * every call, optionally overriding constructor parameters. XEP_EventResolver fetches a Prism
 * event from the event aggregator.
 */
using Unity;
using Unity.Resolution;
using XEP_Prism.Interfaces;

namespace XEP_Prism.Implementation
{
    public class XEP_Resolver<T> : IXEP_Resolver<T>
    {
        private readonly IUnityContainer m_container;

        public XEP_Resolver(IUnityContainer container)
        {
            m_container = container;
        }

        public T Resolve()
        {
            return m_container.Resolve<T>();
        }

        public T Resolve(params ResolverOverride[] overrides)
        {
            return m_container.Resolve<T>(overrides);
        }

        /// <summary>
        /// Replaces the constructor parameter of that name with the given value, for this resolve
        /// only.
        /// </summary>
        public T Resolve(string resolvingAttributeName, object resolvingAttributeValue)
        {
            return m_container.Resolve<T>(new ParameterOverride(resolvingAttributeName, resolvingAttributeValue));
        }
    }

    public class XEP_EventResolver<TEvent> : IXEP_EventResolver<TEvent> where TEvent : Microsoft.Practices.Prism.Events.EventBase, new()
    {
        private readonly Microsoft.Practices.Prism.Events.IEventAggregator m_eventAggregator;

        public XEP_EventResolver(Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator)
        {
            m_eventAggregator = eventAggregator;
        }

        public TEvent Resolve()
        {
            // The aggregator keeps one event per type, so every call returns the same event
            // object.
            return m_eventAggregator.GetEvent<TEvent>();
        }
    }
}
