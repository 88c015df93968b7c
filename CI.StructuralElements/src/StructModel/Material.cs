/*
 * Defines the library's material model. IMaterial holds the elastic constants, the unit mass and
 * five thermal properties, each given as a Code/User state beside a user curve. The abstract
 * Material class implements those members for every material, and the EN classes add their
 * strengths and, except for prestressing steel, a diagram type with an optional user diagram.
 * MaterialFactoryECEN hands its container storage to ModelItemFactoryBase.
 */
using System.Collections.Generic;
using CI.DataModel;
using CI.Geometry2D;

namespace CI.StructModel.Libraries.Material
{
  /// <summary>
  /// Each thermal property has its own Code/User enum, so the compiler rejects the state of one
  /// property being assigned to another.
  /// </summary>
  public enum ThermalConductivityState { Code, User }
  public enum ThermalExpansionState { Code, User }
  public enum ThermalSpecificHeatState { Code, User }
  public enum ThermalStrainState { Code, User }
  public enum ThermalStressStrainState { Code, User }
  public enum ConcDiagramType { Bilinear, Parabolic, UserDefinedSimple }
  public enum ReinfDiagramType { BilinerWithAnInclinedTopBranch, BilinearWithAHorizontalTopBranch, UserDefinedSimple }
  public enum SteelDiagramType { Bilinear, UserDefinedSimple }

  /// <summary>A material of the library: elastic constants, unit mass and the thermal curves that the user may give.</summary>
  public interface IMaterial : IModelItem
  {
    string Name { get; set; }
    double E { get; set; }
    double G { get; set; }
    double Poisson { get; set; }
    double UnitMass { get; set; }
    ThermalConductivityState StateOfThermalConductivity { get; set; }
    IPolygon2D UserThermalConductivityCurvature { get; set; }
    ThermalExpansionState StateOfThermalExpansion { get; set; }
    IPolygon2D UserThermalExpansionCurvature { get; set; }
    ThermalSpecificHeatState StateOfThermalSpecificHeat { get; set; }
    IPolygon2D UserThermalSpecificHeatCurvature { get; set; }
    ThermalStrainState StateOfThermalStrain { get; set; }
    IPolygon2D UserThermalStrainCurvature { get; set; }
    ThermalStressStrainState StateOfThermalStressStrain { get; set; }
    /// <summary>
    /// Unlike the other user curves, this is a list: each TemperatureCurve2D is one stress-strain
    /// diagram tagged with the Temperature it holds at.
    /// </summary>
    IList<ITemperatureCurve2D> UserThermalStressStrainCurvature { get; set; }
  }

  public interface IMatConcrete : IMaterial
  {
    double Fck { get; set; }
  }

  public interface IMatReinforcement : IMaterial
  {
    double Fyk { get; set; }
  }

  public interface IMatSteel : IMaterial
  {
    double Fy { get; set; }
  }

  public interface IMatPrestressSteel : IMaterial
  {
    double Fpk { get; set; }
    double Area { get; set; }
  }

  public abstract class Material : ElementBase, IMaterial
  {
    public double E { get; set; }
    public double G { get; set; }
    public double Poisson { get; set; }
    public double UnitMass { get; set; }
    /// <summary>
    /// ThermalExpansion is not declared on IMaterial, so code reaches it only through Material or
    /// its subclasses. It is separate from the StateOfThermalExpansion and
    /// UserThermalExpansionCurvature pair.
    /// </summary>
    public double ThermalExpansion { get; set; }
    public ThermalConductivityState StateOfThermalConductivity { get; set; }
    public IPolygon2D UserThermalConductivityCurvature { get; set; }
    public ThermalExpansionState StateOfThermalExpansion { get; set; }
    public IPolygon2D UserThermalExpansionCurvature { get; set; }
    public ThermalSpecificHeatState StateOfThermalSpecificHeat { get; set; }
    public IPolygon2D UserThermalSpecificHeatCurvature { get; set; }
    public ThermalStrainState StateOfThermalStrain { get; set; }
    public IPolygon2D UserThermalStrainCurvature { get; set; }
    public ThermalStressStrainState StateOfThermalStressStrain { get; set; }
    public IList<ITemperatureCurve2D> UserThermalStressStrainCurvature { get; set; }
  }
}

namespace CI.StructModel.Libraries.Material.ECEN
{
  public interface IMatConcreteECEN : IMatConcrete
  {
    ConcDiagramType DiagramType { get; set; }
    IPolygon2D UserDiagram { get; set; }
  }

  public interface IMatReinforcementECEN : IMatReinforcement
  {
    ReinfDiagramType DiagramType { get; set; }
    IPolygon2D UserDiagram { get; set; }
  }

  public interface IMatSteelECEN : IMatSteel
  {
    SteelDiagramType DiagramType { get; set; }
    IPolygon2D UserDiagram { get; set; }
  }

  /// <summary>
  /// Adds no members to IMatPrestressSteel; it gives EN prestressing steel an interface of its own
  /// beside the other three EN material interfaces.
  /// </summary>
  public interface IMatPrestressSteelECEN : IMatPrestressSteel
  {
  }

  /// <summary>Concrete to EN 1992-1-1; the properties carry the names of the exchanged material.</summary>
  public class MatConcreteECEN : Material, IMatConcreteECEN
  {
    public double Fck { get; set; }

    // Explicit: the exchanged material's DiagramType is of its own enum, so the by-name copy passes it over.
    ConcDiagramType IMatConcreteECEN.DiagramType { get; set; }

    public IPolygon2D UserDiagram { get; set; }
  }

  public class MatReinforcementECEN : Material, IMatReinforcementECEN
  {
    public double Fyk { get; set; }
    public double CoeffFtkByFyk { get; set; }
    public double Epsuk { get; set; }

    /// <summary>
    /// As an explicit implementation, this DiagramType is reachable only through a reference typed
    /// as IMatReinforcementECEN, not through MatReinforcementECEN itself.
    /// </summary>
    ReinfDiagramType IMatReinforcementECEN.DiagramType { get; set; }

    public IPolygon2D UserDiagram { get; set; }
  }

  public class MatSteelECEN : Material, IMatSteelECEN
  {
    public double Fy { get; set; }
    public double Fu { get; set; }
    /// <summary>
    /// Unlike concrete and reinforcement, the steel DiagramType is public, so it is visible on
    /// MatSteelECEN directly and not only through IMatSteelECEN.
    /// </summary>
    public SteelDiagramType DiagramType { get; set; }
    public IPolygon2D UserDiagram { get; set; }
  }

  public class MatPrestressSteelECEN : Material, IMatPrestressSteelECEN
  {
    public double Fpk { get; set; }
    public double Area { get; set; }
    /// <summary>
    /// Diameter belongs to this class alone, while Fpk and Area come from IMatPrestressSteel.
    /// </summary>
    public double Diameter { get; set; }
  }

  /// <summary>Creates the EN materials into a container storage (or standalone when it has none).</summary>
  public class MaterialFactoryECEN : ModelItemFactoryBase
  {
    public MaterialFactoryECEN(IContainerStorage containerStorage) : base(containerStorage)
    {
    }
  }
}
