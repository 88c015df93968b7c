using System;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.ViewModels;

namespace DraneNia.Kernel.MvvmCross.Contracts.AppStart
{
    /// <summary>
    /// The start of a tool before and after MvvmCross is set up: OnStartup reads the input and boots the
    /// business services, RunAppStart hands the context to the tool's services.
    /// </summary>
    public interface ICoreApplicationStartUp
    {
        void OnStartup(Action killCallBack, string[] args);

        void RunAppStart(IMvxIoCProvider ioCProvider);
    }

    /// <summary>
    /// What the start view model does: shows the tool's first screen.
    /// </summary>
    public interface IStartService
    {
        Task StartAsync();
    }
}

namespace DraneNia.Kernel.MvvmCross.Contracts.Ioc
{
    /// <summary>
    /// Hands a service of the business container to a class of the MvvmCross container.
    /// </summary>
    public interface IIocAdapter<out TService> where TService : class
    {
        TService GetServiceProxy();
    }
}

namespace DraneNia.Kernel.MvvmCross.Contracts.Navigation
{
    public interface IMvxNavigationServiceWrapper
    {
        Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;
    }
}

namespace DraneNia.Kernel.MvvmCross.Contracts.ViewModels
{
    /// <summary>
    /// A view model shown inside another one.
    /// </summary>
    public interface IMvvmCrossEmbeddedViewModel<out TViewModel> : IMvxViewModel where TViewModel : IMvxViewModel
    {
    }
}
