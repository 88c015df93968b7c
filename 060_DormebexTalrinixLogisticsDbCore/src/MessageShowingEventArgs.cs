/*
 * Event data that carries a message text, plus the inherited Cancel flag a handler can set.
 */
using System.ComponentModel;

namespace Dormebex.Talrinix.Logistics.DbCore
{
    public class MessageShowingEventArgs : CancelEventArgs
    {
        public string Text { get; private set; }
        public MessageShowingEventArgs(string text)
        {
            this.Text = text;
        }
    }
}
