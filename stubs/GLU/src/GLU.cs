// Stand-in for the GLU polygon tessellator (the native gluNewTess/gluTessVertex/gluDeleteTess API) written in managed
// code: contours given with the odd winding rule are cut into triangles (holes bridged into their outer contour, then
// ear clipping) and handed to the vertex callback three by three, as GLU does in GL_TRIANGLES mode.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>The opaque native tessellator object; it only carries the number of its managed state.</summary>
public struct GLUtesselator
{
    public int Id;
}

/// <summary>Receives the vertex data of the triangles, three calls per triangle.</summary>
public delegate void GLUtessVertexData(int vertexData);

public static unsafe class GLU
{
    private sealed class Tess
    {
        public double NX, NY, NZ;
        public GLUtessVertexData Vertex;
        public readonly List<List<Vertex>> Contours = new List<List<Vertex>>();
    }

    private struct Vertex
    {
        public double X, Y, Z;
        public int Data;
    }

    private static readonly Dictionary<int, Tess> States = new Dictionary<int, Tess>();
    private static int lastId;

    public static GLUtesselator* gluNewTess()
    {
        GLUtesselator* tess = (GLUtesselator*)Marshal.AllocHGlobal(sizeof(GLUtesselator));
        lock (States)
        {
            tess->Id = ++lastId;
            States[tess->Id] = new Tess();
        }
        return tess;
    }

    public static void gluDeleteTess(GLUtesselator* tess)
    {
        if (tess == null)
            return;
        lock (States)
            States.Remove(tess->Id);
        Marshal.FreeHGlobal((IntPtr)tess);
    }

    public static void gluTessCallback(GLUtesselator* tess, GLUtessVertexData vertex)
    {
        State(tess).Vertex = vertex;
    }

    /// <summary>The polygon normal; (0, 0, 0) lets the tessellator compute it from the contours.</summary>
    public static void gluTessNormal(GLUtesselator* tess, double x, double y, double z)
    {
        Tess state = State(tess);
        state.NX = x;
        state.NY = y;
        state.NZ = z;
    }

    public static void gluTessBeginPolygon(GLUtesselator* tess)
    {
        State(tess).Contours.Clear();
    }

    public static void gluTessBeginContour(GLUtesselator* tess)
    {
        State(tess).Contours.Add(new List<Vertex>());
    }

    public static void gluTessVertex(GLUtesselator* tess, double* coords, int vertexData)
    {
        List<List<Vertex>> contours = State(tess).Contours;
        contours[contours.Count - 1].Add(new Vertex { X = coords[0], Y = coords[1], Z = coords[2], Data = vertexData });
    }

    public static void gluTessEndContour(GLUtesselator* tess)
    {
    }

    public static void gluTessEndPolygon(GLUtesselator* tess)
    {
        Tess state = State(tess);
        double nx = state.NX, ny = state.NY, nz = state.NZ;
        if (nx == 0 && ny == 0 && nz == 0)
        {
            // Newell's normal over all contours.
            foreach (List<Vertex> contour in state.Contours)
                for (int i = 0; i < contour.Count; i++)
                {
                    Vertex a = contour[i], b = contour[(i + 1) % contour.Count];
                    nx += (a.Y - b.Y) * (a.Z + b.Z);
                    ny += (a.Z - b.Z) * (a.X + b.X);
                    nz += (a.X - b.X) * (a.Y + b.Y);
                }
        }
        // Project along the largest normal component, keeping the orientation seen from the normal's side.
        int axis = Math.Abs(nx) > Math.Abs(ny) ? (Math.Abs(nx) > Math.Abs(nz) ? 0 : 2) : (Math.Abs(ny) > Math.Abs(nz) ? 1 : 2);
        double sign = (axis == 0 ? nx : axis == 1 ? ny : nz) < 0 ? -1 : 1;
        List<double> xs = new List<double>(), ys = new List<double>();
        List<int> data = new List<int>();
        List<List<int>> rings = new List<List<int>>();
        foreach (List<Vertex> contour in state.Contours)
        {
            List<int> ring = new List<int>();
            foreach (Vertex v in contour)
            {
                double u = axis == 0 ? v.Y : axis == 1 ? v.Z : v.X;
                double w = axis == 0 ? v.Z : axis == 1 ? v.X : v.Y;
                ring.Add(xs.Count);
                xs.Add(u);
                ys.Add(w * sign);
                data.Add(v.Data);
            }
            if (ring.Count >= 3)
                rings.Add(ring);
        }
        foreach (int[] triangle in Triangulate(xs, ys, rings))
            foreach (int corner in triangle)
                state.Vertex?.Invoke(data[corner]);
    }

