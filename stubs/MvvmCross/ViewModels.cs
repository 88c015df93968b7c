// Stand-in for MvvmCross (the MVVM framework): view models with their life-cycle, property change
// notification, the notify task, the application with its app start, and navigation that builds the view
// model through the IoC container and runs its life-cycle.
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.IoC;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel : INotifyPropertyChanged
    {
        void Prepare();

        Task Initialize();

        void ViewAppearing();

        void ViewDestroy(bool viewFinishing = true);
    }

    public interface IMvxViewModel<in TParameter> : IMvxViewModel
    {
        void Prepare(TParameter parameter);
    }

    public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));
            return Task.CompletedTask;
        }

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property) => RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);

        /// <summary>
        /// Tells that every property may have changed (an empty property name).
        /// </summary>
        public Task RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);
    }

    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void Prepare()
        {
        }

        public virtual Task Initialize() => Task.CompletedTask;

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewDestroy(bool viewFinishing = true)
        {
        }
    }

    public abstract class MvxViewModel<TParameter> : MvxViewModel, IMvxViewModel<TParameter>
    {
        public abstract void Prepare(TParameter parameter);
    }

    /// <summary>
    /// Runs a task and hands its exception to the error handler instead of throwing it.
    /// </summary>
    public sealed class MvxNotifyTask : MvxNotifyPropertyChanged
    {
        private MvxNotifyTask()
        {
        }

        public static MvxNotifyTask Create(Func<Task> function, Action<Exception> onException = null)
        {
            RunAsync(function, onException);
            return new MvxNotifyTask();
        }

        private static async Task RunAsync(Func<Task> function, Action<Exception> onException)
        {
            try
            {
                await function().ConfigureAwait(false);
            }
            catch (Exception exception) when (onException != null)
            {
                onException(exception);
            }
        }
    }

    public interface IMvxAppStart
    {
        Task StartAsync(object hint = null);
    }

    /// <summary>
    /// Navigates to the first view model.
    /// </summary>
    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        private readonly Navigation.IMvxNavigationService navigationService;

        public MvxAppStart(Navigation.IMvxNavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public async Task StartAsync(object hint = null)
        {
            await navigationService.Navigate<TViewModel>().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// The application's core: Initialize registers its services, RegisterAppStart its first view model.
    /// </summary>
    public abstract class MvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<TViewModel>>();
        }
    }
}

namespace MvvmCross.Navigation
{
    using MvvmCross.ViewModels;

    public interface IMvxNavigationService
    {
        event EventHandler<MvxNavigateEventArgs> DidNavigate;

        Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel;

        Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;
    }

    public class MvxNavigateEventArgs : EventArgs
    {
        public MvxNavigateEventArgs(IMvxViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public IMvxViewModel ViewModel { get; }
    }

    /// <summary>
    /// Builds the view model through the IoC container, prepares and initializes it and tells the view
    /// presenter (DidNavigate), which shows its view.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxIoCProvider ioCProvider;

        public MvxNavigationService(IMvxIoCProvider ioCProvider)
        {
            this.ioCProvider = ioCProvider;
        }

        public event EventHandler<MvxNavigateEventArgs> DidNavigate;

        public Task<bool> Navigate<TViewModel>() where TViewModel : IMvxViewModel => ShowAsync<TViewModel>(viewModel => { });

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter> =>
            ShowAsync<TViewModel>(viewModel => ((TViewModel)viewModel).Prepare(param));

        private async Task<bool> ShowAsync<TViewModel>(Action<IMvxViewModel> prepare) where TViewModel : IMvxViewModel
        {
            var viewModel = (IMvxViewModel)ioCProvider.IoCConstruct(typeof(TViewModel));
            viewModel.Prepare();
            prepare(viewModel);
            await viewModel.Initialize().ConfigureAwait(false);
            viewModel.ViewAppearing();
            DidNavigate?.Invoke(this, new MvxNavigateEventArgs(viewModel));
            return true;
        }
    }
}
