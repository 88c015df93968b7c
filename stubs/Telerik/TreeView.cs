// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, tree view): items loaded on demand, selection and
// look-up of an item by the path of its headers; the window selects and expands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTreeView : ItemsControl
    {
        public event SelectionChangedEventHandler SelectionChanged;

        public IList<object> SelectedItems { get; } = new List<object>();

        /// <summary>
        /// The item whose headers, joined by the separator from the root, give the path; null when none does.
        /// </summary>
        public RadTreeViewItem GetItemByPath(string path, string separator)
        {
            var names = path.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<RadTreeViewItem> level = Items.OfType<RadTreeViewItem>();
            RadTreeViewItem found = null;
            foreach (var name in names)
            {
                found = level.FirstOrDefault(item => item.Header?.ToString() == name);
                if (found == null) return null;
                level = found.Items.OfType<RadTreeViewItem>();
            }

            return found;
        }
    }

    public class RadTreeViewItem : HeaderedItemsControl
    {
        public bool IsLoadOnDemandEnabled { get; set; }

        public string DefaultImageSrc { get; set; }

        public event EventHandler<RadRoutedEventArgs> LoadOnDemand;
    }
}
