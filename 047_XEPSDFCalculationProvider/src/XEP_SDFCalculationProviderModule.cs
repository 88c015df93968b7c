/*
 * Prism module that registers the SDF calculation types in the Unity container and then creates
 * the provider, so the provider's event subscriptions are active as soon as the module
 * initializes. Initialize does only this registration and creation.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using Unity.Lifetime;
using XEP_Prism.Implementation;
using XEP_SDFCalculationProvider.Implementation;
using XEP_SDFCalculationProvider.Interfaces;

namespace XEP_SDFCalculationProvider
    {
    [Module(ModuleName = "XEP_SDFCalculationProviderModule")]
    public class XEP_SDFCalculationProviderModule : XEP_Module
        {
        #region Constructors

        public XEP_SDFCalculationProviderModule(IUnityContainer container)
            : base(container)
            {
            }

        #endregion

        #region XEP_Module - Overriden methods

        public override void InitializeOnlyTypes()
            {
            // Transient: each resolution builds a new worker with its own reporters, proxies and
            // stopwatch.
            RegisterType<IXEP_SDFCalculationWorker, XEP_SDFCalculationWorker>(new TransientLifetimeManager());
            RegisterType<IXEP_ResultsRequestResolver, Implementation.Help.XEP_ResultsRequestResolver>(new TransientLifetimeManager());
            // Container-controlled lifetime keeps a single provider per container, so the instance
            // created below is the one that stays subscribed.
            RegisterType<IXEP_SDFCalculationProvider, Implementation.XEP_SDFCalculationProvider>(new ContainerControlledLifetimeManager());

            Create<IXEP_SDFCalculationProvider>();
            }

        public override void Initialize()
            {
            InitializeOnlyTypes();
            }
        #endregion
        }
    }
