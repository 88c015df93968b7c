/*
 * A list a bound grid can sort by clicking a column header; it sorts its own items in place by the
 * value of that column's property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CalcEditor
{
  /// <summary>A binding list that a grid sorts by a column (a property of the items) when its header is clicked.</summary>
  public class TSortableBindingList<T> : BindingList<T>
  {
    private bool Sorted;
    private PropertyDescriptor SortBy;
    private ListSortDirection Direction;

    /// <summary>
    /// The caller's items are copied into a new list, so sorting never reorders the caller's list.
    /// </summary>
    public TSortableBindingList(IList<T> Items) : base(Items.ToList()) { }

    protected override bool SupportsSortingCore { get { return true; } }
    protected override bool IsSortedCore { get { return Sorted; } }
    protected override PropertyDescriptor SortPropertyCore { get { return SortBy; } }
    protected override ListSortDirection SortDirectionCore { get { return Direction; } }

    protected override void ApplySortCore(PropertyDescriptor Property, ListSortDirection Direction)
    {
      // Values that are not IComparable sort by their ToString text, and null sorts as the empty
      // string.
      System.IComparable Key(T I) { object V = Property.GetValue(I); return V as System.IComparable ?? V?.ToString() ?? ""; }
      List<T> Items = (Direction == ListSortDirection.Ascending ? this.Items.OrderBy(Key) : this.Items.OrderByDescending(Key)).ToList();
      // The inner list is refilled in sorted order without an event for each item; the single
      // Reset afterwards makes the grid redraw all its rows.
      this.Items.Clear();
      foreach (T I in Items) this.Items.Add(I);
      SortBy = Property;
      this.Direction = Direction;
      Sorted = true;
      OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }

    /// <summary>
    /// Only the flag is cleared; the items keep their last sorted order.
    /// </summary>
    protected override void RemoveSortCore() { Sorted = false; }
  }
}
