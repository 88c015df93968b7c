/*
 * Defines the plain 2D and 3D geometry objects the model serializes. 2D shapes embed their points
 * and segments: a polyline is a start point plus a list of segments, and a region is an outline
 * polyline plus opening polylines. 3D geometry instead links its parts through ReferenceElement
 * values, so a polyline lists references to segments and a segment refers to its points.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SyneLin.OpenModel.Geometry2D
{
  [OpenModelClass("System.Windows.Point,WindowsBase")]
  public class Point2D : OpenObject
  {
    public double X { get; set; }
    public double Y { get; set; }
  }

  [OpenModelClass("System.Windows.Vector,WindowsBase")]
  public class Vector2D : OpenObject
  {
    public double X { get; set; }
    public double Y { get; set; }
  }

  [XmlInclude(typeof(LineSegment2D))]
  [XmlInclude(typeof(ArcSegment2D))]
  public abstract class Segment2D : OpenObject
  {
    /// <summary>
    /// A segment stores only its end. In a PolyLine2D, the first segment starts at StartPoint and
    /// each later one starts at the previous segment's EndPoint.
    /// </summary>
    public Point2D EndPoint { get; set; }
  }

  [OpenModelClass("CI.Geometry2D.LineSegment2D,CI.StructuralElements")]
  public class LineSegment2D : Segment2D
  {
  }

  [OpenModelClass("CI.Geometry2D.CircularArcSegment2D,CI.StructuralElements")]
  public class ArcSegment2D : Segment2D
  {
    /// <summary>
    /// Adds a third point beside the end point and the implied start.
    /// </summary>
    public Point2D Point { get; set; }
  }

  [OpenModelClass("CI.Geometry2D.PolyLine2D,CI.StructuralElements")]
  public class PolyLine2D : OpenObject
  {
    public PolyLine2D()
    {
      Segments = new List<Segment2D>();
    }

    public Point2D StartPoint { get; set; }
    public List<Segment2D> Segments { get; set; }
  }

  [OpenModelClass("CI.Geometry2D.Polygon2D,CI.StructuralElements")]
  public class Polygon2D : OpenObject
  {
    public Polygon2D()
    {
      Points = new List<Point2D>();
    }

    public List<Point2D> Points { get; set; }
  }

  [OpenModelClass("CI.Geometry2D.TemperatureCurve2D,CI.StructuralElements")]
  public class TemperatureCurve2D : Polygon2D
  {
    /// <summary>
    /// Because TemperatureCurve2D derives from Polygon2D, it can be assigned wherever a Polygon2D
    /// is declared.
    /// </summary>
    public double Temperature { get; set; }
  }

  [OpenModelClass("CI.Geometry2D.Region2D,CI.StructuralElements")]
  public class Region2D : OpenObject
  {
    public Region2D()
    {
      Openings = new List<PolyLine2D>();
    }

    public PolyLine2D Outline { get; set; }
    public List<PolyLine2D> Openings { get; set; }
  }
}

namespace SyneLin.OpenModel.Geometry3D
{
  [OpenModelClass("CI.Geometry3D.Point3D,CI.StructuralElements", "CI.Geometry3D.IPoint3D,CI.StructuralElements")]
  public class Point3D : OpenElementId
  {
    public string Name { get; set; }
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }
  }

  [OpenModelClass("CI.Geometry3D.LineSegment3D,CI.StructuralElements", "CI.Geometry3D.ISegment3D,CI.StructuralElements")]
  public class LineSegment3D : OpenElementId
  {
    public ReferenceElement StartPoint { get; set; }
    public ReferenceElement EndPoint { get; set; }
  }

  /// <summary>
  /// Because ArcSegment3D derives from LineSegment3D, a test such as "is LineSegment3D" is also
  /// true for arcs, so check for ArcSegment3D first when the two must be told apart.
  /// </summary>
  [OpenModelClass("CI.Geometry3D.ArcSegment3D,CI.StructuralElements", "CI.Geometry3D.ISegment3D,CI.StructuralElements")]
  public class ArcSegment3D : LineSegment3D
  {
    public ReferenceElement Point { get; set; }
  }

  [OpenModelClass("CI.Geometry3D.PolyLine3D,CI.StructuralElements", "CI.Geometry3D.IPolyLine3D,CI.StructuralElements")]
  public class PolyLine3D : OpenElementId
  {
    public PolyLine3D()
    {
      Segments = new List<ReferenceElement>();
    }

    public List<ReferenceElement> Segments { get; set; }
  }

  [OpenModelClass("CI.Geometry3D.Region3D,CI.StructuralElements", "CI.Geometry3D.Region3D,CI.StructuralElements")]
  public class Region3D : OpenElementId
  {
    public ReferenceElement Outline { get; set; }
  }
}
