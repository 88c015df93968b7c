using System.Windows;

namespace XEP_Common
{
    /// <summary>
    /// A tool started as a child of the host application hands over to the host: its main window is closed.
    /// </summary>
    public static class ParentWindowCloser
    {
        public static void CloseParent()
        {
            Application.Current?.Dispatcher.Invoke(() => Application.Current.MainWindow?.Close());
        }
    }
}
