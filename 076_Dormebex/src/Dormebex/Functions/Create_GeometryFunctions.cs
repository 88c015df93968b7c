/*
 * Builds polyhedra as numbered lists: edges name points by 1-based position, and faces list signed
 * edge numbers, with each edge of a box appearing once positive and once negative. Every builder
 * except CreateXYZAxis adds the shared Module1 offsets written by SetDeltaValues, so those must be
 * set before building and affect every later call. The prism builders decide which ring goes where
 * from the winding sign of GetPolyederArea, either directly or through IsClockwiseOrder after
 * GetCurrentPlane chooses the projection. All builders and helpers are static; an instance only
 * offers Dispose.
 */
namespace Dormebex.Functions {
  using Dormebex.NUtilLibrary;
  using System;
  using System.Runtime.InteropServices;

  public class Create_GeometryFunctions : IDisposable
  {
    public Create_GeometryFunctions()
    {
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// Builds an axis-aligned box centred on (x, y) in X and Y, with its bottom at z and top at z +
    /// dz, all shifted by the Module1 offsets. Points 1–4 run round the bottom and 5–8 lie directly
    /// above them. countp shifts every point number used by the edges and counte every edge number
    /// used by the faces; for example, countp = 8 makes the first edge join points 12 and 9.
    /// </summary>
    public static CElementPolyeder CreateBox(double x, double y, double z, double dx, double dy, double dz, int countp, int counte)
    {
      CElementFace topFace;
      CElementPolyeder polyeder = new CElementPolyeder();
      double halfY = dy * 0.5;
      double halfX = dx * 0.5;
      // For x = y = z = 0, dx = 2, dy = 4, dz = 1 and zero offsets, the bottom corners are
      // (-1,-2,0), (1,-2,0), (1,2,0) and (-1,2,0), and the top corners are the same at Z = 1.
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) - halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) - halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) + halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) + halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) - halfY, (Module1.wx + z) + dz));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) - halfY, (Module1.wx + z) + dz));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) + halfY, (Module1.wx + z) + dz));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) + halfY, (Module1.wx + z) + dz));
      // Edges 1–4 circle the bottom as 4→1→2→3→4, edges 5–8 circle the top in the opposite sense
      // as 5→8→7→6→5, and edges 9–12 rise from each bottom corner to the one above it.
      polyeder.edge.Add(new CElementEdge(countp + 4, countp + 1));
      polyeder.edge.Add(new CElementEdge(countp + 1, countp + 2));
      polyeder.edge.Add(new CElementEdge(countp + 2, countp + 3));
      polyeder.edge.Add(new CElementEdge(countp + 3, countp + 4));
      polyeder.edge.Add(new CElementEdge(countp + 5, countp + 8));
      polyeder.edge.Add(new CElementEdge(countp + 8, countp + 7));
      polyeder.edge.Add(new CElementEdge(countp + 7, countp + 6));
      polyeder.edge.Add(new CElementEdge(countp + 6, countp + 5));
      polyeder.edge.Add(new CElementEdge(countp + 1, countp + 5));
      polyeder.edge.Add(new CElementEdge(countp + 2, countp + 6));
      polyeder.edge.Add(new CElementEdge(countp + 3, countp + 7));
      polyeder.edge.Add(new CElementEdge(countp + 4, countp + 8));
      // The bottom and top faces list their four ring edges with positive signs.
      CElementFace bottomFace = new CElementFace();
      bottomFace.Add(counte + 1);
      bottomFace.Add(counte + 2);
      bottomFace.Add(counte + 3);
      bottomFace.Add(counte + 4);
      polyeder.face.Add(bottomFace);
      topFace = new CElementFace();
      topFace.Add(counte + 5);
      topFace.Add(counte + 6);
      topFace.Add(counte + 7);
      topFace.Add(counte + 8);
      polyeder.face.Add(topFace);
      CElementFace sideFace1 = new CElementFace();
      // Each side face takes a bottom edge, a vertical edge, a top edge and another vertical edge,
      // and each number is negative here exactly where it is positive in another face: edge 1 is
      // +1 in the bottom face and −1 here, and edge 12 is +12 here and −12 in the fourth side
      // face.
      sideFace1.Add(-1 - counte);
      sideFace1.Add(counte + 12);
      sideFace1.Add(-5 - counte);
      sideFace1.Add(-9 - counte);
      polyeder.face.Add(sideFace1);
      CElementFace sideFace2 = new CElementFace();
      sideFace2.Add(-2 - counte);
      sideFace2.Add(counte + 9);
      sideFace2.Add(-8 - counte);
      sideFace2.Add(-10 - counte);
      polyeder.face.Add(sideFace2);
      CElementFace sideFace3 = new CElementFace();
      sideFace3.Add(-3 - counte);
      sideFace3.Add(counte + 10);
      sideFace3.Add(-7 - counte);
      sideFace3.Add(-11 - counte);
      polyeder.face.Add(sideFace3);
      CElementFace sideFace4 = new CElementFace();
      sideFace4.Add(-4 - counte);
      sideFace4.Add(counte + 11);
      sideFace4.Add(-6 - counte);
      sideFace4.Add(-12 - counte);
      polyeder.face.Add(sideFace4);
      return polyeder;
    }

    /// <summary>
    /// Zero counts make the point numbers used by the edges run 1–8 and the face edge numbers 1–12.
    /// </summary>
    public static CElementPolyeder CreateBox(double x, double y, double z, double dx, double dy, double dz)
    {
      return CreateBox(x, y, z, dx, dy, dz, 0, 0);
    }

    /// <summary>
    /// Builds a single quad at height z with no count offsets, so its edges use points 1–4 directly
    /// and its one face lists all four edges negated, in reverse order.
    /// </summary>
    public static CElementPolyeder CreateRect(double x, double y, double z, double dx, double dy)
    {
      CElementPolyeder polyeder = new CElementPolyeder();
      double halfY = dy * 0.5;
      double halfX = dx * 0.5;
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) - halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) - halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) + halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) + halfY, Module1.wx + z));
      polyeder.edge.Add(new CElementEdge(4, 1));
      polyeder.edge.Add(new CElementEdge(1, 2));
      polyeder.edge.Add(new CElementEdge(2, 3));
      polyeder.edge.Add(new CElementEdge(3, 4));
      CElementFace face = new CElementFace();
      face.Add(-4);
      face.Add(-3);
      face.Add(-2);
      face.Add(-1);
      polyeder.face.Add(face);
      return polyeder;
    }

    /// <summary>
    /// Creates two opposite corners of the dx by dy rectangle joined by one edge; for example,
    /// after SetDeltaValues(10, 20, 30), CreateLine(0, 0, 0, 2, 2) gives (9,19,30) and (11,21,30).
    /// </summary>
    public static CElementPolyeder CreateLine(double x, double y, double z, double dx, double dy)
    {
      CElementPolyeder polyeder = new CElementPolyeder();
      double halfY = dy * 0.5;
      double halfX = dx * 0.5;
      polyeder.point.Add(new CElementPoint((Module1.wz + x) - halfX, (Module1.wy + y) - halfY, Module1.wx + z));
      polyeder.point.Add(new CElementPoint((Module1.wz + x) + halfX, (Module1.wy + y) + halfY, Module1.wx + z));
      polyeder.edge.Add(new CElementEdge(1, 2));
      return polyeder;
    }

    /// <summary>
    /// Uses absolute coordinates, not the Module1 offsets: three edges from the origin, of length
    /// 3000 along X, 2000 along Y and 1000 along Z.
    /// </summary>
    public static CElementPolyeder CreateXYZAxis()
    {
      CElementPolyeder polyeder = new CElementPolyeder();
      polyeder.point.Add(new CElementPoint(0.0, 0.0, 0.0));
      polyeder.point.Add(new CElementPoint(3000.0, 0.0, 0.0));
      polyeder.point.Add(new CElementPoint(0.0, 2000.0, 0.0));
      polyeder.point.Add(new CElementPoint(0.0, 0.0, 1000.0));
      polyeder.edge.Add(new CElementEdge(1, 2));
      polyeder.edge.Add(new CElementEdge(1, 3));
      polyeder.edge.Add(new CElementEdge(1, 4));
      polyeder.AddRadius(0, 25f);
      return polyeder;
    }

    /// <summary>
    /// Stores x in wz, y in wy and z in wx, which the builders add to X, Y and Z respectively.
    /// These are shared static values, so one call shifts every later build until they are set
    /// again.
    /// </summary>
    public static void SetDeltaValues(double x, double y, double z)
    {
      Module1.wz = x;
      Module1.wy = y;
      Module1.wx = z;
    }

    /// <summary>
    /// Reads the offsets back with the same pairing, so a Get after a Set returns the same three
    /// numbers.
    /// </summary>
    public static void GetDeltaValues(out double x, out double y, out double z)
    {
      x = Module1.wz;
      y = Module1.wy;
      z = Module1.wx;
    }

    /// <summary>
    /// Extrudes the polygon formed by the X and Y of points_0 (Z is ignored) into a prism spanning
    /// z to z + dz. Points 1..n form the first ring and n+1..2n the second, numbered like
    /// CreateBox; for n = 4 the edges and faces equal those of CreateBox with zero counts. An empty
    /// list gives no points or edges and two empty faces.
    /// </summary>
    public static CElementPolyeder Create_nPointsBox(ListCElementPoint points_0, double z, double dz)
    {
      CElementPoint point;
      CElementPolyeder polyeder = new CElementPolyeder();
      bool clockwise;
      double level;
      // A positive area means clockwise order (see GetPolyederArea). Clockwise input puts the
      // first ring at z + dz and the second at z; any other input, zero area included, does the
      // reverse.
      if (GetPolyederArea(points_0) > 0.0)
      {
        clockwise = true;
        level = dz;
      }
      else
      {
        clockwise = false;
        level = 0.0;
      }
      int firstIndex = 0;
      int lastPoint = points_0.Count - 1;
      if (0 <= lastPoint)
      {
        double height = level + z;
        do
        {
          point = points_0[firstIndex];
          polyeder.point.Add(new CElementPoint(point.X + Module1.wz, point.Y + Module1.wy, height + Module1.wx));
          firstIndex = firstIndex + 1;
        } while (firstIndex <= lastPoint);
      }
      // The second ring takes whichever level the first ring did not.
      if (!clockwise)
      {
        level = dz;
      }
      else
      {
        level = 0.0;
      }
      int secondIndex = 0;
      if (0 <= lastPoint)
      {
        double height = level + z;
        do
        {
          point = points_0[secondIndex];
          polyeder.point.Add(new CElementPoint(point.X + Module1.wz, point.Y + Module1.wy, height + Module1.wx));
          secondIndex = secondIndex + 1;
        } while (secondIndex <= lastPoint);
      }
      // Edges 1..n join the first ring: edge 1 closes it from point n to point 1, then 1→2 up to
      // (n−1)→n.
      int edgeIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          int startPoint;
          if (edgeIndex != 0)
          {
            startPoint = edgeIndex;
          }
          else
          {
            startPoint = points_0.Count;
          }
          int endPoint = edgeIndex + 1;
          polyeder.edge.Add(new CElementEdge(startPoint, endPoint));
          edgeIndex = edgeIndex + 1;
        } while (edgeIndex <= lastPoint);
      }
      // Edges n+1..2n run the second ring backwards. The first pass is forced to n+1→2n, then both
      // ends drop by one each pass, giving 2n→2n−1 down to n+2→n+1; n = 4 gives 5→8, 8→7, 7→6,
      // 6→5.
      int upperIndex = points_0.Count;
      if (upperIndex < polyeder.point.Count)
      {
        int offset = 1 - points_0.Count;
        do
        {
          int startPoint = points_0.Count + (offset + polyeder.point.Count);
          int remaining = polyeder.point.Count - upperIndex;
          int endPoint = points_0.Count + remaining;
          if (upperIndex == points_0.Count)
          {
            startPoint = upperIndex + 1;
          }
          polyeder.edge.Add(new CElementEdge(startPoint, endPoint));
          upperIndex = upperIndex + 1;
          offset = offset - 1;
        } while (upperIndex <= polyeder.point.Count - 1);
      }
      // Edges 2n+1..3n join each first-ring point k to point n + k; the loop condition keeps
      // lowerPoint at or below n.
      if (0 < polyeder.point.Count / 2)
      {
        int lowerPoint = 1;
        do
        {
          int upperPoint = polyeder.point.Count / 2 + lowerPoint;
          polyeder.edge.Add(new CElementEdge(lowerPoint, upperPoint));
          lowerPoint = lowerPoint + 1;
        } while (lowerPoint - 1 <= polyeder.point.Count / 2 - 1);
      }
      // The bottom face takes edges 1..n and the top face edges n+1..2n, both with positive signs.
      CElementFace bottomFace = new CElementFace();
      int bottomIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          int edgeNumber = bottomIndex + 1;
          bottomFace.Add(edgeNumber);
          bottomIndex = edgeNumber;
        } while (bottomIndex <= lastPoint);
      }
      polyeder.face.Add(bottomFace);
      CElementFace topFace = new CElementFace();
      int topIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          topFace.Add(topIndex + points_0.Count + 1);
          topIndex = topIndex + 1;
        } while (topIndex <= lastPoint);
      }
      polyeder.face.Add(topFace);
      // Side face s (0-based) uses bottom edge −(s+1), vertical edge 2n+s, top edge −(2n+1−s) and
      // vertical edge −(2n+1+s). For s = 0 the second term would hit the top ring and the third a
      // vertical edge, so they wrap to 3n and −(n+1); n = 4 then gives −1, 12, −5, −9, the first
      // side face of CreateBox.
      if (0 <= lastPoint)
      {
        int sideIndex = 0;
        do
        {
          CElementFace sideFace = new CElementFace();
          sideFace.Add(-1 - sideIndex);
          if (sideIndex == 0)
          {
            sideFace.Add(points_0.Count * 3);
            sideFace.Add(-1 - points_0.Count);
          }
          else
          {
            sideFace.Add(points_0.Count * 2 + sideIndex);
            sideFace.Add(sideIndex - (points_0.Count << 1) - 1);
          }
          sideFace.Add(-1 - (points_0.Count << 1) - sideIndex);
          polyeder.face.Add(sideFace);
          sideIndex = sideIndex + 1;
        } while (sideIndex <= lastPoint);
      }
      return polyeder;
    }

    /// <summary>
    /// Extrudes points_0 along vec, keeping each point's own Z. If vec lies along one axis, each
    /// ring's offset is either 0 or that component, and winding in the perpendicular plane decides
    /// which ring moves. Otherwise the first ring stays put and the second is shifted by the whole
    /// of vec. Edges and faces follow Create_nPointsBox.
    /// </summary>
    public static CElementPolyeder Create_nPointsBox_byVector(ListCElementPoint points_0, CElementPoint vec)
    {
      CElementPolyeder polyeder = new CElementPolyeder();
      int plane = GetCurrentPlane(vec);
      CElementFace face = null;
      CElementPoint point = null;
      double offsetZ = 0.0;
      double offsetY = 0.0;
      double offsetX = 0.0;
      bool clockwise = IsClockwiseOrder(points_0, plane);
      switch (plane)
      {
        // This switch sets the first ring's offset and the next switch gives the second ring the
        // opposite choice, so one ring stays at the base. For plane 1 with clockwise input, vec.Z
        // = 5 lifts the first ring by 5, while vec.Z = −5 leaves it and lowers the second by 5.
        case 1:
          if (clockwise)
          {
            offsetZ = Math.Max(vec.Z, 0.0);
          }
          else
          {
            offsetZ = Math.Min(vec.Z, 0.0);
          }
          break;
        // Planes 2 and 3 mirror plane 1's min/max choice, so for clockwise input the first ring
        // moves only when the component is negative.
        case 2:
          if (clockwise)
          {
            offsetY = Math.Min(vec.Y, 0.0);
          }
          else
          {
            offsetY = Math.Max(vec.Y, 0.0);
          }
          break;
        case 3:
          if (clockwise)
          {
            offsetX = Math.Min(vec.X, 0.0);
          }
          else
          {
            offsetX = Math.Max(vec.X, 0.0);
          }
          break;
      }
      int firstIndex = 0;
      int lastPoint = points_0.Count - 1;
      if (0 <= lastPoint)
      {
        do
        {
          point = points_0[firstIndex];
          // With plane 0 no case matched, so all offsets are still 0 and the first ring is only
          // shifted by the Module1 offsets.
          if (plane == 0)
          {
            polyeder.point.Add(new CElementPoint(point.X + Module1.wz, point.Y + Module1.wy, point.Z + Module1.wx));
          }
          else
          {
            polyeder.point.Add(new CElementPoint(((point.X + Module1.wz) + offsetX), ((point.Y + Module1.wy) + offsetY), ((point.Z + Module1.wx) + offsetZ)));
          }
          firstIndex = firstIndex + 1;
        } while (firstIndex <= lastPoint);
      }
      switch (plane)
      {
        case 1:
          if (clockwise)
          {
            offsetZ = Math.Min(vec.Z, 0.0);
          }
          else
          {
            offsetZ = Math.Max(vec.Z, 0.0);
          }
          break;
        case 2:
          if (clockwise)
          {
            offsetY = Math.Max(vec.Y, 0.0);
          }
          else
          {
            offsetY = Math.Min(vec.Y, 0.0);
          }
          break;
        case 3:
          if (clockwise)
          {
            offsetX = Math.Max(vec.X, 0.0);
          }
          else
          {
            offsetX = Math.Min(vec.X, 0.0);
          }
          break;
      }
      int secondIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          point = points_0[secondIndex];
          // With plane 0 the second ring is displaced by every component of vec, whatever its
          // direction.
          if (plane == 0)
          {
            double shiftedX;
            double shiftedY;
            double shiftedZ = point.Z + Module1.wx;
            shiftedY = point.Y + Module1.wy;
            shiftedX = point.X + Module1.wz;
            polyeder.point.Add(new CElementPoint(vec.X + shiftedX, vec.Y + shiftedY, vec.Z + shiftedZ));
          }
          else
          {
            polyeder.point.Add(new CElementPoint(((point.X + Module1.wz) + offsetX), ((point.Y + Module1.wy) + offsetY), ((point.Z + Module1.wx) + offsetZ)));
          }
          secondIndex = secondIndex + 1;
        } while (secondIndex <= lastPoint);
      }
      // From here on, numbering is the same as in Create_nPointsBox: ring edges, reversed second
      // ring, verticals, then bottom, top and side faces.
      int edgeIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          int startPoint;
          if (edgeIndex == 0)
          {
            startPoint = points_0.Count;
          }
          else
          {
            startPoint = edgeIndex;
          }
          int endPoint = edgeIndex + 1;
          polyeder.edge.Add(new CElementEdge(startPoint, endPoint));
          edgeIndex = endPoint;
        } while (edgeIndex <= lastPoint);
      }
      int upperIndex = points_0.Count;
      if (upperIndex < polyeder.point.Count)
      {
        int offset = 1 - points_0.Count;
        do
        {
          int startPoint = points_0.Count + (offset + polyeder.point.Count);
          int remaining = polyeder.point.Count - upperIndex;
          int endPoint = points_0.Count + remaining;
          if (upperIndex == points_0.Count)
          {
            startPoint = upperIndex + 1;
          }
          polyeder.edge.Add(new CElementEdge(startPoint, endPoint));
          upperIndex = upperIndex + 1;
          offset = offset - 1;
        } while (upperIndex <= polyeder.point.Count - 1);
      }
      if (0 < polyeder.point.Count / 2)
      {
        int lowerPoint = 1;
        do
        {
          int upperPoint = polyeder.point.Count / 2 + lowerPoint;
          polyeder.edge.Add(new CElementEdge(lowerPoint, upperPoint));
          lowerPoint = lowerPoint + 1;
        } while (lowerPoint - 1 <= polyeder.point.Count / 2 - 1);
      }
      face = new CElementFace();
      int bottomIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          int edgeNumber = bottomIndex + 1;
          face.Add(edgeNumber);
          bottomIndex = edgeNumber;
        } while (bottomIndex <= lastPoint);
      }
      polyeder.face.Add(face);
      face = new CElementFace();
      int topIndex = 0;
      if (0 <= lastPoint)
      {
        do
        {
          face.Add(topIndex + points_0.Count + 1);
          topIndex = topIndex + 1;
        } while (topIndex <= lastPoint);
      }
      polyeder.face.Add(face);
      if (0 <= lastPoint)
      {
        int sideIndex = 0;
        do
        {
          face = new CElementFace();
          face.Add(-1 - sideIndex);
          if (sideIndex == 0)
          {
            face.Add(points_0.Count * 3);
            face.Add(-1 - points_0.Count);
          }
          else
          {
            face.Add(points_0.Count * 2 + sideIndex);
            face.Add(sideIndex - (points_0.Count << 1) - 1);
          }
          face.Add(-1 - (points_0.Count << 1) - sideIndex);
          polyeder.face.Add(face);
          sideIndex = sideIndex + 1;
        } while (sideIndex <= lastPoint);
      }
      return polyeder;
    }

    /// <summary>
    /// Projects each point to 2D for the plane code (1 keeps (X, Y), 2 uses (X, Z), 3 uses (Z, Y))
    /// and reports whether GetPolyederArea of the projection is positive. Plane 0 returns false at
    /// once. Any other unmatched code leaves every projected point at the origin, so the area is 0
    /// and the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsClockwiseOrder(ListCElementPoint points_0, int plane)
    {
      CElementPoint projected;
      CElementPoint source = null;
      int index = 0;
      ListCElementPoint projectedPoints = null;
      IDisposable disposable;
      bool clockwise = false;
      if (plane == 0)
      {
        return false;
      }
      projectedPoints = new ListCElementPoint();
      index = 0;
      int lastPoint = points_0.Count - 1;
      if (0 <= lastPoint)
      {
        do
        {
          source = points_0[index];
          projected = new CElementPoint(0.0, 0.0, 0.0);
          switch (plane)
          {
            case 1:
              projected.X = source.X;
              projected.Y = source.Y;
              break;
            case 2:
              projected.X = source.X;
              projected.Y = source.Z;
              break;
            case 3:
              projected.X = source.Z;
              projected.Y = source.Y;
              break;
          }
          projectedPoints.Add(projected);
          disposable = projected as IDisposable;
          if (disposable != null)
          {
            disposable.Dispose();
          }
          index = index + 1;
        } while (index <= lastPoint);
      }
      if (GetPolyederArea(projectedPoints) > 0.0)
      {
        clockwise = true;
      }
      disposable = projectedPoints as IDisposable;
      if (disposable != null)
      {
        disposable.Dispose();
      }
      return clockwise;
    }

    /// <summary>
    /// Uses X and Y directly; this is the same winding test that Create_nPointsBox applies.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsClockwiseOrder(ListCElementPoint points_0)
    {
      if (GetPolyederArea(points_0) > 0.0)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Maps an axis-aligned vector to the plane code used above: X alone gives 3, Y alone gives 2
    /// and Z alone gives 1. A vector within precision on every axis, or with more than one
    /// component beyond it, gives 0.
    /// </summary>
    public static int GetCurrentPlane(CElementPoint vec)
    {
      int plane = 0;
      if (Math.Abs(vec.X) > CElementPoint.precision)
      {
        plane = 3;
      }
      if (Math.Abs(vec.Y) > CElementPoint.precision)
      {
        if (plane != 0)
        {
          return 0;
        }
        plane = 2;
      }
      if (Math.Abs(vec.Z) > CElementPoint.precision)
      {
        if (plane != 0)
        {
          return 0;
        }
        plane = 1;
      }
      return plane;
    }

    /// <summary>
    /// Computes a shoelace sum over consecutive pairs, wrapping the last point to the first, using
    /// only X and Y. Each term is next.X·cur.Y − next.Y·cur.X, the negative of the usual form, so
    /// clockwise order with Y up is positive: (0,0), (0,1), (1,1), (1,0) gives +1. Fewer than three
    /// points give 0.
    /// </summary>
    public static double GetPolyederArea(ListCElementPoint points_0)
    {
      double area = 0.0;
      int index = 0;
      CElementPoint next = null;
      int nextIndex = 0;
      CElementPoint current = null;
      int lastPoint = points_0.Count - 1;
      if (0 <= lastPoint)
      {
        do
        {
          current = points_0[index];
          if (index == (points_0.Count - 1))
          {
            nextIndex = 0;
          }
          else
          {
            nextIndex = index + 1;
          }
          next = points_0[nextIndex];
          area = (((next.X * current.Y) - (next.Y * current.X)) * 0.5) + area;
          index = index + 1;
        } while (index <= lastPoint);
      }
      return area;
    }

    /// <summary>
    /// Computes the polygon centroid in X and Y. It sums cross = cur.X·next.Y − next.X·cur.Y (twice
    /// the signed area) and the first-moment terms, then divides by 6A, so either winding gives the
    /// same point. For the square (0,0), (2,0), (2,2), (0,2) the doubled area is 8, both sums are
    /// 24, A = 4 and the centroid is (1,1). Z stays 0.
    /// </summary>
    public static CElementPoint GetCentroid(ListCElementPoint points)
    {
      int index = 0;
      int nextIndex;
      double doubleArea = 0.0;
      CElementPoint centroid = new CElementPoint(0.0, 0.0, 0.0);
      int lastPoint = points.Count - 1;
      if (0 <= lastPoint)
      {
        do
        {
          double nextY;
          double nextX;
          double cross;
          double currentX = points[index].X;
          double currentY = points[index].Y;
          if (index < (points.Count - 1))
          {
            nextIndex = index + 1;
            nextX = points[nextIndex].X;
            nextY = points[nextIndex].Y;
          }
          else
          {
            nextX = points[0].X;
            nextY = points[0].Y;
          }
          cross = (nextY * currentX) - (nextX * currentY);
          doubleArea = cross + doubleArea;
          centroid.X += (nextX + currentX) * cross;
          centroid.Y += (nextY + currentY) * cross;
          index = index + 1;
        } while (index <= lastPoint);
      }
      // When the doubled area is within 0.0001 of zero the division is skipped and the first
      // point's X and Y are added to the sums instead, so the list must not be empty.
      if (Math.Abs(doubleArea) <= 0.0001)
      {
        centroid.X = points[0].X + centroid.X;
        centroid.Y = points[0].Y + centroid.Y;
      }
      else
      {
        doubleArea = doubleArea * 0.5;
        centroid.X = (centroid.X / 6.0) / doubleArea;
        centroid.Y = (centroid.Y / 6.0) / doubleArea;
      }
      return centroid;
    }

    /// <summary>
    /// Dispose() calls this with true and then suppresses finalization; only the true path calls
    /// ReleaseResources.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
