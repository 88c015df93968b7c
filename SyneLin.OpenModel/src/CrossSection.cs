/*
 * Describes structural cross-sections as plain serializable data. A section is either a parametric
 * shape, picked by CrossSectionType and sized by a list of named typed parameters, or a set of
 * components that each pair a material reference with a 2D region and a phase.
 * ReinforcedCrossSection refers to such a section through a ReferenceElement and adds bars,
 * stirrups, tendon bars and ducts. The thermal and creep attribute classes attach per-component
 * data by integer index. The types hold no logic: constructors only create empty lists, and the
 * XmlInclude attributes let XmlSerializer handle derived types where their abstract bases are
 * declared.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SyneLin.OpenModel.Geometry2D;

namespace SyneLin.OpenModel.CrossSection
{
  /// <summary>The parametric shapes, and the kinds of sections made of components.</summary>
  public enum CrossSectionType
  {
    /// <summary>
    /// Members take consecutive integer values from 0 in declaration order, so UserDefined is 0 and
    /// Rectang is 3. Inserting a member shifts the value of every later one, which matters wherever
    /// the value is stored as a number rather than as the name XmlSerializer writes.
    /// </summary>
    UserDefined, MultiComp, MultiCompComposit, Rectang, ShapeO, IShape, TShape, Trev, LShape, UShape, MashHollow, ShapeS, RectangHollow,
    CompositeBeamBox, CompositeBeamBox1, CompositeBeamIgenT, CompositeBeamLLeft, CompositeBeamPlate, CompositeBeamRResT, CompositeBeamRResT1,
    CompositeBeamRT, CompositeBeamShapeChamf, CompositeBeamShapeChamfAssym, CompositeBeamShapeIgen, CompositeBeamShapeIT, CompositeBeamShapeITAssym,
    CompositeBeamTLeft, CompositeBeamTrapezoid, CompositeBeamTresT, CompositeBeamTrev, CompositeBeamTrevResI, CompositeBeamTrevResI1,
    CompositeBeamTrevResR, CompositeBeamTrevResR1, CompositeBeamTrevT, CompositeBeamShapeTT,
    BeamShapeIHaunchChamfer, BeamShapeIHaunchChamferAssym, BeamShapeRevU, BeamShapeBox, BeamShapeBox1, BeamShapeTrevChamferHaunchS,
    BeamShapeTrevChamferHaunchD, BeamShapeIrevDegen, BeamShapeIrevDegenAdd, BeamShapeTrevDegen, BeamShapeTrevDegenAdd, BeamShapeZDegen,
    BeamShapeIZDegen, BeamShapeLDegen,
  }

  /// <summary>
  /// Each of these enums starts at 0 with its first member, so a property left at its default reads
  /// Steel, Tendon, Bonded, Lower or Calculated.
  /// </summary>
  public enum MaterialDuct { Steel, Plastic }
  public enum TendonBarType { Tendon, External }
  public enum FatigueTypeOfPrestressingSteel { Bonded, Unbonded, TendonBar }
  public enum ThermalConductivityLimit { Lower, Upper }
  public enum InputValueType { Calculated, User }

  /// <summary>
  /// Without these entries XmlSerializer rejects a CrossSectionParameter or CrossSectionComponent
  /// found where a CrossSection is declared, so a new derived section type needs its own entry
  /// here.
  /// </summary>
  [XmlInclude(typeof(CrossSectionParameter))]
  [XmlInclude(typeof(CrossSectionComponent))]
  public abstract class CrossSection : OpenElementId
  {
    public string Name { get; set; }
    public double CrossSectionRotation { get; set; }
  }

  /// <summary>
  /// Parameters holds these types polymorphically, so each concrete parameter type must be listed
  /// here. A further subclass without an entry makes serialization of the list fail.
  /// </summary>
  [XmlInclude(typeof(ParameterDouble))]
  [XmlInclude(typeof(ParameterInt))]
  [XmlInclude(typeof(ParameterBool))]
  [XmlInclude(typeof(ParameterString))]
  [XmlInclude(typeof(ParameterReferenceElement))]
  public abstract class Parameter
  {
    /// <summary>
    /// The name is the only thing that tells parameters apart, and nothing here checks that names
    /// within one Parameters list are unique.
    /// </summary>
    public string Name { get; set; }
  }

  public class ParameterDouble : Parameter
  {
    public double Value { get; set; }
  }

  public class ParameterInt : Parameter
  {
    public int Value { get; set; }
  }

  public class ParameterBool : Parameter
  {
    public bool Value { get; set; }
  }

  public class ParameterString : Parameter
  {
    public string Value { get; set; }
  }

  public class ParameterReferenceElement : Parameter
  {
    public ReferenceElement Value { get; set; }
  }

  /// <summary>A section of a parametric shape given by named dimensions.</summary>
  [OpenModelClass("CI.StructModel.Libraries.CrossSection.CrossSection,CI.StructuralElements", "CI.StructModel.Libraries.CrossSection.ICrossSection,CI.StructuralElements")]
  public class CrossSectionParameter : CrossSection
  {
    /// <summary>
    /// Parameters starts as an empty list so values can be added at once, though the setter still
    /// accepts null.
    /// </summary>
    public CrossSectionParameter()
    {
      Parameters = new List<Parameter>();
    }

    public CrossSectionType CrossSectionType { get; set; }
    public ReferenceElement Material { get; set; }
    public List<Parameter> Parameters { get; set; }
  }

  /// <summary>A section made of component regions.</summary>
  [OpenModelClass("CI.StructModel.Libraries.CrossSection.CrossSection,CI.StructuralElements", "CI.StructModel.Libraries.CrossSection.ICrossSection,CI.StructuralElements")]
  public class CrossSectionComponent : CrossSection
  {
    public CrossSectionComponent()
    {
      Components = new List<CssComponent>();
    }

    /// <summary>
    /// Each component carries its own Id, material and phase, so one section can mix materials and
    /// phases across its regions.
    /// </summary>
    public List<CssComponent> Components { get; set; }
  }

  [OpenModelClass("CI.StructModel.Libraries.CrossSection.CssComponent,CI.StructuralElements")]
  public class CssComponent : OpenObject
  {
    public int Id { get; set; }
    public ReferenceElement Material { get; set; }
    public Region2D Geometry { get; set; }
    public int Phase { get; set; }
  }

  public class ReinforcedBar : OpenObject
  {
    public ReferenceElement Material { get; set; }
    public Point2D Point { get; set; }
    public double Diameter { get; set; }
  }

  public class Stirrup : OpenObject
  {
    public ReferenceElement Material { get; set; }
    public PolyLine2D Geometry { get; set; }
    public double Diameter { get; set; }
    public double DiameterOfMandrel { get; set; }
    public double Distance { get; set; }
    public bool IsClosed { get; set; }
    public bool ShearCheck { get; set; }
    public bool TorsionCheck { get; set; }
  }

  public class TendonDuct : OpenObject
  {
    public int Id { get; set; }
    public Point2D Point { get; set; }
    public double Diameter { get; set; }
    public MaterialDuct MaterialDuct { get; set; }
    public bool IsDebondingTube { get; set; }
  }

  public class TendonBar : OpenObject
  {
    public int Id { get; set; }
    public ReferenceElement Material { get; set; }
    public Point2D Point { get; set; }
    public int NumStrandsInTendon { get; set; }
    public int Phase { get; set; }
    public TendonBarType TendonType { get; set; }
    public int PrestressingOrder { get; set; }
    public FatigueTypeOfPrestressingSteel PrestressReinforcementType { get; set; }
    /// <summary>
    /// The duct is embedded as an object, not referenced. If the same duct also sits in
    /// ReinforcedCrossSection.TendonDucts, XmlSerializer writes it in both places, and reading it
    /// back yields two separate instances.
    /// </summary>
    public TendonDuct TendonDuct { get; set; }
  }

  /// <summary>A section with its reinforcement bars, stirrups, tendons and ducts.</summary>
  [OpenModelClass("GALVENO.Services.Concrete.ReinforcedSection.ReinforcedSection,RcsEngine", "GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection,RcsEngine")]
  public class ReinforcedCrossSection : OpenElementId
  {
    /// <summary>
    /// All four lists start empty, so a section with bars but no tendons, for example, needs no
    /// null checks on TendonBars or TendonDucts.
    /// </summary>
    public ReinforcedCrossSection()
    {
      Bars = new List<ReinforcedBar>();
      Stirrups = new List<Stirrup>();
      TendonBars = new List<TendonBar>();
      TendonDucts = new List<TendonDuct>();
    }

    public string Name { get; set; }
    /// <summary>
    /// The base section is referenced rather than embedded, so the reinforcement data is kept apart
    /// from the section geometry.
    /// </summary>
    public ReferenceElement CrossSection { get; set; }
    public List<ReinforcedBar> Bars { get; set; }
    public List<Stirrup> Stirrups { get; set; }
    public List<TendonBar> TendonBars { get; set; }
    public List<TendonDuct> TendonDucts { get; set; }
  }

  public class ComponentThermalData : OpenObject
  {
    /// <summary>
    /// Identifies a component by a plain integer, not by a ReferenceElement, so nothing in these
    /// types checks that the number matches an existing component.
    /// </summary>
    public int ComponentIndex { get; set; }
    public double MoistureContent { get; set; }
    public ThermalConductivityLimit ThermalConductivityLimit { get; set; }
  }

  [OpenModelClass("CI.StructModel.Libraries.CrossSection.ComponentsThermalAttribute,CI.StructuralElements")]
  public class CrossSectionThermalAttribute : OpenAttribute
  {
    public CrossSectionThermalAttribute()
    {
      Components = new List<ComponentThermalData>();
    }

    public List<ComponentThermalData> Components { get; set; }
  }

  public class ComponentCreepCoefficientData : OpenObject
  {
    public ComponentCreepCoefficientData()
    {
      // Starts with an empty index list. One record may list several components, and all of them
      // then share the same humidity, notional size and input choices.
      ComponentIndex = new List<int>();
    }

    public List<int> ComponentIndex { get; set; }
    /// <summary>
    /// CreepInput and NotionalSizeInput each choose Calculated or User on their own, so the two
    /// need not match.
    /// </summary>
    public InputValueType CreepInput { get; set; }
    public InputValueType NotionalSizeInput { get; set; }
    public Polygon2D UserCreepCoeeficient { get; set; }
    public double Humidity { get; set; }
    public double NotionalSize { get; set; }
  }

  [OpenModelClass("CI.StructModel.Libraries.CrossSection.ComponentsCreepCoefficientAttribute,CI.StructuralElements")]
  public class CrossSectionCreepCoefficientAttribute : OpenAttribute
  {
    public CrossSectionCreepCoefficientAttribute()
    {
      Components = new List<ComponentCreepCoefficientData>();
    }

    public List<ComponentCreepCoefficientData> Components { get; set; }
  }
}
