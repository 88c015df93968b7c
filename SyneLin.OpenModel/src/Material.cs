/*
 * Material classes of the open model, arranged as an abstract Material base, four abstract kinds
 * (concrete, reinforcement, steel, prestressing steel) and one Ec2 class under each, with the
 * enums their properties use. Each abstract kind carries XmlInclude for its Ec2 class, so
 * XmlSerializer can write and read the derived class wherever the abstract type is declared. Each
 * Ec2 class carries OpenModelClass, naming the structural model class and container it converts
 * to. Materials inherit Id from OpenElementId, so other objects point at them through
 * ReferenceElement by type name and Id.
 */
using System.Xml.Serialization;

namespace SyneLin.OpenModel.Material
{
  /// <summary>
  /// XmlSerializer writes enum values by member name, so renaming a member breaks reading files
  /// already written; reordering changes only the numeric values.
  /// </summary>
  public enum ConcDiagramType { Bilinear, ParabolicRectangular, Rectangular, UserDefinedSimple }
  public enum ConcAggregateType { Quartz, Limestone, Sandstone, Basalt, Other }
  public enum ConcCementClass { R, N, S }
  public enum ReinfDiagramType { Bilinear, HorizontalBranch, InclinedBranch, UserDefinedSimple }
  public enum ReinfBarSurface { Smooth, Ribbed }
  public enum ReinfClass { A, B, C }
  public enum ReinfType { B, P, PB, S }
  public enum ReinfFabrication { Bar, Wire }
  public enum PrestressSteelType { Strand, CompactedStrand, PlainRoundWire, DeformedWire, PlainRoundBar, DeformedBar }
  public enum SurfaceCharacteristicType { Smooth, Indented, Ribbed }
  public enum ProductionType { Normal, HighDuctility, ColdDrawn, ColdLoaded, HotRolledHotStretched }

  /// <summary>Properties that every material has.</summary>
  public abstract class Material : OpenElementId
  {
    /// <summary>
    /// References find a material by its type name and Id, never by Name, so two materials may
    /// share a Name.
    /// </summary>
    public string Name { get; set; }
    public double E { get; set; }
    public double G { get; set; }
    public double Poisson { get; set; }
    public double UnitMass { get; set; }
    public double SpecificHeat { get; set; }
    public double ThermalExpansion { get; set; }
    public double ThermalConductivity { get; set; }
  }

  /// <summary>
  /// Without this, serializing a MatConcreteEc2 held as MatConcrete makes XmlSerializer throw
  /// InvalidOperationException; a new concrete class needs its own XmlInclude here.
  /// </summary>
  [XmlInclude(typeof(MatConcreteEc2))]
  public abstract class MatConcrete : Material
  {
  }

  /// <summary>
  /// Both arguments are the same string, so the structural model class and its container type name
  /// the same class.
  /// </summary>
  [OpenModelClass("CI.StructModel.Libraries.Material.ECEN.MatConcreteECEN,CI.StructuralElements", "CI.StructModel.Libraries.Material.ECEN.MatConcreteECEN,CI.StructuralElements")]
  public class MatConcreteEc2 : MatConcrete
  {
    public double Fck { get; set; }
    public double Fcm { get; set; }
    public double Ecm { get; set; }
    public double Fctm { get; set; }
    public double Fctk_0_05 { get; set; }
    public double Fctk_0_95 { get; set; }
    public double Epsc2 { get; set; }
    public double Epscu2 { get; set; }
    public double Epsc3 { get; set; }
    public double Epscu3 { get; set; }
    public bool SilicaFume { get; set; }
    public ConcDiagramType DiagramType { get; set; }
    public ConcCementClass CementClass { get; set; }
    public double StoneDiameter { get; set; }
    public double NFactor { get; set; }
    public ConcAggregateType AggregateType { get; set; }
  }

  [XmlInclude(typeof(MatReinforcementEc2))]
  public abstract class MatReinforcement : Material
  {
  }

  [OpenModelClass("CI.StructModel.Libraries.Material.ECEN.MatReinforcementECEN,CI.StructuralElements", "CI.StructModel.Libraries.Material.ECEN.MatReinforcementECEN,CI.StructuralElements")]
  public class MatReinforcementEc2 : MatReinforcement
  {
    public ReinfBarSurface BarSurface { get; set; }
    public double Fyk { get; set; }
    public double CoeffFtkByFyk { get; set; }
    public double Epsuk { get; set; }
    public double Ftk { get; set; }
    public ReinfClass Class { get; set; }
    public ReinfType Type { get; set; }
    public ReinfFabrication Fabrication { get; set; }
    public ReinfDiagramType DiagramType { get; set; }
  }

  [XmlInclude(typeof(MatSteelEc2))]
  public abstract class MatSteel : Material
  {
  }

  [OpenModelClass("CI.StructModel.Libraries.Material.ECEN.MatSteelECEN,CI.StructuralElements", "CI.StructModel.Libraries.Material.ECEN.MatSteelECEN,CI.StructuralElements")]
  public class MatSteelEc2 : MatSteel
  {
    public double Fy { get; set; }
    public double Fu { get; set; }
  }

  [XmlInclude(typeof(MatPrestressSteelEc2))]
  public abstract class MatPrestressSteel : Material
  {
  }

  [OpenModelClass("CI.StructModel.Libraries.Material.ECEN.MatPrestressSteelECEN,CI.StructuralElements", "CI.StructModel.Libraries.Material.ECEN.MatPrestressSteelECEN,CI.StructuralElements")]
  public class MatPrestressSteelEc2 : MatPrestressSteel
  {
    public PrestressSteelType Type { get; set; }
    public double Diameter { get; set; }
    public double Area { get; set; }
    public double Fpk { get; set; }
    public double Fp01k { get; set; }
    public double Epsuk { get; set; }
    public SurfaceCharacteristicType SurfaceCharacteristic { get; set; }
    public ProductionType Production { get; set; }
    /// <summary>
    /// Prestressing steel shares the reinforcement diagram enum, so adding or renaming a
    /// ReinfDiagramType member changes both MatReinforcementEc2 and this class.
    /// </summary>
    public ReinfDiagramType DiagramType { get; set; }
    public int NumberOfWires { get; set; }
  }
}
