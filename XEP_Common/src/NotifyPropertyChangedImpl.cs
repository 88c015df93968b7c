/*
 * Raises PropertyChanged for one named property; if nothing has subscribed, nothing is raised.
 */
using System.ComponentModel;

namespace XEP_Common
{
    public class NotifyPropertyChangedImpl : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
