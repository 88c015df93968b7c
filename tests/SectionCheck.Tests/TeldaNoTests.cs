using System.Linq;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using IxleRio.Concrete;
using TeldaNo.ApplicationStart;
using TeldaNo.Logging;
using Unity;
using XEP_CheckManager.Model.Interfaces;
using XEP_Prism.Implementation;
using ZalraVan.Model.Abstract.Shared;
using Xunit;

namespace SectionCheck.Tests
{
    public class TeldaNoTests
    {
        /// <summary>
        /// 028's bootstrapper with the catalog it configures. Its shell is a WPF window, and each
        /// module's Initialize names its WPF views, which Mono cannot load: the modules are created
        /// through the container as the bootstrapper creates them, on the container that 023's start
        /// helpers configure, and register their types (the Prism module, which has no views, is
        /// initialised).
        /// </summary>
        private sealed class WindowlessBootstrapper : TeldaNoBootstrapper
        {
            public WindowlessBootstrapper() : base(TeldaNoFactory.CreateStartupArgsData(new OBVOLOR_SCCmdLineParser(new string[0])))
            {
            }

            public IModuleCatalog Configure()
            {
                Logger = CreateLogger();
                ModuleCatalog = new ModuleCatalog();
                ConfigureModuleCatalog();
                return ModuleCatalog;
            }

            public ILoggerFacade CreatedLogger => Logger;
        }

        [Fact]
        public void Bootstrapper_ConfiguresTheCatalog_AndEveryModuleRegistersItsTypes()
        {
            var bootstrapper = new WindowlessBootstrapper();
            IModuleCatalog catalog = bootstrapper.Configure();
            Assert.IsType<TeldaNoLog4NetLogger>(bootstrapper.CreatedLogger);
            Assert.Equal("XEP_PrismModule", catalog.Modules.First().ModuleName);
            Assert.Equal("TeldaNoModule", catalog.Modules.Last().ModuleName);
            Assert.Equal(14, catalog.Modules.Count());

            using (var start = new SectionCheckStart())
            {
                start.Container.RegisterSingleton<IRegionManager, RegionManager>();
                foreach (ModuleInfo info in catalog.Modules)
                {
                    object module = start.Container.Resolve(System.Type.GetType(info.ModuleType, true));
                    if (module is XEP_Module withViews)
                    {
                        withViews.InitializeOnlyTypes();
                    }
                    else
                    {
                        ((IModule)module).Initialize();
                    }
                }

                Assert.Same(start.Container.Resolve<IXEP_CheckResultManager>(), start.Container.Resolve<IXEP_CheckResultManager>());
                Assert.NotNull(start.Container.Resolve<IZalraVanManager>());
            }
        }
    }
}
