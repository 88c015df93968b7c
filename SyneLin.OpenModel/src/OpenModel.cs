using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace SyneLin.OpenModel
{
  /// <summary>Base of every object of the open model.</summary>
  [Serializable]
  [XmlInclude(typeof(Result.ResultOfInternalForces))]
  [XmlInclude(typeof(Result.ResultOfDeformation))]
  [XmlInclude(typeof(Concrete.Load.TendonLossesLoading))]
  [XmlInclude(typeof(Concrete.Load.TendonStressLoading))]
  [XmlInclude(typeof(Concrete.ReinforcedSectionPoint))]
  [XmlInclude(typeof(Concrete.ReinforcedSectionPointStirrupVertex))]
  public abstract class OpenObject
  {
  }

  /// <summary>An object that other objects refer to by its type and Id.</summary>
  [Serializable]
  public abstract class OpenElementId : OpenObject
  {
    public int Id { get; set; }
  }

  /// <summary>A reference to an element of the model: its type name and Id, and the element itself while in memory.</summary>
  [Serializable]
  public class ReferenceElement
  {
    public ReferenceElement()
    {
    }

    public ReferenceElement(OpenElementId element)
    {
      Element = element;
      Id = element.Id;
      TypeName = element.GetType().Name;
    }

    [XmlIgnore]
    public OpenElementId Element { get; set; }

    public string TypeName { get; set; }

    public int Id { get; set; }
  }

  /// <summary>Data attached to the element it references.</summary>
  [Serializable]
  [XmlInclude(typeof(CrossSection.CrossSectionThermalAttribute))]
  [XmlInclude(typeof(CrossSection.CrossSectionCreepCoefficientAttribute))]
  [XmlInclude(typeof(Concrete.ConcreteMemberDataEc2))]
  [XmlInclude(typeof(Concrete.ReinforcedSectionDataEc2))]
  public abstract class OpenAttribute : OpenElementId
  {
    public ReferenceElement Element { get; set; }
  }

  /// <summary>Names the structural model class an open model class converts to, and the container it is kept in.</summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class OpenModelClassAttribute : Attribute
  {
    public OpenModelClassAttribute(string structuralModelClassType, string structuralModelContainerType = null)
    {
      StructuralModelClassType = structuralModelClassType;
      StructuralModelContainerType = structuralModelContainerType;
    }

    public string StructuralModelClassType { get; private set; }

    public string StructuralModelContainerType { get; private set; }
  }

  /// <summary>Names the structural model property that an open model property converts to, where the names differ.</summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class OpenModelPropertyAttribute : Attribute
  {
    public OpenModelPropertyAttribute(string structuralModelName)
    {
      StructuralModelName = structuralModelName;
    }

    public string StructuralModelName { get; private set; }
  }

  /// <summary>The whole exchanged model: one list per kind of element, and the project data.</summary>
  [Serializable]
  [XmlRoot("OpenModel")]
  public partial class OpenModel
  {
    public OpenModel()
    {
      foreach (var list in ListProperties())
      {
        list.SetValue(this, Activator.CreateInstance(list.PropertyType), null);
      }
    }

    private static IEnumerable<PropertyInfo> ListProperties()
    {
      return typeof(OpenModel).GetProperties().Where(p => p.CanWrite && p.PropertyType.IsGenericType
        && p.PropertyType.GetGenericTypeDefinition() == typeof(List<>)
        && typeof(OpenElementId).IsAssignableFrom(p.PropertyType.GetGenericArguments()[0]));
    }

    private IList ListFor(Type type)
    {
      // The list of the most derived kind that can hold the type.
      var property = ListProperties().Where(p => p.PropertyType.GetGenericArguments()[0].IsAssignableFrom(type))
        .OrderByDescending(p => Depth(p.PropertyType.GetGenericArguments()[0])).FirstOrDefault();
      return property == null ? null : (IList)property.GetValue(this, null);
    }

    private static int Depth(Type type)
    {
      int depth = 0;
      for (; type != null; type = type.BaseType)
      {
        depth++;
      }

      return depth;
    }

    /// <summary>
    /// Adds the element to the list of its kind; an element without an Id (0) gets the next one of that list. False
    /// when the model has no list for it.
    /// </summary>
    public bool AddObject(OpenElementId element)
    {
      var list = ListFor(element.GetType());
      if (list == null)
      {
        return false;
      }

      if (element.Id == 0)
      {
        element.Id = GetMaxId(element) + 1;
      }

      list.Add(element);
      return true;
    }

    /// <summary>The largest Id among the elements of the same kind as the one given, 0 when there are none.</summary>
    public int GetMaxId(OpenElementId element)
    {
      var list = ListFor(element.GetType());
      return list == null || list.Count == 0 ? 0 : list.Cast<OpenElementId>().Max(e => e.Id);
    }

    /// <summary>The element a reference points at: the element it holds, else the one of its type name and Id.</summary>
    public OpenElementId GetObject(ReferenceElement reference)
    {
      if (reference == null)
      {
        return null;
      }

      foreach (var property in ListProperties())
      {
        foreach (OpenElementId element in (IList)property.GetValue(this, null))
        {
          if (reference.Element != null ? ReferenceEquals(element, reference.Element)
            : element.Id == reference.Id && element.GetType().Name == reference.TypeName)
          {
            return element;
          }
        }
      }

      return null;
    }
  }
}
