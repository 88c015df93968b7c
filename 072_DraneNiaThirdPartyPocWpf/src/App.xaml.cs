/*
 * Keeps the command-line arguments passed at startup in a public field so the main window can read
 * them.
 */
using System.Windows;

namespace DraneNia.ThirdParty.Poc.Wpf
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public string[] args;

        protected override void OnStartup(StartupEventArgs e)
        {
            this.args = e.Args;
        }
    }
}
