using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DraneNia.Kernel.Common.Implementation.Json;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace BimTools.Tests
{
    /// <summary>
    /// Starts a tool as its WPF App does, without the window: the start-up with the input JSON, the
    /// MvvmCross setup of the tool's application, the app start, and the first screens it navigates to.
    /// </summary>
    internal sealed class ToolHost
    {
        public IMvxIoCProvider Provider { get; private set; }

        public List<IMvxViewModel> Shown { get; } = new List<IMvxViewModel>();

        public bool Killed { get; private set; }

        public static string WriteInput<TInput>(string folder, TInput input) where TInput : class
        {
            var path = Path.Combine(folder, "input.json");
            new EasyJsonMaker<TInput>().WriteJson(path, input);
            return path;
        }

        public static TData Read<TData>(string path) where TData : class => new EasyJsonMaker<TData>().ReadJson(path);

        public ToolHost Start<TApplication>(ICoreApplicationStartUp startUp, string inputJsonPath) where TApplication : MvxApplication, new()
        {
            startUp.OnStartup(() => Killed = true, new[] { inputJsonPath });
            MvxSetup.RegisterSetupType<MvxSetup<TApplication>>();
            var setup = MvxSetup.Instance();
            setup.InitializePrimary();
            setup.InitializeSecondary();
            Provider = Mvx.IoCProvider;
            Provider.Resolve<IMvxNavigationService>().DidNavigate += (sender, args) => Shown.Add(args.ViewModel);
            startUp.RunAppStart(Provider);
            Provider.Resolve<IMvxAppStart>().StartAsync().Wait();
            return this;
        }

        /// <summary>The value once it is there (not null), polled for 30 s; the step names where the tool stopped.</summary>
        public static T Wait<T>(int step, Func<T> value) where T : class
        {
            for (var attempt = 0; attempt < 300; attempt++)
            {
                var result = value();
                if (result != null) return result;
                Thread.Sleep(100);
            }

            throw new TimeoutException($"The tool did not get to step {step} in 30 s.");
        }

        public TViewModel Screen<TViewModel>() where TViewModel : class => Shown.Find(viewModel => viewModel is TViewModel) as TViewModel;
    }
}
