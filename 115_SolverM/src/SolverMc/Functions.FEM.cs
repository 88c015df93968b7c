namespace SolverMc
{
    public partial class Functions
    {
        #region Sphere regions
        /// <summary>The nodes in the box around node: half-size halfXY in x and y, halfZ in z (for 2D coordinates only x and y count).</summary>
        public static List<int> NodesInBlock(double halfXY, double halfZ, int node, ref Dictionary<int, List<double>> nodeCoor)
        {
            List<double> c = nodeCoor[node];
            return nodeCoor.Where(p => Math.Abs(p.Value[0] - c[0]) <= halfXY && Math.Abs(p.Value[1] - c[1]) <= halfXY
                && (c.Count < 3 || p.Value.Count < 3 || Math.Abs(p.Value[2] - c[2]) <= halfZ)).Select(p => p.Key).ToList();
        }

        /// <summary>The distance of point from center over the first dim coordinates, or -1 when it is farther than radius.</summary>
        public static double NodeInSphereDistance(List<double> center, List<double> point, double radius, int dim)
        {
            double d = Math.Sqrt(Enumerable.Range(0, Math.Min(dim, Math.Min(center.Count, point.Count))).Sum(i => (point[i] - center[i]) * (point[i] - center[i])));
            return d > radius ? -1 : d;
        }

        /// <summary>The radius of the sphere around the centroid of the nodes that holds them all.</summary>
        public static double FindSphereRadius(List<int> nodes, Dictionary<int, List<double>> nodeCoor)
        {
            int dim = nodes.Min(n => nodeCoor[n].Count);
            var center = Enumerable.Range(0, dim).Select(i => nodes.Average(n => nodeCoor[n][i])).ToList();
            return nodes.Max(n => NodeInSphereDistance(center, nodeCoor[n], double.MaxValue, dim));
        }

        /// <summary>
        /// The weights of the nodes around a node (surroundingNodes.Key) in a sphere of sphereRadius: each falls
        /// linearly from the centre to the surface, squared when modify is set, measured in the x-y plane when project
        /// is set, and all of them together give overlap_ratio (equal shares when all lie on the surface).
        /// </summary>
        public static List<double> FindWeightParameter(KeyValuePair<int, List<int>> surroundingNodes, Dictionary<int, List<double>> nodeCoor, double sphereRadius,
            double overlap_ratio, bool modify, bool project)
        {
            List<double> center = nodeCoor[surroundingNodes.Key];
            var weights = surroundingNodes.Value.Select(n =>
            {
                double d = NodeInSphereDistance(center, nodeCoor[n], double.MaxValue, project ? 2 : 3);
                double w = Math.Max(0, 1 - d / sphereRadius);
                return modify ? w * w : w;
            }).ToList();
            double sum = weights.Sum();
            return sum > 0 ? weights.Select(w => overlap_ratio * w / sum).ToList() : weights.Select(w => overlap_ratio / weights.Count).ToList();
        }
        #endregion

        /// <summary>Shape functions of the finite elements in natural coordinates: -1..1 for lines, quadrangles and bricks, area coordinates for triangles and tetrahedra.</summary>
        public static class FEM
        {
            public static class Beam
            {
                public static double[] ShapeFunctions(double xi) => [(1 - xi) / 2, (1 + xi) / 2];
            }

            public static class Triangle
            {
                public static double[] ShapeFunctions3(double xi, double eta) => [1 - xi - eta, xi, eta];
            }

            public static class Quadrangle
            {
                public static double[] ShapeFunctions4(double xi, double eta)
                    => [(1 - xi) * (1 - eta) / 4, (1 + xi) * (1 - eta) / 4, (1 + xi) * (1 + eta) / 4, (1 - xi) * (1 + eta) / 4];
            }

            public static class Tetrahedron
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta) => [1 - xi - eta - zeta, xi, eta, zeta];
            }

            /// <summary>The base a quadrangle at zeta -1, the apex at zeta 1.</summary>
            public static class Pyramid
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta)
                    => Quadrangle.ShapeFunctions4(xi, eta).Select(n => n * (1 - zeta) / 2).Append((1 + zeta) / 2).ToArray();
            }

            /// <summary>A triangle in area coordinates at zeta -1 and at zeta 1.</summary>
            public static class Pentahedron
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta)
                {
                    double[] t = Triangle.ShapeFunctions3(xi, eta);
                    return t.Select(n => n * (1 - zeta) / 2).Concat(t.Select(n => n * (1 + zeta) / 2)).ToArray();
                }
            }

            public static class Hexahedron
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta)
                {
                    double[] q = Quadrangle.ShapeFunctions4(xi, eta);
                    return q.Select(n => n * (1 - zeta) / 2).Concat(q.Select(n => n * (1 + zeta) / 2)).ToArray();
                }
            }

            /// <summary>The rotation of a solid element from the node coordinates before (Xu) and after (Xv), x y z a node.</summary>
            public static class SolidRotationFast
            {
                public enum ElementType { Tetra4, Pyramid5, Penta6, Hexa8 }

                /// <summary>
                /// rotpam takes the rotation vector about x, y and z, small rotations: the sum of the cross products of the
                /// nodes' arms from the centroid with their displacements, over the sum of the squared arms.
                /// </summary>
                public static void ComputeRotation(ElementType type, double[] Xu, double[] Xv, double[] rotpam)
                {
                    int n = Xu.Length / 3;
                    double[] cu = new double[3], r = new double[3];
                    for (int i = 0; i < n; i++)
                        for (int k = 0; k < 3; k++)
                            cu[k] += Xu[3 * i + k] / n;
                    double sum = 0;
                    for (int i = 0; i < n; i++)
                    {
                        double[] a = [Xu[3 * i] - cu[0], Xu[3 * i + 1] - cu[1], Xu[3 * i + 2] - cu[2]];
                        double[] u = [Xv[3 * i] - Xu[3 * i], Xv[3 * i + 1] - Xu[3 * i + 1], Xv[3 * i + 2] - Xu[3 * i + 2]];
                        double[] c = VectorSoucin(a, u);
                        for (int k = 0; k < 3; k++)
                            r[k] += c[k];
                        sum += ScalarProduct(a, a);
                    }
                    for (int k = 0; k < 3; k++)
                        rotpam[k] = sum > 0 ? r[k] / sum : 0;
                }
            }
        }
    }
}
