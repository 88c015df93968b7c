/*
 * Static routed UI commands that controls can bind handlers to. Only Search has default key
 * gestures.
 */
using System.Windows.Input;

namespace WpfControls
{
    public static class TraceCommands
    {
        /// <summary>
        /// Each command uses its name as both its display text and its identifier.
        /// </summary>
        public static readonly RoutedUICommand LoadFromFile = new RoutedUICommand("LoadFromFile", "LoadFromFile", typeof(TraceCommands));
        public static readonly RoutedUICommand SaveToFile = new RoutedUICommand("SaveToFile", "SaveToFile", typeof(TraceCommands));
        public static readonly RoutedUICommand Update = new RoutedUICommand("Update", "Update", typeof(TraceCommands));
        /// <summary>
        /// Search fires on Ctrl+F or F3 wherever a command binding for it is in scope.
        /// </summary>
        public static readonly RoutedUICommand Search = new RoutedUICommand("Search", "Search", typeof(TraceCommands), new InputGestureCollection()
        {
            new KeyGesture(Key.F, ModifierKeys.Control),
            new KeyGesture(Key.F3)
        });
        public static readonly RoutedUICommand FindError = new RoutedUICommand("FindError", "FindError", typeof(TraceCommands));
    }
}
