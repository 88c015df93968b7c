using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace XEP_Prism.Implementation
{
    /// <summary>
    /// Base of the family's modules: registers types, singletons, instances and views through the
    /// container and region manager it is given.
    /// </summary>
    public abstract class XEP_Module : IModule
    {
        protected readonly IUnityContainer m_container;
        protected readonly IRegionManager m_regionManager;

        protected XEP_Module(IUnityContainer container, IRegionManager regionManager = null)
        {
            m_container = container;
            m_regionManager = regionManager;
        }

        /// <summary>
        /// Registers the module's types only, without views or start-up work.
        /// </summary>
        public abstract void InitializeOnlyTypes();

        public abstract void Initialize();

        protected void RegisterType<TFrom, TTo>(params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            m_container.RegisterType<TFrom, TTo>(injectionMembers);
        }

        protected void RegisterType<TFrom, TTo>(ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            m_container.RegisterType<TFrom, TTo>(lifetimeManager, injectionMembers);
        }

        protected void RegisterSingleton<TFrom, TTo>(params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            m_container.RegisterSingleton<TFrom, TTo>(injectionMembers);
        }

        protected void RegisterInstance<T>(T instance)
        {
            m_container.RegisterInstance(instance);
        }

        protected T Resolve<T>()
        {
            return m_container.Resolve<T>();
        }

        /// <summary>
        /// Creates the registered instance now, e.g. a service that must subscribe to its events
        /// before any is published.
        /// </summary>
        protected T Create<T>()
        {
            return m_container.Resolve<T>();
        }

        protected void RegisterViewWithRegion<TView>(string regionName)
        {
            m_regionManager.RegisterViewWithRegion(regionName, typeof(TView));
        }
    }
}
