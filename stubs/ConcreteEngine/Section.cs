// Stand-in for the native concrete design engine under Equations4.ConcreteDLL (the program's own
// wrapper of it). Not the real engine: a plain one written from the wrapper's calls. This file: the
// cross-section (concrete outlines and bars, each with its stress-strain diagram), the forces of a
// strain plane on it and the plane in equilibrium with given forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConcreteEngine
{
    /// <summary>
    /// A stress-strain diagram: its points sorted by strain, linear between them, with the stress of
    /// the end point beyond each end. Its strain range is the limit of the material.
    /// </summary>
    public class Diagram
    {
        public readonly double[] Eps, Sig;

        Diagram(double[] Eps, double[] Sig) { this.Eps = Eps; this.Sig = Sig; }

        /// <summary>
        /// The diagram, or null when it has fewer than two points, a strain twice, no compression
        /// (a strain below zero) or, where NeedsTension is set, no tension.
        /// </summary>
        public static Diagram Create(double[] Eps, double[] Sig, bool NeedsTension)
        {
            if (Eps == null || Sig == null || Eps.Length != Sig.Length || Eps.Length < 2) return null;
            if (Eps.Concat(Sig).Any(V => double.IsNaN(V) || double.IsInfinity(V))) return null;
            int[] Order = Enumerable.Range(0, Eps.Length).OrderBy(i => Eps[i]).ToArray();
            var D = new Diagram(Order.Select(i => Eps[i]).ToArray(), Order.Select(i => Sig[i]).ToArray());
            for (int i = 1; i < D.Eps.Length; i++)
                if (D.Eps[i] == D.Eps[i - 1]) return null;
            if (!(D.Min < 0) || NeedsTension && !(D.Max > 0)) return null;
            return D;
        }

        public double Min { get { return Eps[0]; } }
        public double Max { get { return Eps[Eps.Length - 1]; } }

        /// <summary>The stress at a strain, and the slope of the diagram there.</summary>
        public double Stress(double Strain, out double Slope)
        {
            int n = Eps.Length - 1;
            Slope = 0;
            if (Strain < Eps[0]) return Sig[0];
            if (Strain >= Eps[n]) return Sig[n];
            int i = 0;
            while (Strain >= Eps[i + 1]) i++;
            Slope = (Sig[i + 1] - Sig[i]) / (Eps[i + 1] - Eps[i]);
            return Sig[i] + Slope * (Strain - Eps[i]);
        }

        public double MaxSlope { get { return Enumerable.Range(0, Eps.Length - 1).Max(i => Math.Abs((Sig[i + 1] - Sig[i]) / (Eps[i + 1] - Eps[i]))); } }
        public double MaxStress { get { return Sig.Max(S => Math.Abs(S)); } }
    }

    /// <summary>A concrete outline, counter-clockwise, with its diagram.</summary>
    public class ConcretePart
    {
        public double[] X, Y;
        public Diagram Diagram;

        /// <summary>
        /// The part, or null when the outline has fewer than three points or no area. A last point
        /// that repeats the first closes the outline and is dropped.
        /// </summary>
        public static ConcretePart Create(double[] X, double[] Y, Diagram Diagram)
        {
            if (Diagram == null || X == null || Y == null || X.Length != Y.Length) return null;
            int n = X.Length;
            if (n > 1 && X[n - 1] == X[0] && Y[n - 1] == Y[0]) n--;
            if (n < 3 || X.Concat(Y).Any(V => double.IsNaN(V) || double.IsInfinity(V))) return null;
            var P = new ConcretePart { X = X.Take(n).ToArray(), Y = Y.Take(n).ToArray(), Diagram = Diagram };
            double A = Moments.Of(P.X.ToList(), P.Y.ToList()).A;
            if (A == 0) return null;
            if (A < 0) { Array.Reverse(P.X); Array.Reverse(P.Y); }
            return P;
        }
    }

    /// <summary>A bar: its centre, area and diagram.</summary>
    public class Bar
    {
        public double X, Y, Area;
        public Diagram Diagram;
    }

    /// <summary>The integrals of 1, x, y, x², y² and xy over a polygon.</summary>
    public struct Moments
    {
        public double A, Sx, Sy, Sxx, Syy, Sxy;

        /// <summary>By Green's theorem; a clockwise polygon gives negative values.</summary>
        public static Moments Of(List<double> X, List<double> Y)
        {
            var M = new Moments();
            for (int i = 0, n = X.Count; i < n; i++)
            {
                int j = (i + 1) % n;
                double C = X[i] * Y[j] - X[j] * Y[i];
                M.A += C / 2;
                M.Sx += (X[i] + X[j]) * C / 6;
                M.Sy += (Y[i] + Y[j]) * C / 6;
                M.Sxx += (X[i] * X[i] + X[i] * X[j] + X[j] * X[j]) * C / 12;
                M.Syy += (Y[i] * Y[i] + Y[i] * Y[j] + Y[j] * Y[j]) * C / 12;
                M.Sxy += (X[i] * Y[j] + 2 * X[i] * Y[i] + 2 * X[j] * Y[j] + X[j] * Y[i]) * C / 24;
            }
            return M;
        }

        /// <summary>Keeps the part of the polygon where C + A·x + B·y ≥ 0.</summary>
        public static void Clip(List<double> X, List<double> Y, double C, double A, double B)
        {
            var NX = new List<double>();
            var NY = new List<double>();
            for (int i = 0, n = X.Count; i < n; i++)
            {
                int j = (i + 1) % n;
                double Fi = C + A * X[i] + B * Y[i], Fj = C + A * X[j] + B * Y[j];
                if (Fi >= 0) { NX.Add(X[i]); NY.Add(Y[i]); }
                if ((Fi >= 0) != (Fj >= 0))
                {
                    double T = Fi / (Fi - Fj);
                    NX.Add(X[i] + T * (X[j] - X[i]));
                    NY.Add(Y[i] + T * (Y[j] - Y[i]));
                }
            }
            X.Clear(); X.AddRange(NX);
            Y.Clear(); Y.AddRange(NY);
        }
    }

    /// <summary>
    /// A cross-section: concrete parts and bars. A strain plane is ε(x, y) = Z + KX·x + KY·y. Its
    /// forces are N = ∫σ, My = ∫σ·y and Mz = -∫σ·x (tension positive); inside the engine they are
    /// kept as (∫σ, ∫σ·x, ∫σ·y).
    /// </summary>
    public class Section
    {
        public readonly List<ConcretePart> Parts = new List<ConcretePart>();
        public readonly List<Bar> Bars = new List<Bar>();

        /// <summary>The section's forces (∫σ, ∫σ·x, ∫σ·y) for a plane, and their tangent (or null).</summary>
        public double[] Forces(double Z, double KX, double KY, double[,] K)
        {
            var F = new double[3];
            if (K != null) Array.Clear(K, 0, 9);
            foreach (ConcretePart P in Parts)
            {
                Diagram D = P.Diagram;
                for (int r = -1; r < D.Eps.Length; r++)
                {
                    // Region r: between points r and r+1, or beyond an end; σ = a + b·ε in it.
                    double Lo = r < 0 ? double.NegativeInfinity : D.Eps[r];
                    double Hi = r + 1 < D.Eps.Length ? D.Eps[r + 1] : double.PositiveInfinity;
                    double b = r < 0 || r + 1 == D.Eps.Length ? 0 : (D.Sig[r + 1] - D.Sig[r]) / (Hi - Lo);
                    double a = r < 0 ? D.Sig[0] : D.Sig[r] - b * Lo;
                    var X = P.X.ToList();
                    var Y = P.Y.ToList();
                    if (KX == 0 && KY == 0)
                    {
                        // A uniform strain lies in one region only, also on a point of the diagram.
                        if (!(Z >= Lo && Z < Hi)) continue;
                    }
                    else
                    {
                        if (r >= 0) Moments.Clip(X, Y, Z - Lo, KX, KY);
                        if (r + 1 < D.Eps.Length && X.Count > 0) Moments.Clip(X, Y, Hi - Z, -KX, -KY);
                        if (X.Count < 3) continue;
                    }
                    Moments M = Moments.Of(X, Y);
                    double C0 = a + b * Z, C1 = b * KX, C2 = b * KY;
                    F[0] += C0 * M.A + C1 * M.Sx + C2 * M.Sy;
                    F[1] += C0 * M.Sx + C1 * M.Sxx + C2 * M.Sxy;
                    F[2] += C0 * M.Sy + C1 * M.Sxy + C2 * M.Syy;
                    if (K != null) AddStiffness(K, b, M);
                }
            }
            foreach (Bar B in Bars)
            {
                double S = B.Diagram.Stress(Z + KX * B.X + KY * B.Y, out double T);
                F[0] += S * B.Area;
                F[1] += S * B.Area * B.X;
                F[2] += S * B.Area * B.Y;
                if (K != null) AddStiffness(K, T * B.Area, new Moments { A = 1, Sx = B.X, Sy = B.Y, Sxx = B.X * B.X, Syy = B.Y * B.Y, Sxy = B.X * B.Y });
            }
            return F;
        }

        static void AddStiffness(double[,] K, double E, Moments M)
        {
            double[,] S = { { M.A, M.Sx, M.Sy }, { M.Sx, M.Sxx, M.Sxy }, { M.Sy, M.Sxy, M.Syy } };
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++) K[i, j] += E * S[i, j];
        }

        public IEnumerable<double> AllX { get { return Parts.SelectMany(P => P.X); } }
        public IEnumerable<double> AllY { get { return Parts.SelectMany(P => P.Y); } }

        /// <summary>The size of the concrete, for scaling moments to forces.</summary>
        public double Size { get { return Math.Max(AllX.Max() - AllX.Min(), AllY.Max() - AllY.Min()); } }

        /// <summary>The largest force the materials can give, for the tolerances.</summary>
        public double ForceScale
        {
            get
            {
                return Parts.Sum(P => P.Diagram.MaxStress * Moments.Of(P.X.ToList(), P.Y.ToList()).A) +
                       Bars.Sum(B => B.Diagram.MaxStress * B.Area);
            }
        }

        /// <summary>The centroid of the concrete area.</summary>
        public void Centroid(out double X, out double Y)
        {
            double A = 0, Sx = 0, Sy = 0;
            foreach (ConcretePart P in Parts)
            {
                Moments M = Moments.Of(P.X.ToList(), P.Y.ToList());
                A += M.A; Sx += M.Sx; Sy += M.Sy;
            }
            X = Sx / A;
            Y = Sy / A;
        }

        /// <summary>Moves the concrete and the bars by (DX, DY).</summary>
        public void Move(double DX, double DY)
        {
            foreach (ConcretePart P in Parts)
                for (int i = 0; i < P.X.Length; i++) { P.X[i] += DX; P.Y[i] += DY; }
            foreach (Bar B in Bars) { B.X += DX; B.Y += DY; }
        }

        /// <summary>
        /// Whether the plane keeps every concrete point above its diagram's compression limit and
        /// every bar inside its diagram.
        /// </summary>
        public bool InLimits(double Z, double KX, double KY)
        {
            const double Tolerance = 1e-12;
            foreach (ConcretePart P in Parts)
                for (int i = 0; i < P.X.Length; i++)
                    if (Z + KX * P.X[i] + KY * P.Y[i] < P.Diagram.Min - Tolerance) return false;
            foreach (Bar B in Bars)
            {
                double E = Z + KX * B.X + KY * B.Y;
                if (E < B.Diagram.Min - Tolerance || E > B.Diagram.Max + Tolerance) return false;
            }
            return true;
        }

        /// <summary>
        /// The plane (Z, KX, KY) whose forces are N, My and Mz, by Newton's method with a line
        /// search; where that makes no progress, a step with the starting stiffness (every material
        /// at its steepest slope over the whole section) is taken. NoEquilibrium when no plane
        /// gives the forces, or the one found passes a material's limit.
        /// </summary>
        public EngineCode Equilibrium(double N, double My, double Mz, double[] Plane)
        {
            double[] Ext = { N, -Mz, My };
            double L = Size, Tolerance = 1e-11 * ForceScale;
            var K0 = new double[3, 3];
            foreach (ConcretePart P in Parts) AddStiffness(K0, P.Diagram.MaxSlope, Moments.Of(P.X.ToList(), P.Y.ToList()));
            foreach (Bar B in Bars) AddStiffness(K0, B.Diagram.MaxSlope * B.Area, new Moments { A = 1, Sx = B.X, Sy = B.Y, Sxx = B.X * B.X, Syy = B.Y * B.Y, Sxy = B.X * B.Y });

            double[] U = Solve(K0, Ext) ?? new double[3];
            var K = new double[3, 3];
            double[] R = Residual(U, Ext, K);
            double Norm = ScaledNorm(R, L);
            for (int It = 0; It < 500 && Norm > Tolerance; It++)
            {
                var KR = new double[3, 3];
                for (int i = 0; i < 3; i++)
                    for (int j = 0; j < 3; j++) KR[i, j] = K[i, j] + 1e-6 * K0[i, j];
                double[] Step = Solve(KR, R);
                bool Done = false;
                for (double T = 1; Step != null && T > 1e-6 && !Done; T /= 2)
                {
                    double[] V = { U[0] - T * Step[0], U[1] - T * Step[1], U[2] - T * Step[2] };
                    var KV = new double[3, 3];
                    double[] RV = Residual(V, Ext, KV);
                    double NV = ScaledNorm(RV, L);
                    if (NV < Norm) { U = V; R = RV; K = KV; Norm = NV; Done = true; }
                }
                if (Done) continue;
                Step = Solve(K0, R);
                if (Step == null) break;
                for (int i = 0; i < 3; i++) U[i] -= Step[i];
                R = Residual(U, Ext, K);
                Norm = ScaledNorm(R, L);
            }
            if (Norm > Tolerance || !InLimits(U[0], U[1], U[2])) return EngineCode.NoEquilibrium;
            Array.Copy(U, Plane, 3);
            return EngineCode.OK;
        }

        double[] Residual(double[] U, double[] Ext, double[,] K)
        {
            double[] F = Forces(U[0], U[1], U[2], K);
            return new[] { F[0] - Ext[0], F[1] - Ext[1], F[2] - Ext[2] };
        }

        /// <summary>The size of forces (N, Mx, My), the moments over the section's size.</summary>
        public static double ScaledNorm(double[] F, double L)
        {
            return Math.Sqrt(F[0] * F[0] + F[1] * F[1] / (L * L) + F[2] * F[2] / (L * L));
        }

        /// <summary>K·X = B by elimination with pivoting; null when K is singular.</summary>
        static double[] Solve(double[,] K, double[] B)
        {
            var M = new double[3, 4];
            double Scale = 0;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++) { M[i, j] = K[i, j]; Scale = Math.Max(Scale, Math.Abs(K[i, j])); }
                M[i, 3] = B[i];
            }
            for (int c = 0; c < 3; c++)
            {
                int p = c;
                for (int i = c + 1; i < 3; i++) if (Math.Abs(M[i, c]) > Math.Abs(M[p, c])) p = i;
                if (!(Math.Abs(M[p, c]) > 1e-14 * Scale)) return null;
                for (int j = 0; j < 4; j++) { double T = M[c, j]; M[c, j] = M[p, j]; M[p, j] = T; }
                for (int i = 0; i < 3; i++)
                {
                    if (i == c) continue;
                    double F = M[i, c] / M[c, c];
                    for (int j = c; j < 4; j++) M[i, j] -= F * M[c, j];
                }
            }
            return new[] { M[0, 3] / M[0, 0], M[1, 3] / M[1, 1], M[2, 3] / M[2, 2] };
        }
    }
}
