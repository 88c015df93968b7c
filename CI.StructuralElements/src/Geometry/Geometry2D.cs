using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CI.Geometry2D
{
  /// <summary>A segment of a 2D polyline; it starts where the one before it ends.</summary>
  public abstract class Segment2D : ICloneable
  {
    public Point EndPoint { get; set; }

    public virtual object Clone()
    {
      return MemberwiseClone();
    }
  }

  public class LineSegment2D : Segment2D
  {
    public LineSegment2D()
    {
    }

    public LineSegment2D(Point endPoint)
    {
      EndPoint = endPoint;
    }
  }

  /// <summary>A circular arc through Point to EndPoint.</summary>
  public class CircularArcSegment2D : Segment2D
  {
    public Point Point { get; set; }
  }

  public interface IPolyLine2D : ICloneable
  {
    int Id { get; set; }
    Point StartPoint { get; set; }
    IList<Segment2D> Segments { get; }
    bool IsClosed { get; }
  }

  public class PolyLine2D : IPolyLine2D
  {
    public PolyLine2D()
    {
      Segments = new List<Segment2D>();
    }

    public int Id { get; set; }

    public Point StartPoint { get; set; }

    public IList<Segment2D> Segments { get; private set; }

    public bool IsClosed
    {
      get { return Segments.Count > 0 && Segments[Segments.Count - 1].EndPoint == StartPoint; }
    }

    /// <summary>The start point and the end points of the segments, in order.</summary>
    public IEnumerable<Point> Vertices
    {
      get
      {
        yield return StartPoint;
        foreach (var segment in Segments)
        {
          yield return segment.EndPoint;
        }
      }
    }

    public object Clone()
    {
      var clone = new PolyLine2D { Id = Id, StartPoint = StartPoint };
      foreach (var segment in Segments)
      {
        clone.Segments.Add((Segment2D)segment.Clone());
      }

      return clone;
    }
  }

  /// <summary>A list of points, such as a stress-strain diagram or a curve.</summary>
  public interface IPolygon2D : IList<Point>
  {
    Rect Bounds { get; }
  }

  public class Polygon2D : List<Point>, IPolygon2D
  {
    /// <summary>Bounds of the points; Top is the least y and Bottom the greatest.</summary>
    public Rect Bounds
    {
      get
      {
        if (Count == 0)
        {
          return Rect.Empty;
        }

        double minX = this.Min(p => p.X), maxX = this.Max(p => p.X);
        double minY = this.Min(p => p.Y), maxY = this.Max(p => p.Y);
        return new Rect(minX, minY, maxX - minX, maxY - minY);
      }
    }
  }

  public interface ITemperatureCurve2D : IPolygon2D
  {
    double Temperature { get; set; }
  }

  /// <summary>A diagram that holds at one temperature.</summary>
  public class TemperatureCurve2D : Polygon2D, ITemperatureCurve2D
  {
    public double Temperature { get; set; }
  }

  /// <summary>An outline with openings.</summary>
  public interface IRegion2D : ICloneable
  {
    IPolyLine2D Outline { get; set; }
    IList<IPolyLine2D> Openings { get; }
  }

  public class Region2D : IRegion2D
  {
    public Region2D()
    {
      Openings = new List<IPolyLine2D>();
    }

    public Region2D(IPolyLine2D outline) : this()
    {
      Outline = outline;
    }

    public IPolyLine2D Outline { get; set; }

    public IList<IPolyLine2D> Openings { get; private set; }

    public object Clone()
    {
      var clone = new Region2D(Outline == null ? null : (IPolyLine2D)Outline.Clone());
      foreach (var opening in Openings)
      {
        clone.Openings.Add((IPolyLine2D)opening.Clone());
      }

      return clone;
    }
  }

  /// <summary>Area and first and second moments of a region whose edges are straight lines.</summary>
  public static class RegionOperation
  {
    public static double GetArea(IRegion2D region)
    {
      return Moments(region).Item1;
    }

    /// <summary>Area, centroid (y, z) and the second moments Iy (about the horizontal axis) and Iz.</summary>
    public static Tuple<double, Point, double, double> Moments(IRegion2D region)
    {
      double a = 0, sy = 0, sx = 0, iyy = 0, ixx = 0;
      var loops = new List<IPolyLine2D> { region.Outline };
      loops.AddRange(region.Openings);
      for (int l = 0; l < loops.Count; l++)
      {
        var points = ((PolyLine2D)loops[l]).Vertices.ToList();
        double la = 0, lsy = 0, lsx = 0, liyy = 0, lixx = 0;
        for (int i = 0; i < points.Count; i++)
        {
          Point p = points[i], q = points[(i + 1) % points.Count];
          double c = p.X * q.Y - q.X * p.Y;
          la += c / 2;
          lsx += (p.X + q.X) * c / 6;
          lsy += (p.Y + q.Y) * c / 6;
          liyy += (p.Y * p.Y + p.Y * q.Y + q.Y * q.Y) * c / 12;
          lixx += (p.X * p.X + p.X * q.X + q.X * q.X) * c / 12;
        }

        // The outline counts positive and the openings negative, whatever their direction.
        double sign = Math.Sign(la) * (l == 0 ? 1 : -1);
        a += sign * la;
        sx += sign * lsx;
        sy += sign * lsy;
        iyy += sign * liyy;
        ixx += sign * lixx;
      }

      if (a == 0)
      {
        return Tuple.Create(0.0, new Point(), 0.0, 0.0);
      }

      var centroid = new Point(sx / a, sy / a);
      return Tuple.Create(a, centroid, iyy - a * centroid.Y * centroid.Y, ixx - a * centroid.X * centroid.X);
    }
  }
}
