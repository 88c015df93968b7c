// Stand-in for Telerik UI for WPF's data family (Telerik.Windows.Data), which NuGet does not serve.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Data
{
    /// <summary>
    /// An observable collection that can take many items at once.
    /// </summary>
    public class RadObservableCollection<T> : ObservableCollection<T>
    {
        public RadObservableCollection()
        {
        }

        public RadObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>
    /// The filters of a grid view; each filter is kept as it was given.
    /// </summary>
    public class FilterDescriptorCollection : RadObservableCollection<object>
    {
    }
}
