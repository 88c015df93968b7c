/*
 * Defines the cross-section model. A CrossSection is an attributed element that holds a type tag,
 * a rotation, a list of material components (each with a 2D region and a phase) and a dictionary
 * of named dimensions. Attributes are arbitrary objects kept one per runtime type. The thermal and
 * creep-coefficient attribute classes here hold per-component data items keyed by an integer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CI.DataModel;
using CI.Geometry2D;
using CI.StructModel.Libraries.Material;

namespace CI.StructModel.Libraries.CrossSection
{
  public enum CrossSectionType
  {
    UserDefined,
    MultiComp,
    MultiCompComposit,
    Rect,
    O,
    OHollow,
    RectHollow,
    I,
    IBase,
    T,
    T1,
    T2,
    TChamfer1,
    TChamfer2,
    Trev,
    Trev1,
    Trev2,
    L,
    U,
    S,
    Trapezoid,
    General,
    BeamShape,
    CompositeBeam,
  }

  public enum ThermalConductivityLimit { Lower, Upper }

  public enum InputValueType { Calculated, User }

  /// <summary>Objects that carry attributes, at most one of each type.</summary>
  public abstract class AttributedElement : ElementBase, CI.Common.IMemberAttributes
  {
    private readonly List<object> attributes = new List<object>();

    /// <summary>
    /// Exposes the live list, not a copy, so it reflects later AddAttribute calls.
    /// </summary>
    public IEnumerable<object> Attributes
    {
      get { return attributes; }
    }

    public void AddAttribute(object attribute)
    {
      // Only an attribute of exactly the same runtime type is replaced; an attribute of a subclass
      // is added beside it. Adding a ComponentsThermalAttribute twice keeps only the second.
      attributes.RemoveAll(a => a.GetType() == attribute.GetType());
      attributes.Add(attribute);
      Modify();
    }

    public bool HasAttribute<T>()
    {
      // OfType also matches subclasses and interfaces, so these can find attributes that
      // AddAttribute treats as different types. GetAttribute returns the first match in insertion
      // order, or default(T) when none matches.
      return attributes.OfType<T>().Any();
    }

    public T GetAttribute<T>()
    {
      return attributes.OfType<T>().FirstOrDefault();
    }
  }

  public interface ICssComponent : IModelItem
  {
    IMaterial Material { get; set; }
    IRegion2D Geometry { get; set; }
    int Phase { get; set; }
  }

  /// <summary>One material region of a cross-section; Phase is the construction stage it is cast in.</summary>
  public class CssComponent : ElementBase, ICssComponent
  {
    public IMaterial Material { get; set; }
    public IRegion2D Geometry { get; set; }
    public int Phase { get; set; }
  }

  public class CssComponentCollection
  {
    public CssComponentCollection()
    {
      Items = new List<ICssComponent>();
    }

    public IList<ICssComponent> Items { get; private set; }
  }

  public interface ICrossSection : IModelItem
  {
    string Name { get; set; }
    CrossSectionType CrossSectionType { get; set; }
    double CrossSectionRotation { get; set; }
    CssComponentCollection Components { get; }
    IDictionary<string, double> Parameters { get; }
  }

  public class CrossSection : AttributedElement, ICrossSection
  {
    public CrossSection()
    {
      Components = new CssComponentCollection();
      Parameters = new Dictionary<string, double>();
      // Components and Parameters start empty, so a section made directly rather than by the
      // factory has neither geometry nor dimensions.
      CrossSectionType = CrossSectionType.UserDefined;
    }

    /// <summary>
    /// These are auto-properties: setting the type or the rotation does not raise Modified, unlike
    /// Name, Id and AddAttribute from the bases.
    /// </summary>
    public CrossSectionType CrossSectionType { get; set; }

    public double CrossSectionRotation { get; set; }

    public CssComponentCollection Components { get; private set; }

    /// <summary>The dimensions the section was made from, by the factory's parameter names.</summary>
    public IDictionary<string, double> Parameters { get; private set; }
  }

  /// <summary>Thermal data of the components of a section, by component index.</summary>
  public class ComponentsThermalAttribute
  {
    public ComponentsThermalAttribute()
    {
      Components = new Dictionary<int, ComponentThermalDataItem>();
    }

    public IDictionary<int, ComponentThermalDataItem> Components { get; private set; }
  }

  public class ComponentThermalDataItem
  {
    public double MoistureContent { get; set; }
    public ThermalConductivityLimit ThermalConductivityLimit { get; set; }
  }

  public class ComponentsCreepCoefficientAttribute
  {
    public ComponentsCreepCoefficientAttribute()
    {
      Components = new Dictionary<int, ComponentCreepCoefficientDataItem>();
    }

    public IDictionary<int, ComponentCreepCoefficientDataItem> Components { get; private set; }
  }

  public class ComponentCreepCoefficientDataItem
  {
    public InputValueType CreepInput { get; set; }
    public InputValueType NotionalSizeInput { get; set; }
    public IPolygon2D UserCreepCoeeficient { get; set; }
    public double Humidity { get; set; }
    public double NotionalSize { get; set; }
  }
}
