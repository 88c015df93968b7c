using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Surface
        {
            /// <summary>Ids of the solids this surface bounds (registered by the solids).</summary>
            public HashSet<int> solids { get; private set; } = new HashSet<int>();

            public void AddSolid(int solid_id) => (solids ??= new HashSet<int>()).Add(solid_id);

            /// <summary>True when the surface bounds the given solid.</summary>
            public bool uses_solid(int solid_id) => solids?.Contains(solid_id) == true;
        }

        public partial class IndependentMeshSettings
        {
            /// <summary>Relative tolerance (to the largest edge of the element) of the point-in-element check.</summary>
            const double pointInElementTolerance = 1e-3;

            /// <summary>
            /// A surface release is used when at least one of its two surfaces is in the model.
            /// </summary>
            static bool IsSurfaceReleaseUsed(VelkaData vd, SurfaceRelease surface_release)
                => surface_release?.surfaces != null
                   && surface_release.surfaces.Any(s => s.HasValue && vd.surfaces.surfaceIds.ContainsKey(s.Value));

            /// <summary>
            /// Finds the 2D element (among the candidates) closest to the point and reports whether
            /// the point lies on it: the distance from the point to the element (its triangles)
            /// must not exceed the tolerance relative to the element's largest edge. XYZ receives
            /// the nodes of the last element tried, XYZ_slave the point. The GINX mapping, when
            /// given, adds the elements GINX assigns nodes at this position to the candidates.
            /// </summary>
            static bool ControlMesh_IsPointInElement_Li_Num(Mesh mesh, double[] r, List<int> relevantElements, out int elemId,
                ref Dictionary<int, FileTR.ETRI> tr2d, ref double[,] XYZ, ref double[] XYZ_slave,
                Dictionary<(int node_id, int f_id), (int elem_id, double r, double s, double t, FileTR.INTN.e_creator creator, double[] coords)> ginx,
                Dictionary<int, HashSet<int>> ginxNodesByElem)
            {
                elemId = -1;
                if (r == null || relevantElements == null) return false;
                XYZ_slave ??= new double[3];
                for (int k = 0; k < 3; k++) XYZ_slave[k] = r[k];

                IEnumerable<int> candidates = relevantElements;
                if (ginx != null)
                {
                    var extra = ginx.Where(g => g.Value.coords != null && Distance(g.Value.coords, r) < 1e-9).Select(g => g.Value.elem_id);
                    candidates = candidates.Concat(extra).Distinct();
                }

                double best = double.MaxValue;
                bool found = false;
                foreach (int e in candidates)
                {
                    List<int> nodes = mesh.elem2d.GetNodes(e);
                    if (nodes == null || nodes.Count < 3) continue;
                    int n = Math.Min(nodes.Count, 4);
                    if (XYZ == null || XYZ.GetLength(0) < n) XYZ = new double[4, 3];
                    var p = new double[n][];
                    for (int i = 0; i < n; i++)
                    {
                        p[i] = mesh.GetNodeCoordinate(nodes[i], true);
                        for (int k = 0; k < 3; k++) XYZ[i, k] = p[i][k];
                    }
                    double size = 0;
                    for (int i = 0; i < n; i++) size = Math.Max(size, Distance(p[i], p[(i + 1) % n]));
                    double d = DistanceToTriangle(r, p[0], p[1], p[2]);
                    if (n == 4) d = Math.Min(d, DistanceToTriangle(r, p[0], p[2], p[3]));
                    if (d < best)
                    {
                        best = d;
                        elemId = e;
                        found = d <= pointInElementTolerance * size + 1e-9;
                    }
                }
                return found;
            }

            /// <summary>
            /// The element and the elements of the same surface (the keys of tr2d) that share a
            /// node with it, plus the elements holding the nodes GINX maps into it.
            /// </summary>
            static List<int> GetNeighbourElements(Mesh mesh, int elemId, ref Dictionary<int, FileTR.ETRI> tr2d, Dictionary<int, HashSet<int>> ginxNodesByElem)
            {
                var nodes = new HashSet<int>(mesh.elem2d.GetNodes(elemId) ?? new List<int>());
                if (ginxNodesByElem != null && ginxNodesByElem.TryGetValue(elemId, out var ginxNodes)) nodes.UnionWith(ginxNodes);
                var result = new List<int> { elemId };
                foreach (int e in tr2d?.Keys ?? Enumerable.Empty<int>())
                {
                    if (e == elemId) continue;
                    var en = mesh.elem2d.GetNodes(e);
                    if (en != null && en.Any(nodes.Contains)) result.Add(e);
                }
                return result;
            }

            static double Distance(double[] a, double[] b)
                => Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]) + (a[2] - b[2]) * (a[2] - b[2]));

            /// <summary>Distance from point p to triangle abc (closest point by regions, Ericson).</summary>
            static double DistanceToTriangle(double[] p, double[] a, double[] b, double[] c)
            {
                double[] Sub(double[] u, double[] v) => [u[0] - v[0], u[1] - v[1], u[2] - v[2]];
                double Dot(double[] u, double[] v) => u[0] * v[0] + u[1] * v[1] + u[2] * v[2];
                double[] At(double[] o, double[] u, double s, double[] v, double t) => [o[0] + s * u[0] + t * v[0], o[1] + s * u[1] + t * v[1], o[2] + s * u[2] + t * v[2]];

                var ab = Sub(b, a); var ac = Sub(c, a); var ap = Sub(p, a);
                double d1 = Dot(ab, ap), d2 = Dot(ac, ap);
                if (d1 <= 0 && d2 <= 0) return Distance(p, a);
                var bp = Sub(p, b);
                double d3 = Dot(ab, bp), d4 = Dot(ac, bp);
                if (d3 >= 0 && d4 <= d3) return Distance(p, b);
                double vc = d1 * d4 - d3 * d2;
                if (vc <= 0 && d1 >= 0 && d3 <= 0) return Distance(p, At(a, ab, d1 / (d1 - d3), ac, 0));
                var cp = Sub(p, c);
                double d5 = Dot(ab, cp), d6 = Dot(ac, cp);
                if (d6 >= 0 && d5 <= d6) return Distance(p, c);
                double vb = d5 * d2 - d1 * d6;
                if (vb <= 0 && d2 >= 0 && d6 <= 0) return Distance(p, At(a, ab, 0, ac, d2 / (d2 - d6)));
                double va = d3 * d6 - d5 * d4;
                if (va <= 0 && (d4 - d3) >= 0 && (d5 - d6) >= 0)
                {
                    double w = (d4 - d3) / ((d4 - d3) + (d5 - d6));
                    return Distance(p, [b[0] + w * (c[0] - b[0]), b[1] + w * (c[1] - b[1]), b[2] + w * (c[2] - b[2])]);
                }
                double denom = 1.0 / (va + vb + vc);
                return Distance(p, At(a, ab, vb * denom, ac, vc * denom));
            }
        }
    }
}
