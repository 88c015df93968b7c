/*
 * Models 3D geometry as model items: points, straight and arc segments that refer to their end
 * points, polylines of segments, and regions bounded by a polyline. PointOnLine derives its
 * coordinates on every read from a polyline and a distance along it, using GeomOperation.
 * GeomOperation measures an ArcSegment3D with a middle point along its circle and every other
 * segment as a straight chord.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CI.DataModel;

namespace CI.Geometry3D
{
  public struct Vector3D
  {
    public Vector3D(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }

    public double Magnitude
    {
      get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
    }
  }

  public interface IPoint3D : IModelItem
  {
    string Name { get; set; }
    double X { get; set; }
    double Y { get; set; }
    double Z { get; set; }
  }

  public class Point3D : ElementBase, IPoint3D
  {
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }

    public static double Distance(IPoint3D a, IPoint3D b)
    {
      return new Vector3D(b.X - a.X, b.Y - a.Y, b.Z - a.Z).Magnitude;
    }
  }

  public interface ISegment3D : IModelItem
  {
    IPoint3D StartPoint { get; set; }
    IPoint3D EndPoint { get; set; }
  }

  public class LineSegment3D : ElementBase, ISegment3D
  {
    public IPoint3D StartPoint { get; set; }
    public IPoint3D EndPoint { get; set; }
  }

  /// <summary>A circular arc from StartPoint through Point to EndPoint.</summary>
  public class ArcSegment3D : LineSegment3D
  {
    public IPoint3D Point { get; set; }
  }

  public interface IPolyLine3D : IModelItem, IEnumerable
  {
    IList<ISegment3D> Segments { get; }
    int Count { get; }
    ISegment3D this[int index] { get; }
    void Add(ISegment3D segment);
  }

  public class PolyLine3D : ElementBase, IPolyLine3D
  {
    public PolyLine3D()
    {
      Segments = new List<ISegment3D>();
    }

    public IList<ISegment3D> Segments { get; private set; }

    public int Count
    {
      get { return Segments.Count; }
    }

    public ISegment3D this[int index]
    {
      get { return Segments[index]; }
    }

    public void Add(ISegment3D segment)
    {
      Segments.Add(segment);
      // Only Add raises Modified; a segment added through Segments directly leaves IsModified
      // unchanged.
      Modify();
    }

    public IEnumerator GetEnumerator()
    {
      return Segments.GetEnumerator();
    }
  }

  /// <summary>A plane region bounded by a 3D polyline.</summary>
  public class Region3D : ElementBase
  {
    public IPolyLine3D Outline { get; set; }
  }

  /// <summary>A point on a polyline, at a relative or absolute position from its start or end.</summary>
  public class PointOnLine : ElementBase, IPoint3D
  {
    public IPolyLine3D Geometry { get; set; }
    public bool IsRelative { get; set; }
    public bool IsFromStart { get; set; }
    public double Position { get; set; }

    public double X
    {
      get { return Location().X; }
      // The setters ignore the value, because the coordinates always come from Location; move the
      // point through Geometry, Position, IsRelative or IsFromStart instead.
      set { }
    }

    public double Y
    {
      get { return Location().Y; }
      set { }
    }

    public double Z
    {
      get { return Location().Z; }
      set { }
    }

    private Vector3D Location()
    {
      if (Geometry == null || Geometry.Count == 0)
      {
        return new Vector3D();
      }

      double length = GeomOperation.GetLength(Geometry);
      // A relative Position 0.25 on a length of 8 gives 2 from the start; with IsFromStart false
      // this becomes 8 - 2 = 6 from the start.
      double along = IsRelative ? Position * length : Position;
      if (!IsFromStart)
      {
        along = length - along;
      }

      foreach (ISegment3D segment in Geometry)
      {
        double segmentLength = GeomOperation.GetLength(segment);
        // Segment lengths are subtracted until the rest fits into one segment. The last segment
        // takes whatever remains, so a distance beyond the total or below zero extrapolates past
        // the ends.
        if (along <= segmentLength || segment == Geometry[Geometry.Count - 1])
        {
          // Interpolation runs on the straight line from StartPoint to EndPoint, arcs included; a
          // zero-length segment yields its start point.
          double t = segmentLength == 0 ? 0 : along / segmentLength;
          return new Vector3D(
            segment.StartPoint.X + t * (segment.EndPoint.X - segment.StartPoint.X),
            segment.StartPoint.Y + t * (segment.EndPoint.Y - segment.StartPoint.Y),
            segment.StartPoint.Z + t * (segment.EndPoint.Z - segment.StartPoint.Z));
        }

        along -= segmentLength;
      }

      return new Vector3D();
    }
  }

  public static class GeomOperation
  {
    /// <summary>Length of a segment; an arc is measured along its circle through its three points.</summary>
    public static double GetLength(ISegment3D segment)
    {
      if (segment is ArcSegment3D arc && arc.Point != null)
      {
        double a = Point3D.Distance(arc.StartPoint, arc.Point);
        double b = Point3D.Distance(arc.Point, arc.EndPoint);
        double c = Point3D.Distance(arc.StartPoint, arc.EndPoint);
        double s = (a + b + c) / 2;
        // Heron's formula; Math.Max keeps rounding from making the root argument negative.
        double area = Math.Sqrt(Math.Max(0, s * (s - a) * (s - b) * (s - c)));
        // Collinear or coincident points give no circle and fall through to the chord length.
        if (area > 1e-12)
        {
          // Circumradius abc / 4K, then a central angle of 2 asin(chord / 2R) per chord, with
          // Math.Min keeping asin's argument at most 1 under rounding. For example, (1,0,0)
          // through (0,1,0) to (-1,0,0) gives a = b = √2, K = 1, R = 1, angle π, length π.
          double radius = a * b * c / (4 * area);
          double angle = 2 * Math.Asin(Math.Min(1, a / (2 * radius))) + 2 * Math.Asin(Math.Min(1, b / (2 * radius)));
          return radius * angle;
        }
      }

      return Point3D.Distance(segment.StartPoint, segment.EndPoint);
    }

    public static double GetLength(IPolyLine3D polyline)
    {
      // An empty polyline has length 0.
      return polyline.Segments.Sum(s => GetLength(s));
    }
  }
}
