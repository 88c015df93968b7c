namespace Dormebex.Functions {
  using Dormebex.NUtilLibrary;
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Tubes around edge-only solids (reinforcement bars): every chain of joined edges is a bar, drawn as rings of
  /// loadPart points around its centre line. The radius of a ring is the Radius of the edge that leads to it; a
  /// corner with a Bendingrolle (the mandrel diameter, read by the number of the edge that ends at the corner) is
  /// bent round an arc of maxcount segments whose centre line radius is half the mandrel plus the bar radius.
  /// </summary>
  public static class Geometry_Functions
  {
    /// <summary>
    /// The number of ring points that Create_3D_VertexBuffer_for_Tube gives for these settings.
    /// </summary>
    public static int Check_3D_VertexBuffer_for_Tube(CElementPolyeder polyeder, int loadPart, int maxcount)
    {
      int vertexCount = 0;
      foreach (List<int> bar in GetBars(polyeder))
        vertexCount += GetCentreLine(polyeder, bar, maxcount, 1).Count * loadPart;
      return vertexCount;
    }

    /// <summary>
    /// Appends the tube of every bar to the solid's vertexIndex; loadIntervall keeps every n-th centre line point
    /// (and the last) to hold the vertex count down.
    /// </summary>
    public static unsafe void Create_3D_VertexBuffer_for_Tube(CElementPolyeder polyeder, int loadPart, int maxcount, int loadIntervall)
    {
      foreach (List<int> bar in GetBars(polyeder))
      {
        double[] rings = GetRings(polyeder, bar, loadPart, maxcount, loadIntervall);
        int pointCount = rings.Length / 3;
        fixed (double* points = rings)
          polyeder.AddTubePointsToVertexIndex(pointCount / loadPart - 1, loadPart, points, pointCount);
      }
    }

    /// <summary>
    /// One solid (points, edges and faces) per bar, with the type and id of the source.
    /// </summary>
    public static unsafe List<CBaseElementPolyeder> Create_3D_ReinforcementBars(CElementPolyeder polyeder, int loadPart)
    {
      List<CBaseElementPolyeder> bars = new List<CBaseElementPolyeder>();
      foreach (List<int> bar in GetBars(polyeder))
      {
        double[] rings = GetRings(polyeder, bar, loadPart, 5, 1);
        int pointCount = rings.Length / 3;
        CElementPolyeder barPolyeder = new CElementPolyeder();
        barPolyeder.type = polyeder.type;
        barPolyeder.ID = polyeder.ID;
        fixed (double* points = rings)
          polyeder.AddTubeEdgesToSelectPolyeder(pointCount / loadPart - 1, loadPart, points, pointCount, barPolyeder);
        bars.Add(barPolyeder);
      }
      return bars;
    }

    /// <summary>
    /// Splits the edges (0-based numbers) into chains: an edge that does not begin where the previous one ended
    /// starts a new bar.
    /// </summary>
    private static List<List<int>> GetBars(CBaseElementPolyeder polyeder)
    {
      List<List<int>> bars = new List<List<int>>();
      List<int> bar = null;
      for (int index = 0; index < polyeder.edge.Count; ++index)
      {
        if (bar == null || polyeder.edge[bar[bar.Count - 1]].end != polyeder.edge[index].begin)
        {
          bar = new List<int>();
          bars.Add(bar);
        }
        bar.Add(index);
      }
      return bars;
    }

    private static double[] Point(CElementPoint point)
    {
      return new double[] { point.X, point.Y, point.Z };
    }

    private static double[] Sub(double[] a, double[] b)
    {
      return new double[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
    }

    private static double[] Add(double[] a, double[] b, double factor)
    {
      return new double[] { a[0] + b[0] * factor, a[1] + b[1] * factor, a[2] + b[2] * factor };
    }

    private static double Dot(double[] a, double[] b)
    {
      return a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
    }

    private static double[] Cross(double[] a, double[] b)
    {
      return new double[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
    }

    private static double[] Unit(double[] a)
    {
      double length = Math.Sqrt(Dot(a, a));
      return length == 0 ? new double[] { 0, 0, 0 } : new double[] { a[0] / length, a[1] / length, a[2] / length };
    }

    /// <summary>
    /// The centre line of a bar with the radius of each point: the edge ends, with the bent corners replaced by
    /// their arcs, then thinned to every loadIntervall-th point.
    /// </summary>
    private static List<KeyValuePair<double[], double>> GetCentreLine(CElementPolyeder polyeder, List<int> bar, int maxcount, int loadIntervall)
    {
      List<KeyValuePair<double[], double>> line = new List<KeyValuePair<double[], double>>();
      line.Add(new KeyValuePair<double[], double>(Point(polyeder.point[polyeder.edge[bar[0]].begin - 1]), polyeder.GetRadius(bar[0])));
      for (int index = 0; index < bar.Count; ++index)
      {
        CElementEdge edge = polyeder.edge[bar[index]];
        double radius = polyeder.GetRadius(bar[index]);
        double[] corner = Point(polyeder.point[edge.end - 1]);
        double mandrel = polyeder.GetBendingrolle(bar[index]);
        if (index + 1 < bar.Count && mandrel > 0 && maxcount > 0)
        {
          double[] previous = Point(polyeder.point[edge.begin - 1]);
          double[] next = Point(polyeder.point[polyeder.edge[bar[index + 1]].end - 1]);
          double[] d1 = Unit(Sub(corner, previous));
          double[] d2 = Unit(Sub(next, corner));
          double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Dot(d1, d2))));
          double[] inward = Unit(Add(d2, d1, -Dot(d1, d2)));
          if (angle > 1e-6 && Dot(inward, inward) > 0)
          {
            double arcRadius = mandrel * 0.5 + radius;
            double tangent = Math.Min(arcRadius * Math.Tan(angle * 0.5),
                                      Math.Min(Math.Sqrt(Dot(Sub(corner, previous), Sub(corner, previous))), Math.Sqrt(Dot(Sub(next, corner), Sub(next, corner)))) * 0.5);
            arcRadius = tangent / Math.Tan(angle * 0.5);
            double[] centre = Add(Add(corner, d1, -tangent), inward, arcRadius);
            for (int step = 0; step <= maxcount; ++step)
            {
              double phi = angle * step / maxcount;
              double[] arcPoint = Add(Add(centre, inward, -arcRadius * Math.Cos(phi)), d1, arcRadius * Math.Sin(phi));
              line.Add(new KeyValuePair<double[], double>(arcPoint, radius));
            }
            continue;
          }
        }
        line.Add(new KeyValuePair<double[], double>(corner, radius));
      }
      if (loadIntervall <= 1)
        return line;
      List<KeyValuePair<double[], double>> thinned = new List<KeyValuePair<double[], double>>();
      for (int index = 0; index < line.Count; index += loadIntervall)
        thinned.Add(line[index]);
      if ((line.Count - 1) % loadIntervall != 0)
        thinned.Add(line[line.Count - 1]);
      return thinned;
    }

    /// <summary>
    /// Rings of loadPart points, three doubles each, square to the centre line (at a corner to the mean of the two
    /// directions); the ring frame is carried along the line so that the tube does not twist.
    /// </summary>
    private static double[] GetRings(CElementPolyeder polyeder, List<int> bar, int loadPart, int maxcount, int loadIntervall)
    {
      List<KeyValuePair<double[], double>> line = GetCentreLine(polyeder, bar, maxcount, loadIntervall);
      double[] rings = new double[line.Count * loadPart * 3];
      double[] side = null;
      int position = 0;
      for (int index = 0; index < line.Count; ++index)
      {
        double[] point = line[index].Key;
        double[] incoming = index > 0 ? Unit(Sub(point, line[index - 1].Key)) : new double[] { 0, 0, 0 };
        double[] outgoing = index + 1 < line.Count ? Unit(Sub(line[index + 1].Key, point)) : new double[] { 0, 0, 0 };
        double[] direction = Unit(Add(incoming, outgoing, 1.0));
        if (Dot(direction, direction) == 0)
          direction = Dot(incoming, incoming) > 0 ? incoming : new double[] { 0, 0, 1 };
        if (side != null)
          side = Unit(Add(side, direction, -Dot(side, direction)));
        if (side == null || Dot(side, side) == 0)
        {
          side = Cross(direction, Math.Abs(direction[2]) < 0.9 ? new double[] { 0, 0, 1 } : new double[] { 1, 0, 0 });
          side = Unit(side);
        }
        double[] up = Cross(direction, side);
        double radius = line[index].Value;
        for (int circle = 0; circle < loadPart; ++circle)
        {
          double phi = 2.0 * Math.PI * circle / loadPart;
          double[] ringPoint = Add(Add(point, side, radius * Math.Cos(phi)), up, radius * Math.Sin(phi));
          rings[position++] = ringPoint[0];
          rings[position++] = ringPoint[1];
          rings[position++] = ringPoint[2];
        }
      }
      return rings;
    }
  }
}
