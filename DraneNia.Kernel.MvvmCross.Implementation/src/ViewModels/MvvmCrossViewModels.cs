using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.AppStart;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace DraneNia.Kernel.MvvmCross.Implementation.ViewModels
{
    /// <summary>
    /// A view model that is busy while its commands run: IsBusy with the text BusyContent, and exceptions
    /// handed to OnException before they are thrown on.
    /// </summary>
    public abstract class MvvmCrossViewModelBase : MvxViewModel
    {
        protected bool isBusy;
        protected string busyContent = "Working ...";

        public virtual bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                RaisePropertyChanged(nameof(IsBusy));
            }
        }

        public virtual string BusyContent
        {
            get => busyContent;
            set
            {
                busyContent = value;
                RaisePropertyChanged(nameof(BusyContent));
            }
        }

        protected IMvxAsyncCommand CreateCommandWithIsBusyReThrowAsync(Func<Task> execute, Func<bool> canExecute = null)
        {
            return new MvxAsyncCommand(() => HandleActionWithIsBusyReThrowAsync(execute), canExecute);
        }

        protected async Task HandleActionWithIsBusyReThrowAsync(Func<Task> action)
        {
            IsBusy = true;
            try
            {
                await action().ConfigureAwait(false);
            }
            catch (Exception exception)
            {
                OnException(exception);
                throw;
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected virtual void OnException(Exception exception)
        {
        }
    }

    /// <summary>
    /// A view model that is disposed when its view is destroyed.
    /// </summary>
    public abstract class MvvmCrossViewModelBaseDispose : MvvmCrossViewModelBase, IDisposable
    {
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (viewFinishing) Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    /// <summary>
    /// A view model shown inside another one.
    /// </summary>
    public abstract class MvvmCrossViewModelBaseEmbedded : MvvmCrossViewModelBase
    {
    }

    /// <summary>
    /// A view model with the application's event handlers; the handlers it adds through AddSubscriptions are
    /// removed when it is disposed.
    /// </summary>
    public abstract class MvvmCrossViewModelSubscriptions : MvvmCrossViewModelBaseDispose
    {
        protected readonly IApplicationEventHandlers eventHandlers;
        private readonly List<ApplicationCallBackToken> subscriptions = new List<ApplicationCallBackToken>();

        protected MvvmCrossViewModelSubscriptions(IApplicationEventHandlers eventHandlers)
        {
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
        }

        protected void AddSubscriptions(params ApplicationCallBackToken[] tokens) => subscriptions.AddRange(tokens);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                subscriptions.ForEach(token => eventHandlers.DoUnregisterCallBack(token));
                subscriptions.Clear();
            }

            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// A view model navigated to with a parameter that may be null.
    /// </summary>
    public abstract class MvvmCrossViewModelBaseNullParam<TParameter> : MvvmCrossViewModelBase, IMvxViewModel<TParameter>
    {
        protected TParameter parameter;

        public virtual void Prepare(TParameter parameter) => this.parameter = parameter;
    }

    /// <summary>
    /// A view model navigated to with a parameter, whose view may go back once CanNavigateBackExecute allows it.
    /// </summary>
    public abstract class MvvmCrossViewModelBaseParamNavigateBack<TParameter> : MvvmCrossViewModelBaseNullParam<TParameter>
    {
        public Func<bool> CanNavigateBackExecute { get; set; } = () => true;

        public bool CanNavigateBack => CanNavigateBackExecute?.Invoke() ?? true;

        public override void Prepare(TParameter parameter) => base.Prepare(Guard.IsNotNull(parameter, nameof(parameter)));

        /// <summary>
        /// Removes what the view model registered; runs when its view is destroyed.
        /// </summary>
        public virtual void Unregister()
        {
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (viewFinishing) Unregister();
        }
    }

    /// <summary>
    /// A view model made of embedded ones, kept by key; its life-cycle reaches them all.
    /// </summary>
    public abstract class MvvmCrossComposedViewModelBase : MvvmCrossViewModelBaseDispose
    {
        private readonly Dictionary<string, IMvxViewModel> viewModels = new Dictionary<string, IMvxViewModel>();

        protected void AddMvxViewModel(string key, IMvxViewModel viewModel) => viewModels[key] = viewModel;

        protected TViewModel GetMvxViewModel<TViewModel>(string key) where TViewModel : class, IMvxViewModel =>
            viewModels.TryGetValue(key, out var viewModel) ? viewModel as TViewModel : null;

        public override async Task Initialize()
        {
            await base.Initialize().ConfigureAwait(false);
            foreach (var viewModel in Children()) await viewModel.Initialize().ConfigureAwait(false);
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            foreach (var viewModel in Children()) viewModel.ViewAppearing();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            foreach (var viewModel in Children()) viewModel.ViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }

        private IEnumerable<IMvxViewModel> Children() => viewModels.Values.Where(viewModel => viewModel != null).ToList();
    }

    /// <summary>
    /// A composed view model with the application's event handlers, as MvvmCrossViewModelSubscriptions.
    /// </summary>
    public abstract class MvvmCrossComposedSubscriptionsViewModelBase : MvvmCrossComposedViewModelBase
    {
        protected readonly IApplicationEventHandlers eventHandlers;
        private readonly List<ApplicationCallBackToken> subscriptions = new List<ApplicationCallBackToken>();

        protected MvvmCrossComposedSubscriptionsViewModelBase(IApplicationEventHandlers eventHandlers)
        {
            this.eventHandlers = Guard.IsNotNull(eventHandlers, nameof(eventHandlers));
        }

        protected void AddSubscriptions(params ApplicationCallBackToken[] tokens) => subscriptions.AddRange(tokens);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                subscriptions.ForEach(token => eventHandlers.DoUnregisterCallBack(token));
                subscriptions.Clear();
            }

            base.Dispose(isDisposing);
        }
    }

    /// <summary>
    /// The first view model of a tool: once shown, its start service shows the tool's screen.
    /// </summary>
    public abstract class MvvmCrossStartViewModel : MvvmCrossViewModelBase
    {
        private readonly IStartService startService;

        protected MvvmCrossStartViewModel(IStartService startService)
        {
            this.startService = Guard.IsNotNull(startService, nameof(startService));
        }

        public override async Task Initialize()
        {
            await base.Initialize().ConfigureAwait(false);
            await startService.StartAsync().ConfigureAwait(false);
        }
    }
}

namespace DraneNia.Kernel.MvvmCross.Implementation.ViewModels
{
    /// <summary>
    /// A navigation parameter that tells where its view model goes back to.
    /// </summary>
    public interface IViewModelContextNavigationBack
    {
        Func<Task<bool>> NavigationCallBack { get; set; }
    }
}
