using System.Collections.Generic;
using System.Text;

namespace MelnoVex.Document
{
    public class LoggerItem
    {
        public LoggerItem(LoggerType type, string title, string message)
        {
            Type = type;
            Title = title;
            Message = message;
        }

        public LoggerType Type { get; }
        public string Title { get; }
        public string Message { get; }

        public override string ToString() => string.IsNullOrEmpty(Title) ? $"{Type}: {Message}" : $"{Type}: {Title}: {Message}";
    }

    /// <summary>
    /// The messages written while a document is built, in order.
    /// </summary>
    public class Logger
    {
        private readonly List<LoggerItem> _items = new List<LoggerItem>();

        public IReadOnlyList<LoggerItem> Items => _items;

        public bool HasErrors => _items.Exists(i => i.Type == LoggerType.ERROR);

        public void WriteLine(LoggerType type, string title, string message)
        {
            _items.Add(new LoggerItem(type, title, message));
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (var item in _items)
            {
                builder.AppendLine(item.ToString());
            }

            return builder.ToString();
        }
    }
}
