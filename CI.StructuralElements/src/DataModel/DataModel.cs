// The data-model core of the structural model: persistent items with change tracking, containers of items by Id,
// the storage that holds one container per item type, and the base of the item factories.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CI.DataModel
{
  /// <summary>An item of the model that its container keeps under an Id.</summary>
  public interface IModelItem
  {
    int Id { get; set; }
  }

  /// <summary>Change tracking: setters call Modify, loading calls OnLoad.</summary>
  public abstract class PersistentBase : ICloneable
  {
    public bool IsModified { get; private set; }

    public event EventHandler Modified;

    protected void Modify()
    {
      IsModified = true;
      Modified?.Invoke(this, EventArgs.Empty);
    }

    public void ResetModified()
    {
      IsModified = false;
    }

    public virtual void OnLoad()
    {
      IsModified = false;
    }

    public virtual object Clone()
    {
      var clone = (PersistentBase)MemberwiseClone();
      clone.Modified = null;
      return clone;
    }
  }

  /// <summary>A persistent item with an Id.</summary>
  public abstract class ElementBase : PersistentBase, IModelItem
  {
    private int id;
    private string name;

    public string Name
    {
      get { return name; }
      set
      {
        if (name != value)
        {
          name = value;
          Modify();
        }
      }
    }

    public int Id
    {
      get { return id; }
      set
      {
        if (id != value)
        {
          id = value;
          Modify();
        }
      }
    }
  }

  public interface IContainer
  {
    Type ItemType { get; }
    int Count { get; }
    void AddWithId(object item, int id);
    int Add(object item);
    bool Remove(int id);
  }

  public interface IContainer<T> : IContainer
  {
    void AddWithId(T item, int id);
    int Add(T item);
    T GetElement(int id);
    IDictionary<int, T> GetElements();
  }

  /// <summary>Items of one type by Id. An item that is an IModelItem takes the Id it is stored under.</summary>
  public class Container<T> : IContainer<T>
  {
    private readonly SortedDictionary<int, T> items = new SortedDictionary<int, T>();

    public Type ItemType { get { return typeof(T); } }

    public int Count { get { return items.Count; } }

    public void AddWithId(T item, int id)
    {
      items.Add(id, item);
      if (item is IModelItem modelItem && modelItem.Id != id)
      {
        modelItem.Id = id;
      }
    }

    /// <summary>Stores the item under the next free Id, one above the largest, and returns it.</summary>
    public int Add(T item)
    {
      int id = items.Count == 0 ? 1 : items.Keys.Max() + 1;
      AddWithId(item, id);
      return id;
    }

    void IContainer.AddWithId(object item, int id)
    {
      AddWithId((T)item, id);
    }

    int IContainer.Add(object item)
    {
      return Add((T)item);
    }

    public bool Remove(int id)
    {
      return items.Remove(id);
    }

    public T GetElement(int id)
    {
      T item;
      items.TryGetValue(id, out item);
      return item;
    }

    public IDictionary<int, T> GetElements()
    {
      return items;
    }
  }

  public interface IContainerStorage
  {
    IContainer<T> GetContainer<T>();
    IContainer GetContainer(Type itemType, bool create);
    IEnumerable<IContainer> Containers { get; }
    void Commit();
    int CommitCount { get; }
  }

  /// <summary>One container per item type, created on first use.</summary>
  public class ContainerStorage : IContainerStorage
  {
    private readonly Dictionary<Type, IContainer> containers = new Dictionary<Type, IContainer>();

    public IEnumerable<IContainer> Containers { get { return containers.Values; } }

    public int CommitCount { get; private set; }

    public IContainer<T> GetContainer<T>()
    {
      return (IContainer<T>)GetContainer(typeof(T), true);
    }

    public IContainer GetContainer(Type itemType, bool create)
    {
      IContainer container;
      if (!containers.TryGetValue(itemType, out container) && create)
      {
        container = (IContainer)Activator.CreateInstance(typeof(Container<>).MakeGenericType(itemType));
        containers.Add(itemType, container);
      }

      return container;
    }

    /// <summary>Ends a transaction: every stored persistent item counts as saved.</summary>
    public void Commit()
    {
      foreach (var container in containers.Values)
      {
        foreach (var item in ((IEnumerable)container.GetType().GetMethod("GetElements").Invoke(container, null)))
        {
          var value = item.GetType().GetProperty("Value").GetValue(item, null) as PersistentBase;
          value?.ResetModified();
        }
      }

      CommitCount++;
    }
  }

  /// <summary>Base of the factories that create model items into the container storage.</summary>
  public abstract class ModelItemFactoryBase
  {
    protected IContainerStorage containerStorage;

    protected ModelItemFactoryBase(IContainerStorage containerStorage)
    {
      this.containerStorage = containerStorage;
    }

    /// <summary>
    /// Creates a T, stores it in the container of I under the next Id after lastId that is free, and leaves that Id in
    /// lastId.
    /// </summary>
    protected I CreatePersistentObj<T, I>(ref int lastId) where T : I, new()
    {
      T item = new T();
      IContainer<I> container = containerStorage.GetContainer<I>();
      do
      {
        lastId++;
      }
      while (container.GetElements().ContainsKey(lastId));

      container.AddWithId(item, lastId);
      return item;
    }
  }
}
