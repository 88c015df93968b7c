/*
 * Describes the loading of a structural model as plain data. Load cases group typed lists of
 * point, line, surface, settlement, strain and temperature loads, and may point to a load group
 * that holds factors. EC combinations list items, and each item pairs a coefficient with a load
 * case and a combination reference. Load cases and temperature loads create their lists in the
 * constructor and expose them with private setters, so callers fill the existing lists rather than
 * replacing them. The immutable LoadImpulse and StrainImpulse structs carry the values stored as
 * Bimp and Eimp on line and strain loads. Nothing here validates values, and every property is an
 * automatic one.
 */
using System.Collections.Generic;
using System.Windows;
using CI.DataModel;
using CI.Geometry3D;

namespace CI.StructModel.Loading
{
  public enum LoadDirection { Global, Local }
  public enum LoadType { Coordinates, Lengths }
  public enum LoadProjection { Direct, Projected }
  public enum TemperatureDirection { AlongLength, AcrossSelection }

  public interface ILoadCase : IModelItem
  {
    string Name { get; set; }
  }

  public interface ICombiInput : IModelItem
  {
    string Name { get; set; }
  }

  /// <summary>
  /// The group factors are plain doubles with no range check in these setters, so a zero or
  /// negative factor is stored as given.
  /// </summary>
  public class LoadGroup : ElementBase
  {
    public SyneLin.OpenModel.Loading.LoadGroupType GroupType { get; set; }
    public double GammaQ { get; set; }
    public double Dzeta { get; set; }
    public double GammaGInf { get; set; }
    public double GammaGSup { get; set; }
    public double Psi0 { get; set; }
    public double Psi1 { get; set; }
    public double Psi2 { get; set; }
  }

  public class LoadCase : ElementBase, ILoadCase
  {
    /// <summary>
    /// Every list starts empty and is never null; because the setters are private, code adds to
    /// these lists instead of assigning new ones.
    /// </summary>
    public LoadCase()
    {
      LoadsInPoint = new List<LoadInPoint>();
      LoadsOnLine = new List<LoadOnLine>();
      LoadsOnSurface = new List<LoadOnSurface>();
      PointLoadsOnLine = new List<PointLoadOnLine>();
      Settlements = new List<Settlement>();
      StrainLoadsOnLine = new List<StrainLoadOnLine>();
      TemperatureLoadsOnLine = new List<TemperatureLoadOnLine>();
    }

    public string Description { get; set; }
    /// <summary>
    /// This LoadType is the OpenModel LoadCaseType, not the LoadType enum of this namespace that
    /// LoadOnLine.Type uses.
    /// </summary>
    public SyneLin.OpenModel.Loading.LoadCaseType LoadType { get; set; }
    public SyneLin.OpenModel.Loading.LoadCaseSubType Type { get; set; }
    public SyneLin.OpenModel.Loading.VariableType Variable { get; set; }
    /// <summary>
    /// The constructor does not set this, so a new case has no group until one is assigned.
    /// </summary>
    public LoadGroup LoadGroup { get; set; }
    public IList<LoadInPoint> LoadsInPoint { get; private set; }
    public IList<LoadOnLine> LoadsOnLine { get; private set; }
    public IList<LoadOnSurface> LoadsOnSurface { get; private set; }
    public IList<PointLoadOnLine> PointLoadsOnLine { get; private set; }
    public IList<Settlement> Settlements { get; private set; }
    public IList<StrainLoadOnLine> StrainLoadsOnLine { get; private set; }
    public IList<TemperatureLoadOnLine> TemperatureLoadsOnLine { get; private set; }
  }

  public interface ICombiItem
  {
    double Coeff { get; set; }
    LoadCase LoadCase { get; set; }
    CombiInputEC Combination { get; set; }
  }

  public class CombiItem : ICombiItem
  {
    public double Coeff { get; set; }
    public LoadCase LoadCase { get; set; }
    public CombiInputEC Combination { get; set; }
  }

