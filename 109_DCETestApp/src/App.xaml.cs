/*
 * Creates the main window at startup, then shuts down if any command-line arguments are given and
 * otherwise shows it.
 */
using DCETestApp;
using System.Windows;

namespace DCETestApp
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        void Application_Startup(object sender, StartupEventArgs e)
        {
            // The window is built before the argument check, so it is constructed even when the
            // app exits at once.
            MainWindow window = new MainWindow();
            if (e.Args.Length > 0)
            {
               Application.Current.Shutdown();
               return;
            }
            else
            {
                window.Show();
            }
        }
    }
}
