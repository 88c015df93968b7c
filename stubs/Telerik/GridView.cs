// Stand-in for Telerik UI for WPF's grid view family (RadGridView, RadTreeListView, its rows and columns, column
// widths, sorting and selection), which NuGet does not serve: each the plain WPF control it extends.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public enum SortingState
    {
        None,
        Ascending,
        Descending
    }

    /// <summary>
    /// A column width: a number of pixels, or "Auto".
    /// </summary>
    [TypeConverter(typeof(GridViewLengthConverter))]
    public struct GridViewLength
    {
        public GridViewLength(double value, bool isAuto = false)
        {
            Value = value;
            IsAuto = isAuto;
        }

        public double Value { get; }

        public bool IsAuto { get; }
    }

    /// <summary>
    /// Writes a width as its number of pixels in the invariant culture, or Auto, and reads it back.
    /// </summary>
    public class GridViewLengthConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = ((string)value).Trim();
            return string.Equals(text, "Auto", StringComparison.OrdinalIgnoreCase)
                ? new GridViewLength(0, true) : new GridViewLength(double.Parse(text, culture ?? CultureInfo.InvariantCulture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var length = (GridViewLength)value;
            return length.IsAuto ? "Auto" : length.Value.ToString(culture ?? CultureInfo.InvariantCulture);
        }
    }

    public class GridViewColumn : FrameworkContentElement
    {
        public GridViewLength Width { get; set; } = new GridViewLength(0, true);

        public object Header { get; set; }
    }

    /// <summary>
    /// A column showing one property of the rows' items.
    /// </summary>
    public class GridViewDataColumn : GridViewColumn
    {
        public string DataMemberName { get; set; }

        public string GetDataMemberName()
        {
            return DataMemberName;
        }
    }

    public class GridViewSortingEventArgs : EventArgs
    {
        public GridViewSortingEventArgs(GridViewColumn column, SortingState oldSortingState)
        {
            Column = column;
            OldSortingState = oldSortingState;
            NewSortingState = oldSortingState;
        }

        public GridViewColumn Column { get; }

        public SortingState OldSortingState { get; }

        public SortingState NewSortingState { get; set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Rows in columns, here a list of the items with its columns, filters and sorting.
    /// </summary>
    public class GridViewDataControl : ListBox
    {
        public ObservableCollection<GridViewColumn> Columns { get; } = new ObservableCollection<GridViewColumn>();

        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();

        public event EventHandler<GridViewSortingEventArgs> Sorting;

        /// <summary>
        /// Sorts by the column: raises Sorting and keeps the new state unless the handler cancels.
        /// </summary>
        public SortingState Sort(GridViewColumn column, SortingState state)
        {
            var args = new GridViewSortingEventArgs(column, state);
            Sorting?.Invoke(this, args);
            return args.Cancel ? state : args.NewSortingState;
        }
    }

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

    /// <summary>
    /// A grid view that tells its selection with Telerik's event arguments.
    /// </summary>
    public class RadGridView : GridViewDataControl
    {
        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public bool IsReadOnly { get; set; }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs(e.AddedItems, e.RemovedItems));
        }
    }

    /// <summary>
    /// A tree of rows; its children are shown as the items give them.
    /// </summary>
    public class RadTreeListView : GridViewDataControl
    {
    }

    public static class ParentOfTypeExtensions
    {
        /// <summary>
        /// The nearest element of type T above the element in the visual tree, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (DependencyObject parent = element == null ? null : VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>
    /// A row of a grid view.
    /// </summary>
    public class GridViewRow : ListBoxItem
    {
    }
}
