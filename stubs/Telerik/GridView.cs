// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, grid view): a data grid that tells its selection.
using System;
using System.Collections;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class SelectionChangeEventArgs : RadRoutedEventArgs
    {
        public SelectionChangeEventArgs(IList addedItems, IList removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList AddedItems { get; }

        public IList RemovedItems { get; }
    }

    public class RadGridView : DataGrid
    {
        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(e.AddedItems, e.RemovedItems));
        }
    }
}
