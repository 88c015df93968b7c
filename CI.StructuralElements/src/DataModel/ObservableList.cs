/*
 * Wraps Collection<T> so that every edit made through it (Add, Insert, Remove, the indexer or
 * Clear) passes through one of four overrides. Each override changes the list first and then
 * reports through OnChanged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace CI.DataModel
{
  /// <summary>A list that tells of its changes: CollectionChanged for each edit, PropertyChanged for Count.</summary>
  public class ObservableList<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged
  {
    public event NotifyCollectionChangedEventHandler CollectionChanged;

    public event PropertyChangedEventHandler PropertyChanged;

    protected override void InsertItem(int index, T item)
    {
      base.InsertItem(index, item);
      OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index), true);
    }

    protected override void RemoveItem(int index)
    {
      // Read before the removal, since afterwards the index no longer holds it and the Remove
      // event must carry it.
      T item = this[index];
      base.RemoveItem(index);
      OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index), true);
    }

    protected override void SetItem(int index, T item)
    {
      T old = this[index];
      base.SetItem(index, item);
      // Count stays the same on a replace, so no Count notification is raised.
      OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, old, index), false);
    }

    protected override void ClearItems()
    {
      base.ClearItems();
      // Reset carries no items, so handlers must read the list again.
      OnChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset), true);
    }

    private void OnChanged(NotifyCollectionChangedEventArgs args, bool countChanged)
    {
      if (countChanged)
      {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
      }

      CollectionChanged?.Invoke(this, args);
    }
  }
}
