/*
 * Registers this module's services in the Unity container ahead of the other modules, together
 * with the dialog service, app info, startup data and EMD directory instances supplied by the
 * caller.
 */
using Unity;
using Unity.Lifetime;
using XEP_CheckSelector.Module;
using PrideLor.Exceptions;
using PrideLor.Info;
using PrideLor.Infrastructure;
using PrideLor.Services;
using XEP_EmdReadWrite.Module;
using JalteRex.Infrastructure;
using NorsaRio.Abstract.AppStart;
using NorsaRio.Concrete.CmdLineUtils;
using IxleRio.Abstract;
using IxleRio.Concrete;
using XEP_SectionCheckCommonLibrary.Conventors;
using XEP_SectionCheckEsaCommunication.Module;
using MelveLor.Module;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.CheckPreparation;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckServices.Concrete.Calculation;
using XEP_SectionCheckServices.Module;
using XEP_UserInfoManager.Module;
using JalteRex.EmdDirectory.Interface;
using NorsaRio.Abstract.ThreadHelp;
using NorsaRio.Concrete.ThreadHelp;

namespace IxleRio.Module
{
    public class IxleRioModule
    {
        public static void RegisterInAdvance(IUnityContainer container, IXEP_StartupArgsData startupData, IXEP_DialogService dialogService, IXEP_AplicationInfo appInfo, IXEP_EmdDirectory emdDir)
        {
            // Transient registrations create a new object on every resolve.
            container.RegisterType<IXEP_LoadTypeFinder, OBVOLOR_LoadTypeFinder>(new TransientLifetimeManager());
            container.RegisterType<IXEP_CheckPreparator, OBVOLOR_CheckPreparator>(new TransientLifetimeManager());
            container.RegisterType<IXEP_AutoCalculator, OBVOLOR_AutoCalculator>(new TransientLifetimeManager());
            container.RegisterType<IXEP_BootstrapperHelp, OBVOLOR_BootstrapperHelp>(new TransientLifetimeManager());
            // Both bootstrapper interfaces map to the same class, but because the registrations
            // are transient, each resolve creates a separate object.
            container.RegisterType<IXEP_BootstrapperReloadHelp, OBVOLOR_BootstrapperHelp>(new TransientLifetimeManager());
            container.RegisterType<IXEP_SDFLayoutProvider, XEP_SDFLayoutProvider>(new TransientLifetimeManager());
            container.RegisterType<IXEP_AppStartContext, OBVOLOR_AppStartContext>(new TransientLifetimeManager());
            container.RegisterType<IXEP_SDFCalcCheckSettings, XEP_SDFCalcCheckSettings>(new ContainerControlledLifetimeManager());
            // The check settings are a single container-wide instance, resolved at once so it
            // exists before anything else asks for it.
            container.Resolve<IXEP_SDFCalcCheckSettings>(); //create here
            // Registering an instance again on a later call replaces the earlier one, which is how
            // a reload swaps in new dialog service and app info objects.
            container.RegisterInstance(dialogService, new ContainerControlledLifetimeManager());
            container.RegisterInstance(appInfo, new ContainerControlledLifetimeManager());
            container.RegisterInstance(startupData, new ContainerControlledLifetimeManager());
            // The EMD read-write module registers its types here, after the instances above are
            // already in place.
            var esaModule = container.Resolve<XEP_EmdReadWriteModule>();
            esaModule.InitializeOnlyTypes();
            // Registered after that module's types, so this instance is the last registration for
            // the EMD directory interface made here.
            container.RegisterInstance(emdDir, new ContainerControlledLifetimeManager());
        }
    }
}
