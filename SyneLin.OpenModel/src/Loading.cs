/*
 * Holds the model's load input as serializable data. Point, line, point-on-line, strain and
 * temperature loads each refer to their geometry by ReferenceElement, and line loads place
 * themselves along it through relative positions. A LoadCase gathers its loads by reference, in
 * one list per load kind, and refers to a LoadGroup that carries the group's factors. Combinations
 * list CombiItem entries that pair a coefficient with load case and combination references. None
 * of the types computes anything; constructors only start their lists empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SyneLin.OpenModel.Geometry2D;

namespace SyneLin.OpenModel.Loading
{
  /// <summary>
  /// Each enum numbers its members from 0 in order, so a default value is the first member, for
  /// example LoadCaseType.Permanent or TypeOfCombiEC.ULS.
  /// </summary>
  public enum LoadDirection { Global, Local }
  public enum LoadType { Coordinates, Lengths }
  public enum LoadProjection { Direct, Projected }
  public enum TemperatureDirection { AlongLength, AcrossSelection }
  public enum LoadGroupType { Permanent, Variable, Accidental, Seismic }
  public enum LoadCaseType { Permanent, Variable, Accidental, Nonlinear }
  public enum LoadCaseSubType { PermanentStandard, PermanentPrestress, VariableStatic, VariableDynamic }
  public enum VariableType { Standard, Temperature, Wind, Snow }
  public enum TypeOfCombiEC { ULS, SLS_Char, SLS_Freq, SLS_Quasi, Accidental }

  public class LoadImpulse : OpenObject
  {
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
  }

  public class StrainImpulse : OpenObject
  {
    public double EpsX { get; set; }
    public double PhiX { get; set; }
    public double PhiY { get; set; }
    public double PhiZ { get; set; }
    public double GammaXY { get; set; }
    public double GammaXZ { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.LoadInPoint,CI.StructuralElements", "CI.StructModel.Loading.LoadInPoint,CI.StructuralElements")]
  public class LoadInPoint : OpenElementId
  {
    /// <summary>
    /// The point is held as a reference, so the load carries no coordinates of its own.
    /// </summary>
    public ReferenceElement ReferencePoint { get; set; }
    public double Fx { get; set; }
    public double Fy { get; set; }
    public double Fz { get; set; }
    public double Mx { get; set; }
    public double My { get; set; }
    public double Mz { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.LoadOnLine,CI.StructuralElements", "CI.StructModel.Loading.LoadOnLine,CI.StructuralElements")]
  public class LoadOnLine : OpenElementId
  {
    public ReferenceElement Geometry { get; set; }
    /// <summary>
    /// Begin values (ExY, ExZ, Bimp) and end values (ExYEnd, ExZEnd, Eimp) are stored separately,
    /// so the load need not be uniform between RelativeBeginPosition and RelativeEndPosition.
    /// </summary>
    public double RelativeBeginPosition { get; set; }
    public double RelativeEndPosition { get; set; }
    public double ExY { get; set; }
    public double ExZ { get; set; }
    public double ExYEnd { get; set; }
    public double ExZEnd { get; set; }
    public LoadType Type { get; set; }
    public LoadDirection Direction { get; set; }
    public LoadProjection LoadProjection { get; set; }
    public LoadImpulse Bimp { get; set; }
    public LoadImpulse Eimp { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.PointLoadOnLine,CI.StructuralElements", "CI.StructModel.Loading.PointLoadOnLine,CI.StructuralElements")]
  public class PointLoadOnLine : OpenElementId
  {
    public ReferenceElement Geometry { get; set; }
    public double RelativePosition { get; set; }
    public LoadDirection Direction { get; set; }
    public double Ey { get; set; }
    public double Ez { get; set; }
    public double Fx { get; set; }
    public double Fy { get; set; }
    public double Fz { get; set; }
    public double Mx { get; set; }
    public double My { get; set; }
    public double Mz { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.StrainLoadOnLine,CI.StructuralElements", "CI.StructModel.Loading.StrainLoadOnLine,CI.StructuralElements")]
  public class StrainLoadOnLine : OpenElementId
  {
    public ReferenceElement Geometry { get; set; }
    public double RelativeBeginPosition { get; set; }
    public double RelativeEndPosition { get; set; }
    public StrainImpulse Bimp { get; set; }
    /// <summary>
    /// Strain loads use the same relative begin and end positions as LoadOnLine but carry
    /// StrainImpulse values in Bimp and Eimp instead of LoadImpulse values.
    /// </summary>
    public StrainImpulse Eimp { get; set; }
  }

  public class CrossSectionComponentEdges : OpenObject
  {
    /// <summary>
    /// EdgeIndexes starts empty. Its integers are paired with a single ComponentIndex, so each
    /// entry names edges of one component only.
    /// </summary>
    public CrossSectionComponentEdges()
    {
      EdgeIndexes = new List<int>();
    }

    public int ComponentIndex { get; set; }
    public List<int> EdgeIndexes { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.TemperatureLoadOnLine,CI.StructuralElements", "CI.StructModel.Loading.TemperatureLoadOnLine,CI.StructuralElements")]
  public class TemperatureLoadOnLine : OpenElementId
  {
    public TemperatureLoadOnLine()
    {
      // DirectionEdges starts empty and can hold edges of several components, one
      // CrossSectionComponentEdges entry each.
      DirectionEdges = new List<CrossSectionComponentEdges>();
    }

    public ReferenceElement Geometry { get; set; }
    public double RelativeBeginPosition { get; set; }
    public double RelativeEndPosition { get; set; }
    public TemperatureDirection Direction { get; set; }
    public Polygon2D TemperatureCurve { get; set; }
    public List<CrossSectionComponentEdges> DirectionEdges { get; set; }
    public double ConvectionCoefficient { get; set; }
    public double RadiationCoefficient { get; set; }
  }

  /// <summary>
  /// LoadOnSurface and Settlement add nothing to OpenElementId, yet LoadCase still keeps reference
  /// lists for both.
  /// </summary>
  public class LoadOnSurface : OpenElementId
  {
  }

  public class Settlement : OpenElementId
  {
  }

  [OpenModelClass("CI.StructModel.Loading.LoadGroup,CI.StructuralElements", "CI.StructModel.Loading.LoadGroup,CI.StructuralElements")]
  public class LoadGroup : OpenElementId
  {
    public string Name { get; set; }
    public LoadGroupType GroupType { get; set; }
    public double GammaQ { get; set; }
    public double Dzeta { get; set; }
    public double GammaGInf { get; set; }
    public double GammaGSup { get; set; }
    public double Psi0 { get; set; }
    public double Psi1 { get; set; }
    public double Psi2 { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.LoadCase,CI.StructuralElements", "CI.StructModel.Loading.LoadCase,CI.StructuralElements")]
  public class LoadCase : OpenElementId
  {
    /// <summary>
    /// Every load list starts empty, so a case needs to fill only the kinds of load it uses.
    /// </summary>
    public LoadCase()
    {
      LoadsInPoint = new List<ReferenceElement>();
      LoadsOnLine = new List<ReferenceElement>();
      LoadsOnSurface = new List<ReferenceElement>();
      PointLoadsOnLine = new List<ReferenceElement>();
      Settlements = new List<ReferenceElement>();
      StrainLoadsOnLine = new List<ReferenceElement>();
      TemperatureLoadsOnLine = new List<ReferenceElement>();
    }

    public string Name { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// Here the property named LoadType holds a LoadCaseType, not the LoadType enum used by
    /// LoadOnLine.Type, and Type holds a LoadCaseSubType. Assigning one enum to the other does not
    /// compile without a cast, and a cast maps silently by number.
    /// </summary>
    public LoadCaseType LoadType { get; set; }
    public LoadCaseSubType Type { get; set; }
    public VariableType Variable { get; set; }
    /// <summary>
    /// The group is referenced, so its factors are held once on LoadGroup and shared by each case
    /// that refers to it.
    /// </summary>
    public ReferenceElement LoadGroup { get; set; }
    public List<ReferenceElement> LoadsInPoint { get; set; }
    public List<ReferenceElement> LoadsOnLine { get; set; }
    public List<ReferenceElement> LoadsOnSurface { get; set; }
    public List<ReferenceElement> PointLoadsOnLine { get; set; }
    public List<ReferenceElement> Settlements { get; set; }
    public List<ReferenceElement> StrainLoadsOnLine { get; set; }
    public List<ReferenceElement> TemperatureLoadsOnLine { get; set; }
  }

  public class CombiItem : OpenObject
  {
    /// <summary>
    /// An item has both a LoadCase and a Combination reference, and nothing here requires exactly
    /// one of them to be set.
    /// </summary>
    public double Coeff { get; set; }
    public ReferenceElement LoadCase { get; set; }
    public ReferenceElement Combination { get; set; }
  }

  /// <summary>
  /// This entry lets XmlSerializer handle a CombiInputEC where a CombiInput is declared; another
  /// combination kind would need its own entry.
  /// </summary>
  [XmlInclude(typeof(CombiInputEC))]
  public abstract class CombiInput : OpenElementId
  {
    public string Name { get; set; }
  }

  [OpenModelClass("CI.StructModel.Loading.CombiInputEC,CI.StructuralElements", "CI.StructModel.Loading.ICombiInput,CI.StructuralElements")]
  public class CombiInputEC : CombiInput
  {
    /// <summary>
    /// Items starts empty and keeps insertion order. Nothing checks for duplicates, so the same
    /// load case may appear in several items.
    /// </summary>
    public CombiInputEC()
    {
      Items = new List<CombiItem>();
    }

    public TypeOfCombiEC TypeCombiEC { get; set; }
    public List<CombiItem> Items { get; set; }
  }
}