    private static Tess State(GLUtesselator* tess)
    {
        lock (States)
            return States[tess->Id];
    }

    private static double Area(List<double> xs, List<double> ys, List<int> ring)
    {
        double area = 0;
        for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            area += xs[ring[j]] * ys[ring[i]] - xs[ring[i]] * ys[ring[j]];
        return area / 2;
    }

    private static bool Inside(List<double> xs, List<double> ys, List<int> ring, double x, double y)
    {
        bool inside = false;
        for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
        {
            double xi = xs[ring[i]], yi = ys[ring[i]], xj = xs[ring[j]], yj = ys[ring[j]];
            if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                inside = !inside;
        }
        return inside;
    }

    /// <summary>Odd winding rule: a contour inside an odd number of others is a hole of the deepest one around it.</summary>
    private static IEnumerable<int[]> Triangulate(List<double> xs, List<double> ys, List<List<int>> rings)
    {
        int count = rings.Count;
        int[] depth = new int[count];
        int[] parent = new int[count];
        for (int i = 0; i < count; i++)
        {
            parent[i] = -1;
            double px = xs[rings[i][0]], py = ys[rings[i][0]];
            for (int j = 0; j < count; j++)
                if (j != i && Inside(xs, ys, rings[j], px, py))
                {
                    depth[i]++;
                    if (parent[i] < 0 || Math.Abs(Area(xs, ys, rings[j])) < Math.Abs(Area(xs, ys, rings[parent[i]])))
                        parent[i] = j;
                }
        }
        for (int i = 0; i < count; i++)
        {
            if (depth[i] % 2 != 0)
                continue;
            List<int> outer = new List<int>(rings[i]);
            if (Area(xs, ys, outer) < 0)
                outer.Reverse();
            List<List<int>> holes = new List<List<int>>();
            for (int j = 0; j < count; j++)
                if (parent[j] == i && depth[j] % 2 != 0)
                {
                    List<int> hole = new List<int>(rings[j]);
                    if (Area(xs, ys, hole) > 0)
                        hole.Reverse();
                    holes.Add(hole);
                }
            // Holes are bridged from their rightmost vertex, the rightmost hole first.
            holes.Sort((a, b) => MaxX(xs, b).CompareTo(MaxX(xs, a)));
            foreach (List<int> hole in holes)
                Bridge(xs, ys, outer, hole);
            foreach (int[] triangle in ClipEars(xs, ys, outer))
                yield return triangle;
        }
    }

    private static double MaxX(List<double> xs, List<int> ring)
    {
        double max = double.MinValue;
        foreach (int v in ring)
            max = Math.Max(max, xs[v]);
        return max;
    }

