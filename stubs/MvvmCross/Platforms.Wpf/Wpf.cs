// Stand-in for MvvmCross's WPF platform (MvvmCross.Platforms.Wpf): the WPF application that registers its setup,
// runs it and then the app start; the window and the view of a view model.
using System.Windows;
using System.Windows.Controls;
using MvvmCross.Core;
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
