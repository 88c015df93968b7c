// Stand-in for MvvmCross's WPF platform (MvvmCross.Platforms.Wpf): the WPF application that registers its setup,
// runs it and then the app start; the window and the view of a view model; the presenter that shows the view of each
// view model navigated to in the main window.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MvvmCross.Core;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Wpf.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Wpf.Core
{
    public class MvxWpfSetup<TApplication> : MvxSetup<TApplication> where TApplication : ViewModels.MvxApplication, new()
    {
    }
}

namespace MvvmCross.Platforms.Wpf.Views
{
    public abstract class MvxApplication : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            RegisterSetup();
            var setup = MvxSetup.Instance();
            setup.InitializePrimary();
            setup.InitializeSecondary();
            // Shown once the dispatcher is free: the main window (StartupUri) is made after OnStartup.
            Mvx.IoCProvider.Resolve<IMvxNavigationService>().DidNavigate += (sender, args) =>
                Dispatcher.BeginInvoke(new Action(() => new MvxWpfViewPresenter(MainWindow).Show(args.ViewModel)));
            RunAppStart();
        }

        protected virtual void RegisterSetup()
        {
        }

        protected virtual void RunAppStart(object hint = null)
        {
            Mvx.IoCProvider.Resolve<IMvxAppStart>().StartAsync(hint);
        }
    }

    public class MvxWindow : Window
    {
    }

    public class MvxWpfView : UserControl
    {
    }
}

namespace MvvmCross.Platforms.Wpf.Presenters
{
    /// <summary>
    /// Shows the view of a view model as the content of the root: the view named after the view model (XView for
    /// XViewModel) in the root's assembly, with the view model as its DataContext. A view model without a view leaves the
    /// content as it is.
    /// </summary>
    public class MvxWpfViewPresenter
    {
        private readonly ContentControl root;

        public MvxWpfViewPresenter(ContentControl root)
        {
            this.root = root;
        }

        public void Show(IMvxViewModel viewModel)
        {
            var viewName = viewModel.GetType().Name.Replace("ViewModel", "View");
            var viewType = root?.GetType().Assembly.GetTypes().FirstOrDefault(type => type.Name == viewName && typeof(FrameworkElement).IsAssignableFrom(type));
            if (viewType == null) return;
            var view = (FrameworkElement)Activator.CreateInstance(viewType);
            view.DataContext = viewModel;
            root.Content = view;
        }
    }
}