  public class CombiInputEC : ElementBase, ICombiInput
  {
    public CombiInputEC()
    {
      // Items starts empty, but its public setter lets callers replace the list, with null
      // included.
      Items = new List<ICombiItem>();
    }

    public SyneLin.OpenModel.Loading.TypeOfCombiEC TypeCombiEC { get; set; }
    public IList<ICombiItem> Items { get; set; }
  }

  /// <summary>
  /// Immutable; default(LoadImpulse), as held by an unassigned Bimp or Eimp, has all three
  /// components at zero.
  /// </summary>
  public struct LoadImpulse
  {
    public LoadImpulse(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }
  }

  public struct StrainImpulse
  {
    public StrainImpulse(double epsX, double phiX, double phiY, double phiZ, double gammaXY, double gammaXZ)
    {
      EpsX = epsX;
      PhiX = phiX;
      PhiY = phiY;
      PhiZ = phiZ;
      GammaXY = gammaXY;
      GammaXZ = gammaXZ;
    }

    public double EpsX { get; }
    public double PhiX { get; }
    public double PhiY { get; }
    public double PhiZ { get; }
    public double GammaXY { get; }
    public double GammaXZ { get; }
  }

  public class LoadInPoint : ElementBase
  {
    public IPoint3D ReferencePoint { get; set; }
    public double Fx { get; set; }
    public double Fy { get; set; }
    public double Fz { get; set; }
    public double Mx { get; set; }
    public double My { get; set; }
    public double Mz { get; set; }
  }

  /// <summary>A load along a part of a polyline, between two relative positions.</summary>
  public class LoadOnLine : ElementBase
  {
    public IPolyLine3D GeometryPolyLine { get; set; }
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

  public class LoadOnSurface : ElementBase
  {
  }

  public class Settlement : ElementBase
  {
  }

  public class PointLoadOnLine : ElementBase
  {
    public IPolyLine3D GeometryPolyLine { get; set; }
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

  public class StrainLoadOnLine : ElementBase
  {
    public IPolyLine3D GeometryPolyLine { get; set; }
    public double RelativeBeginPosition { get; set; }
    public double RelativeEndPosition { get; set; }
    public StrainImpulse Bimp { get; set; }
    public StrainImpulse Eimp { get; set; }
  }

  public class CrossSectionComponentEdges
  {
    public CrossSectionComponentEdges(int componentIndex, IEnumerable<int> edgeIndexes)
    {
      ComponentIndex = componentIndex;
      // Copies the sequence into a new list, so later changes to the caller's collection don't
      // show here; a null sequence throws ArgumentNullException.
      EdgeIndexes = new List<int>(edgeIndexes);
    }

    public int ComponentIndex { get; }
    /// <summary>
    /// The property is getter-only, yet the list itself stays mutable, so indexes can still be
    /// added or removed.
    /// </summary>
    public IList<int> EdgeIndexes { get; }
  }

  public class TemperatureLoadOnLine : ElementBase
  {
    public TemperatureLoadOnLine()
    {
      // Temperature curve points are two-dimensional System.Windows.Point values; both lists start
      // empty.
      TemperatureCurve = new List<Point>();
      DirectionEdges = new List<CrossSectionComponentEdges>();
    }

    /// <summary>
    /// The other line loads use an IPolyLine3D, but this load's geometry is a single ISegment3D.
    /// </summary>
    public ISegment3D Geometry { get; set; }
    public double RelativeBeginPosition { get; set; }
    public double RelativeEndPosition { get; set; }
    public TemperatureDirection Direction { get; set; }
    public IList<Point> TemperatureCurve { get; private set; }
    public IList<CrossSectionComponentEdges> DirectionEdges { get; private set; }
    public double ConvectionCoefficient { get; set; }
    public double RadiationCoefficient { get; set; }
  }
}
