using System;

namespace SolverMc
{
    public enum UiIcon { Info, Question, Warning, Error }
    public enum UiButtons { YesNo }
    public enum UiResult { Yes, No }

    /// <summary>
    /// The manager's messages to the user. It runs as a console program, mostly with no one at it: a message goes to
    /// standard error; a question is asked on the console only when its input is a terminal, else it takes its default answer.
    /// </summary>
    public static class Ui
    {
        public static void Notify(string message, string caption = null, UiIcon icon = UiIcon.Info)
        {
            string prefix = icon == UiIcon.Error ? "Error: " : icon == UiIcon.Warning ? "Warning: " : "";
            Console.Error.WriteLine(prefix + (string.IsNullOrEmpty(caption) ? "" : caption + ": ") + message);
        }

        public static UiResult Show(string message, string caption, UiButtons buttons, UiIcon icon = UiIcon.Question, UiResult defaultResult = UiResult.No)
        {
            Notify(message, caption, icon);
            if (Console.IsInputRedirected || !Environment.UserInteractive)
                return defaultResult;
            Console.Error.Write(defaultResult == UiResult.Yes ? "[Y/n] " : "[y/N] ");
            string answer = Console.ReadLine()?.Trim();
            if (string.IsNullOrEmpty(answer)) return defaultResult;
            return answer.StartsWith("y", StringComparison.OrdinalIgnoreCase) ? UiResult.Yes
                : answer.StartsWith("n", StringComparison.OrdinalIgnoreCase) ? UiResult.No : defaultResult;
        }
    }
}
