/*
 * Evaluates linear shape functions for the beam, triangle, quadrangle and solid elements, and
 * inverts the isoparametric map of the four solids to find a point's natural coordinates. Each
 * solid's FindNaturalCoordinates passes its ShapeFunctions and a starting guess to Natural.
 * Natural runs Newton's method with a difference-quotient Jacobian, solved by Cramer's rule
 * through Det3x3. SolidRotationFast separately fits the rotation that carries one node set onto
 * another. It does this by polar decomposition of their cross-covariance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverMc
{
    public partial class Functions
    {
        /// <summary>
        /// Isoparametric shape functions of the elements and the natural coordinates of a point in them. Beam
        /// t ∈ [0, 1]; triangle and tetrahedron area/volume coordinates; quadrangle and hexahedron ξ, η, ζ ∈ [-1, 1];
        /// pentahedron triangle (ξ, η) by ζ ∈ [-1, 1]; pyramid base ξ, η ∈ [-1, 1] and ζ ∈ [0, 1] to the apex.
        /// </summary>
        public static class FEM
        {
            public static class Beam
            {
                public static double[] ShapeFunctions(double t) => new[] { 1 - t, t };
            }

            public static class Triangle
            {
                /// <summary>
                /// The first value is the remaining area coordinate, so the three values sum to
                /// one. For example, (0.2, 0.3) gives (0.5, 0.2, 0.3).
                /// </summary>
                public static double[] ShapeFunctions3(double xi, double eta) => new[] { 1 - xi - eta, xi, eta };
            }

            public static class Quadrangle
            {
                /// <summary>
                /// Nodes run counterclockwise from corner (-1, -1), and each function is 1 at its
                /// own corner.
                /// </summary>
                public static double[] ShapeFunctions4(double xi, double eta) => new[]
                {
                    0.25 * (1 - xi) * (1 - eta), 0.25 * (1 + xi) * (1 - eta), 0.25 * (1 + xi) * (1 + eta), 0.25 * (1 - xi) * (1 + eta),
                };
            }

            public static class Tetrahedron
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta) => new[] { 1 - xi - eta - zeta, xi, eta, zeta };
                /// <summary>
                /// The start of 0.25 in every coordinate is the tetrahedron's centroid.
                /// </summary>
                public static double[] FindNaturalCoordinates(List<double> xyz) => Natural(xyz, ShapeFunctions, new[] { 0.25, 0.25, 0.25 });
            }

            public static class Pyramid
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta)
                {
                    // b scales the bilinear base weights down towards the apex. The base weights
                    // sum to b, so with zeta added all five values sum to one. At zeta = 1 only
                    // the apex weight remains.
                    double b = 1 - zeta;
                    return new[]
                    {
                        0.25 * (1 - xi) * (1 - eta) * b, 0.25 * (1 + xi) * (1 - eta) * b, 0.25 * (1 + xi) * (1 + eta) * b, 0.25 * (1 - xi) * (1 + eta) * b, zeta,
                    };
                }
                /// <summary>
                /// The centroid of a pyramid lies a quarter of its height above the base, hence
                /// zeta = 0.25.
                /// </summary>
                public static double[] FindNaturalCoordinates(List<double> xyz) => Natural(xyz, ShapeFunctions, new[] { 0.0, 0.0, 0.25 });
            }

            public static class Pentahedron
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta)
                {
                    // l is the third triangle coordinate. Each triangle weight is split linearly
                    // between the face at zeta = -1 and the face at zeta = +1. At zeta = -1 the
                    // values are (l, xi, eta, 0, 0, 0).
                    double l = 1 - xi - eta;
                    return new[]
                    {
                        0.5 * l * (1 - zeta), 0.5 * xi * (1 - zeta), 0.5 * eta * (1 - zeta), 0.5 * l * (1 + zeta), 0.5 * xi * (1 + zeta), 0.5 * eta * (1 + zeta),
                    };
                }
                /// <summary>
                /// The start is the prism's centroid: the triangle centroid at mid-height.
                /// </summary>
                public static double[] FindNaturalCoordinates(List<double> xyz) => Natural(xyz, ShapeFunctions, new[] { 1.0 / 3, 1.0 / 3, 0.0 });
            }

            public static class Hexahedron
            {
                public static double[] ShapeFunctions(double xi, double eta, double zeta)
                {
                    // Node i sits at corner (sx[i], sy[i], sz[i]). Nodes 0 to 3 form the bottom
                    // face and 4 to 7 the top face, so each product is 1 at its own corner and 0
                    // at the others.
                    double[] sx = { -1, 1, 1, -1, -1, 1, 1, -1 }, sy = { -1, -1, 1, 1, -1, -1, 1, 1 }, sz = { -1, -1, -1, -1, 1, 1, 1, 1 };
                    return Enumerable.Range(0, 8).Select(i => 0.125 * (1 + sx[i] * xi) * (1 + sy[i] * eta) * (1 + sz[i] * zeta)).ToArray();
                }
                public static double[] FindNaturalCoordinates(List<double> xyz) => Natural(xyz, ShapeFunctions, new[] { 0.0, 0.0, 0.0 });
            }

            /// <summary>
            /// Newton's method on x(ξ) = Σ Nᵢ(ξ)·xᵢ for the point; xyz holds the point, then the nodes, three
            /// coordinates each. The Jacobian is taken by differences.
            /// </summary>
            private static double[] Natural(List<double> xyz, Func<double, double, double, double[]> shape, double[] start)
            {
                double[] p = { xyz[0], xyz[1], xyz[2] };
                // The first triple is the target point, so a tetrahedron's 15 values give n = 4
                // nodes.
                int n = xyz.Count / 3 - 1;
                double[] Map(double[] r)
                {
                    double[] N = shape(r[0], r[1], r[2]);
                    double[] x = new double[3];
                    for (int i = 0; i < n; i++)
                        for (int j = 0; j < 3; j++)
                            x[j] += N[i] * xyz[3 + 3 * i + j];
                    return x;
                }
                // Cloned so the iteration does not write into the caller's starting array.
                double[] rho = (double[])start.Clone();
                const double h = 1e-7;
                // At most 50 iterations. The last iterate is returned whether or not it converged,
                // and the caller gets no flag.
                for (int it = 0; it < 50; it++)
                {
                    double[] f = CreateVectorAB(Map(rho), p);
                    // The tolerance is absolute, in the model's length units.
                    if (CalcLenghtOfVector(f) < 1e-12) break;
                    double[] J = new double[9];
                    for (int k = 0; k < 3; k++)
                    {
                        double[] r = (double[])rho.Clone();
                        r[k] += h;
                        double[] d = CreateVectorAB(Map(rho), Map(r));
                        // J is row-major, with J[j * 3 + k] = ∂x_j/∂ρ_k. It is a forward
                        // difference, so it is exact only up to an error of order h.
                        for (int j = 0; j < 3; j++) J[j * 3 + k] = d[j] / h;
                    }
                    double det = Det3x3(new[] { J[0], J[1], J[2] }, new[] { J[3], J[4], J[5] }, new[] { J[6], J[7], J[8] });
                    // A singular Jacobian ends the search with the current iterate. This happens
                    // at a pyramid's apex: at zeta = 1, b = 0, so the map no longer depends on xi
                    // or eta and two columns vanish.
                    if (Math.Abs(det) < 1e-300) break;
                    double[] step = new double[3];
                    for (int k = 0; k < 3; k++)
                    {
                        // This is Cramer's rule. Column k of J is replaced by the residual, and
                        // that determinant divided by det gives step component k.
                        double[] Jk = (double[])J.Clone();
                        for (int j = 0; j < 3; j++) Jk[j * 3 + k] = f[j];
                        step[k] = Det3x3(new[] { Jk[0], Jk[1], Jk[2] }, new[] { Jk[3], Jk[4], Jk[5] }, new[] { Jk[6], Jk[7], Jk[8] }) / det;
                    }
                    for (int k = 0; k < 3; k++) rho[k] += step[k];
                    // Iteration also stops once the update itself becomes negligible, even if the
                    // residual test has not passed.
                    if (CalcLenghtOfVector(step) < 1e-13) break;
                }
                return rho;
            }

            /// <summary>The rigid rotation of a solid element between two positions of its nodes.</summary>
            public static class SolidRotationFast
            {
                public enum ElementType { Tetra4, Pyramid5, Penta6, Hexa8 }

                /// <summary>
                /// rotpam gets the rotation (row-major 3x3) that best carries the nodes Xu onto Xv (three coordinates a
                /// node) about their centroids: the orthogonal factor of their covariance.
                /// </summary>
                public static void ComputeRotation(ElementType type, double[] Xu, double[] Xv, double[] rotpam)
                {
                    // n counts only the nodes present in both arrays. The centroids are averaged
                    // over those n nodes.
                    int n = Math.Min(Xu.Length, Xv.Length) / 3;
                    double[] cu = new double[3], cv = new double[3];
                    for (int i = 0; i < n; i++)
                        for (int j = 0; j < 3; j++)
                        {
                            cu[j] += Xu[3 * i + j] / n;
                            cv[j] += Xv[3 * i + j] / n;
                        }
                    double[] H = new double[9];
                    // H[a, b] sums the product of centred deformed coordinate a with centred
                    // reference coordinate b. Its orthogonal polar factor is the rotation that
                    // best aligns the two node clouds.
                    for (int i = 0; i < n; i++)
                        for (int a = 0; a < 3; a++)
                            for (int b = 0; b < 3; b++)
                                H[a * 3 + b] += (Xv[3 * i + a] - cv[a]) * (Xu[3 * i + b] - cu[b]);
                    double[] R = PolarRotation(H);
                    // At most nine values are copied, so a shorter rotpam receives only the
                    // leading entries.
                    Array.Copy(R, rotpam, Math.Min(9, rotpam.Length));
                }

                /// <summary>The orthogonal factor of H by the iteration R ← (R + R⁻ᵀ)/2; the identity for a singular H.</summary>
                private static double[] PolarRotation(double[] H)
                {
                    double[] R = (double[])H.Clone();
                    for (int it = 0; it < 100; it++)
                    {
                        double[] a = { R[0], R[1], R[2] }, b = { R[3], R[4], R[5] }, c = { R[6], R[7], R[8] };
                        double det = Det3x3(a, b, c);
                        // A rank-deficient matrix yields the identity, for example when all nodes
                        // coincide (H = 0) or lie on one line. This check is repeated on every
                        // iteration.
                        if (Math.Abs(det) < 1e-300) return new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
                        // R⁻ᵀ = cofactor matrix / det
                        double[] bc = VectorSoucin(b, c), ca = VectorSoucin(c, a), ab = VectorSoucin(a, b);
                        double[] invT = { bc[0] / det, bc[1] / det, bc[2] / det, ca[0] / det, ca[1] / det, ca[2] / det, ab[0] / det, ab[1] / det, ab[2] / det };
                        double diff = 0;
                        for (int i = 0; i < 9; i++)
                        {
                            double r = 0.5 * (R[i] + invT[i]);
                            // diff is the summed absolute change over all nine entries in this
                            // sweep.
                            diff += Math.Abs(r - R[i]);
                            R[i] = r;
                        }
                        // The loop stops at a total change below 1e-14, otherwise after 100
                        // sweeps, and returns the last R either way.
                        if (diff < 1e-14) break;
                    }
                    return R;
                }
            }
        }
    }
}
