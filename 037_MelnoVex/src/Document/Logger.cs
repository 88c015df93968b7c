using System;
using System.Collections.Generic;
using System.Text;

namespace MelnoVex.Document
{
    /// <summary>
    /// The messages written while a document is built, in order: type, title (or message code)
    /// and text.
    /// </summary>
    public class Logger
    {
        public List<Tuple<LoggerType, string, string>> Messages { get; } = new List<Tuple<LoggerType, string, string>>();

        public void WriteLine(LoggerType type, string title, string message)
        {
            Messages.Add(new Tuple<LoggerType, string, string>(type, title, message));
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (var message in Messages)
            {
                builder.AppendLine(string.IsNullOrEmpty(message.Item2)
                    ? $"{message.Item1}: {message.Item3}"
                    : $"{message.Item1}: {message.Item2}: {message.Item3}");
            }

            return builder.ToString();
        }
    }
}
