/*
 * Spreads free area loads and free line loads onto the 2D elements of the given surfaces. An area
 * load takes its outline from CreatePolygonLoad, clips it against each element outline in the
 * load's plane, and adds a uniform surface load scaled by the share of the element's area that the
 * outline covers. A line load is cut into fifty pieces per segment, and each piece goes to
 * AddPointForce, which finds the first element holding the piece's midpoint and spreads its force
 * onto that element's nodes. Both work in the two coordinates a and b that CreatePolygonLoad
 * picks, and a negative index stops them before anything is added. When the mvl dictionaries are
 * given, each load is also added to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class FileLX
    {
        public partial class FreeLoad
        {
            /// <summary>The area of a polygon given in the plane of axes a and b.</summary>
            private static double PlaneArea(List<double[]> p, int a, int b)
            {
                // The shoelace sum gives a signed area, positive when the points run
                // counterclockwise in the (a, b) plane. For the square (0,0),(1,0),(1,1),(0,1) the
                // terms are 0, 1, 1 and 0, so s = 2 and the area is 1.
                double s = 0;
                for (int i = 0; i < p.Count; i++)
                {
                    // The modulo closes the outline, so the last point pairs with the first.
                    double[] u = p[i], v = p[(i + 1) % p.Count];
                    s += u[a] * v[b] - v[a] * u[b];
                }
                return 0.5 * s;
            }

            /// <summary>The part of the polygon inside the convex element outline (both in the plane of axes a and b).</summary>
            private static List<double[]> ClipToElement(List<double[]> polygon, List<double[]> element, int a, int b)
            {
                var result = polygon;
                // Multiplying by the sign of the element's own area makes Side positive inside the
                // element whichever way its outline winds.
                double orientation = Math.Sign(PlaneArea(element, a, b));
                // Each element edge in turn cuts away the part of the polygon outside it, so the
                // element must be convex. The loop stops early once nothing is left.
                for (int e = 0; e < element.Count && result.Count > 0; e++)
                {
                    double[] p1 = element[e], p2 = element[(e + 1) % element.Count];
                    double Side(double[] q) => orientation * ((p2[a] - p1[a]) * (q[b] - p1[b]) - (p2[b] - p1[b]) * (q[a] - p1[a]));
                    var input = result;
                    result = new List<double[]>();
                    for (int i = 0; i < input.Count; i++)
                    {
                        double[] c = input[i], n = input[(i + 1) % input.Count];
                        double sc = Side(c), sn = Side(n);
                        // A point on the inner side, or exactly on the edge, is kept.
                        if (sc >= 0) result.Add(c);
                        // When the two ends of a polygon edge lie on different sides, the crossing
                        // point is added.
                        if (sc >= 0 != sn >= 0)
                        {
                            // This gives the fraction of the way from c to n where Side is zero.
                            // For sc = 2 and sn = -2, t = 0.5, which is the midpoint.
                            double t = sc / (sc - sn);
                            // All coordinates are interpolated, not only a and b, so the crossing
                            // point keeps its position along the third axis as well.
                            result.Add(c.Select((x, k) => x + t * (n[k] - x)).ToArray());
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// A force per area over a free polygon (given by its plane and shape) spread onto the 2D elements of the
            /// surfaces it covers: each element takes the load times the share of its area the polygon covers, as a
            /// uniform surface load in the load's direction. A linear load acts with the mean of its values.
            /// </summary>
            public static void FreePolygonLoad(LoadDistribution load_distribution, LoadType loadType, double[] values, int[] nodes, double[] axis_node_1, double[] axis_node_2,
                List<VaryingLoad> varying_load, direction? linear_in, polygon_type polygon_type, double value, direction? dir, projection? on, Plane plane, Rotation rotation,
                SortedDictionary<Tuple<int, int>, double> nodal_load_force, SortedDictionary<int, SurfaceLoad.SurfaceLoadBase> surface_load, SortedDictionary<int, double> surface_mass,
                VelkaData.Mesh mesh, Surface[] surfaces, CFunctions cfunction, model_type model_type, FileTR fileTR, FilPXDS filPXDS, Manager.e_system system,
                load_mass_conversion? mass_conversion, bool? global_axis_down,
                SortedDictionary<int, (SurfaceLoad.SurfaceLoadBase, Dictionary<Tuple<int, int>, double>)> mvl_surface_load)
            {
                CreatePolygonLoad(plane, dir, polygon_type, out int a, out int b, out _, out _, out var corners);
                if (a < 0 || b < 0 || corners.Count < 3) return;
                var polygon = corners.Values.ToList();
                // A linear load acts with the mean of its values times the value. For example,
                // values {2, 4} and value 10 give q = 30.
                double q = values != null && values.Length > 0 ? values.Average() * value : value;
                int position = LXFunction.DirectionPozition(dir);
                int[] size = SurfaceLoad.GetSizeForceAndDeformationArray(model_type, on);
                // If the direction has no slot in the force array, the load is dropped here rather
                // than indexing out of range.
                if (position < 0 || position >= size[0]) return;
                foreach (var surface in surfaces)
                {
                    if (!mesh.mto.macro2d.TryGetValue(surface.id, out var macro)) continue;
                    for (int elem = macro.firstElem; elem <= macro.lastElem; elem++)
                    {
                        LXFunction.GetCoordinateSurfaceNodesXYZ(elem, mesh, out var outline, false);
                        double elementArea = Math.Abs(PlaneArea(outline, a, b));
                        // Elements that are degenerate in this plane are skipped. This also keeps
                        // the share below from dividing by zero.
                        if (elementArea < 1e-12) continue;
                        var covered = ClipToElement(polygon, outline, a, b);
                        // Fewer than three clipped points enclose no area. Example: an element of
                        // area 4 with 1 of it covered gives a share of 0.25, so with q = 30 the
                        // element takes 7.5.
                        double share = covered.Count < 3 ? 0 : Math.Abs(PlaneArea(covered, a, b)) / elementArea;
                        if (share < 1e-9) continue;
                        double[] force = new double[size[0]], deformation = new double[size[1]];
                        // The value goes into the deformation array only for a deformation load
                        // whose direction fits that array; every other case loads the force array.
                        if (loadType == LoadType.Deformation && position < size[1]) deformation[position] = q * share;
                        else force[position] = q * share;
                        SurfaceLoad.SurfaceLoadBase.AddLoad(elem, size, force, deformation, surface_load);
                        if (mvl_surface_load != null)
                            SurfaceLoad.SurfaceLoadBase.AddLoad(elem, size, force, deformation, mvl_surface_load);
                    }
                }
            }

            /// <summary>
            /// A force per length along a free polyline spread onto the nodes of the 2D elements it crosses: the line
            /// is cut into short pieces, and each piece's force (the value there, linear between the two values when
            /// given, times its length) goes to the element under its middle as a point force.
            /// </summary>
            public static void FreeLineLoad(LoadDistribution load_distribution, polygon_type polygon_type, double value, double[] values, direction? dir, projection? on,
                Plane plane, Rotation rotation, SortedDictionary<Tuple<int, int>, double> nodal_load_force, VelkaData.Mesh mesh, Surface[] surfaces, CFunctions cfunction,
                FileTR fileTR, FilPXDS filPXDS, load_mass_conversion? mass_conversion, bool? global_axis_down,
                SortedDictionary<int[], SortedDictionary<Tuple<int, int>, double>> mvl_nodal_load_force)
            {
                CreatePolygonLoad(plane, dir, polygon_type.Line, out int a, out int b, out _, out _, out var points);
                var line = points.Values.ToList();
                if (a < 0 || b < 0 || line.Count < 2) return;
                // The total polyline length is needed so that the position s of each piece runs
                // from 0 to 1 over the whole line, not over each segment.
                double total = 0;
                for (int i = 1; i < line.Count; i++) total += SolverMc.Functions.CalcDistance(line[i - 1], line[i]);
                if (total <= 0) return;
                const int piecesPerSegment = 50;
                double run = 0;
                for (int i = 1; i < line.Count; i++)
                {
                    double[] p0 = line[i - 1], p1 = line[i];
                    double length = SolverMc.Functions.CalcDistance(p0, p1), ds = length / piecesPerSegment;
                    for (int k = 0; k < piecesPerSegment; k++)
                    {
                        // Each piece is represented by its midpoint.
                        double t = (k + 0.5) / piecesPerSegment;
                        double[] p = p0.Select((x, j) => x + t * (p1[j] - x)).ToArray();
                        // s is the fraction of the whole polyline length reached at the piece's
                        // midpoint. Example: segments of length 3 and 1 give a total of 4; the
                        // middle of the first segment gives s = 1.5 / 4 = 0.375, and values {1, 3}
                        // then give q = value × 1.75.
                        double s = (run + t * length) / total;
                        double q = values != null && values.Length >= 2 ? value * (values[0] + s * (values[values.Length - 1] - values[0])) : value;
                        // The piece's force is the load per length times the piece length ds. A
                        // zero-length segment passes zero forces.
                        AddPointForce(a, b, p, q * ds, dir, on, rotation, nodal_load_force, mesh, surfaces, fileTR, mass_conversion, global_axis_down, mvl_nodal_load_force);
                    }
                    // run carries the length of the segments already done into s for the next
                    // segment.
                    run += length;
                }
            }

            /// <summary>A point force on the first element of the surfaces that holds the point, spread onto its nodes.</summary>
            private static void AddPointForce(int a, int b, double[] point, double force, direction? dir, projection? on, Rotation rotation,
                SortedDictionary<Tuple<int, int>, double> nodal_load_force, VelkaData.Mesh mesh, Surface[] surfaces, FileTR fileTR,
                load_mass_conversion? mass_conversion, bool? global_axis_down, SortedDictionary<int[], SortedDictionary<Tuple<int, int>, double>> mvl_nodal_load_force)
            {
                foreach (var surface in surfaces)
                {
                    if (!mesh.mto.macro2d.TryGetValue(surface.id, out var macro)) continue;
                    for (int elem = macro.firstElem; elem <= macro.lastElem; elem++)
                    {
                        LXFunction.GetCoordinateSurfaceNodesXYZ(elem, mesh, out var outline, false);
                        var position = LXFunction.PozitionOnSurface(a, b, point, outline);
                        // A point outside this element is tried against the next one.
                        if (position == pozition_force.OutSide) continue;
                        if (!LXFunction.TryRozloz(a, b, elem, point, outline, force, position, mesh, out var nodes, out var shares)) continue;
                        // The transformation of the element is used only when no projection is
                        // given, and it is null when there is no fileTR.
                        double[] TR = on == null ? fileTR?.GetTrMatrixOf2dElement(elem) : null;
                        // The mvl copy collects only this point's nodal forces, keyed by the nodes
                        // they act on.
                        var own = mvl_nodal_load_force != null ? new SortedDictionary<Tuple<int, int>, double>() : null;
                        for (int j = 0; j < nodes.Count; j++)
                        {
                            LXFunction.AddForceAtNode(nodes[j], shares[j], dir, on, rotation, TR, null, nodal_load_force, mass_conversion, global_axis_down, null, null);
                            if (own != null)
                                LXFunction.AddForceAtNode(nodes[j], shares[j], dir, on, rotation, TR, null, own, mass_conversion, global_axis_down, null, null);
                        }
                        if (own?.Count > 0) mvl_nodal_load_force.Add(nodes.ToArray(), own);
                        // Returning after the first element that takes the force counts a point on
                        // a shared node or edge only once. A point that lies in no element adds
                        // nothing.
                        return;
                    }
                }
            }
        }
    }
}
