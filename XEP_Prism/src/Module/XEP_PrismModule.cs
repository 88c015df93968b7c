using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_Prism.Implementation;
using XEP_Prism.Interfaces;
using XEP_Prism.Interfaces.RegionHelp;
using XEP_Prism.Interfaces.UserControlHelp;

namespace XEP_Prism.Module
{
    /// <summary>
    /// Registers the resolvers, the event aggregator and the view helpers that every other module
    /// builds on; it goes first in every module catalog.
    /// </summary>
    [Module(ModuleName = "XEP_PrismModule")]
    public class XEP_PrismModule : IModule
    {
        private readonly IUnityContainer m_container;

        public XEP_PrismModule(IUnityContainer container)
        {
            m_container = container;
        }

        public void Initialize()
        {
            RegistrResolvers(m_container);
        }

        /// <summary>
        /// Safe to call more than once; an aggregator already in the container is kept.
        /// </summary>
        public static void RegistrResolvers(IUnityContainer container)
        {
            container.RegisterType(typeof(IXEP_Resolver<>), typeof(XEP_Resolver<>));
            container.RegisterType(typeof(IXEP_EventResolver<>), typeof(XEP_EventResolver<>));
            container.RegisterType(typeof(IXEP_ViewProxy<>), typeof(XEP_ViewProxy<>));
            container.RegisterType<IXEP_RegionViewSwaper, XEP_RegionViewSwaper>();
            if (!container.IsRegistered<IEventAggregator>())
            {
                container.RegisterSingleton<IEventAggregator, EventAggregator>();
            }
        }
    }
}
