/*
 * Base class for view models that raises PropertyChanged for a given property name, and does
 * nothing when no handler is attached.
 */
using System.ComponentModel;

namespace TalvoMex.Model
{
    public class NotifyPropertyChangedImpl : INotifyPropertyChanged
    {
       
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
