// Stand-in for MvvmCross (the MVVM framework): the setup that a platform's application registers and runs:
// the IoC container and navigation first, then the core application's Initialize.
using System;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace MvvmCross.Core
{
    public abstract class MvxSetup
    {
        private static Func<MvxSetup> setupCreator;
        private static MvxSetup instance;

        public static void RegisterSetupType<TMvxSetup>() where TMvxSetup : MvxSetup, new()
        {
            setupCreator = () => new TMvxSetup();
            instance = null;
        }

        /// <summary>
        /// The registered setup, created once.
        /// </summary>
        public static MvxSetup Instance() => instance ?? (instance = setupCreator?.Invoke() ?? throw new InvalidOperationException("No setup type is registered."));

        public IMvxIoCProvider IoCProvider { get; private set; }

        /// <summary>
        /// A new IoC container as Mvx.IoCProvider, with the navigation service.
        /// </summary>
        public virtual void InitializePrimary()
        {
            IoCProvider = new MvxIoCProvider();
            Mvx.IoCProvider = IoCProvider;
            IoCProvider.RegisterSingleton(IoCProvider);
            IoCProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(IoCProvider));
        }

        /// <summary>
        /// Creates the core application and initializes it.
        /// </summary>
        public virtual void InitializeSecondary()
        {
            var application = CreateApp();
            IoCProvider.RegisterSingleton(application);
            application.Initialize();
        }

        protected abstract MvxApplication CreateApp();
    }

    public class MvxSetup<TApplication> : MvxSetup where TApplication : MvxApplication, new()
    {
        protected override MvxApplication CreateApp() => new TApplication();
    }

    public static class MvxSetupExtensions
    {
        public static void RegisterSetupType<TMvxSetup>(this object platformApplication) where TMvxSetup : MvxSetup, new() => MvxSetup.RegisterSetupType<TMvxSetup>();
    }
}