    /// <summary>Splices the hole into the outer ring through a bridge from the hole's rightmost vertex to a visible outer vertex.</summary>
    private static void Bridge(List<double> xs, List<double> ys, List<int> outer, List<int> hole)
    {
        int m = 0;
        for (int i = 1; i < hole.Count; i++)
            if (xs[hole[i]] > xs[hole[m]])
                m = i;
        double mx = xs[hole[m]], my = ys[hole[m]];
        // The nearest outer edge crossed by the ray to the right of M, and its vertex of larger x.
        int best = -1;
        double bestX = double.MaxValue;
        for (int i = 0; i < outer.Count; i++)
        {
            int a = outer[i], b = outer[(i + 1) % outer.Count];
            if ((ys[a] > my) == (ys[b] > my) && ys[a] != my)
                continue;
            if (ys[a] == ys[b])
                continue;
            double x = xs[a] + (my - ys[a]) * (xs[b] - xs[a]) / (ys[b] - ys[a]);
            if (x >= mx && x < bestX)
            {
                bestX = x;
                best = xs[a] > xs[b] ? i : (i + 1) % outer.Count;
            }
        }
        if (best < 0)
            best = 0;
        // A reflex outer vertex inside the triangle (M, ray hit, candidate) hides the candidate: take the one of
        // smallest angle to the ray instead.
        double px = xs[outer[best]], py = ys[outer[best]];
        double bestAngle = double.MaxValue;
        int visible = best;
        for (int i = 0; i < outer.Count; i++)
        {
            int v = outer[i];
            if (i == best || xs[v] < mx)
                continue;
            if (PointInTriangle(mx, my, bestX, my, px, py, xs[v], ys[v]) || PointInTriangle(mx, my, px, py, bestX, my, xs[v], ys[v]))
            {
                double angle = Math.Abs(Math.Atan2(ys[v] - my, xs[v] - mx));
                if (angle < bestAngle)
                {
                    bestAngle = angle;
                    visible = i;
                }
            }
        }
        List<int> splice = new List<int>();
        for (int k = 0; k <= hole.Count; k++)
            splice.Add(hole[(m + k) % hole.Count]);
        splice.Add(outer[visible]);
        outer.InsertRange(visible + 1, splice);
    }

    private static double Cross(double ax, double ay, double bx, double by, double cx, double cy)
    {
        return (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);
    }

    private static bool PointInTriangle(double ax, double ay, double bx, double by, double cx, double cy, double px, double py)
    {
        return Cross(ax, ay, bx, by, px, py) >= 0 && Cross(bx, by, cx, cy, px, py) >= 0 && Cross(cx, cy, ax, ay, px, py) >= 0;
    }

    /// <summary>Ear clipping of a counter-clockwise ring; points that coincide with a corner (bridge copies) never block an ear.</summary>
    private static IEnumerable<int[]> ClipEars(List<double> xs, List<double> ys, List<int> ring)
    {
        List<int> left = new List<int>(ring);
        int stall = 0;
        int i = 0;
        while (left.Count > 3)
        {
            int n = left.Count;
            int a = left[(i + n - 1) % n], b = left[i], c = left[(i + 1) % n];
            double cross = Cross(xs[a], ys[a], xs[b], ys[b], xs[c], ys[c]);
            // A full round without an ear (a degenerate ring) clips the current corner anyway.
            bool forced = stall >= n;
            bool ear = cross > 0;
            for (int k = 0; ear && !forced && k < n; k++)
            {
                int p = left[k];
                if (Same(xs, ys, p, a) || Same(xs, ys, p, b) || Same(xs, ys, p, c))
                    continue;
                if (PointInTriangle(xs[a], ys[a], xs[b], ys[b], xs[c], ys[c], xs[p], ys[p]))
                    ear = false;
            }
            // A corner without area (collinear, or a spike) is dropped without a triangle.
            if (ear || forced || cross == 0)
            {
                if (cross > 0)
                    yield return new[] { a, b, c };
                left.RemoveAt(i);
                stall = 0;
                i = (i + n - 2) % (n - 1);
            }
            else
            {
                stall++;
                i = (i + 1) % n;
            }
        }
        if (left.Count == 3 && Cross(xs[left[0]], ys[left[0]], xs[left[1]], ys[left[1]], xs[left[2]], ys[left[2]]) > 0)
            yield return new[] { left[0], left[1], left[2] };
    }

    private static bool Same(List<double> xs, List<double> ys, int p, int q)
    {
        return xs[p] == xs[q] && ys[p] == ys[q];
    }
}
