/*
 * Static helpers shared across the solver: bit masks, tolerant comparison of numbers and arrays,
 * vector and square row-major matrix arithmetic, polygon geometry, piecewise linear diagrams, raw
 * binary conversion and positioned writes, file copying and moving, key=value .PRO lines,
 * reflection by member name and machine information. No static state is shared apart from the
 * read-only suffix table of Size, so the static methods can be called in any order. Several build
 * on one another: distances and angles reuse CreateVectorAB and CalcLenghtOfVector, the rotation
 * helpers feed Rodrigues into MatrixXVector, and CalcAverage integrates the points that
 * NajdiHodnoty samples through ValueAt and GetValueSegmentIndex.
 */
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace SolverMc
{
    /// <summary>
    /// Shared helpers of the manager: bit flags, value comparison, vector and 3x3 matrix math (row-major, nine
    /// values), interpolation, binary reading and writing, .PRO lines and files. VelkaData.Functions derives from
    /// it, so its static members are reached under both names.
    /// </summary>
    public partial class Functions
    {
        #region Bits
        /// <summary>
        /// C# takes an int shift count modulo 32, so bit 32 addresses the same bit as bit 0; bit 31
        /// is the sign bit, so setting it makes the value negative.
        /// </summary>
        public static bool BitIsSet(int value, int bit) => (value & (1 << bit)) != 0;
        public static int BitSet(int value, int bit) => value | (1 << bit);
        /// <summary>
        /// The or is done in int and then narrowed back to sbyte; setting bit 7 turns the value
        /// negative.
        /// </summary>
        public static sbyte BitSet(sbyte value, int bit) => (sbyte)(value | (1 << bit));
        public static int BitClear(int value, int bit) => value & ~(1 << bit);
        /// <summary>All bits set in either value.</summary>
        public static int BitMerge(int value, int other) => value | other;
        /// <summary>The bits of value that are not set in other.</summary>
        public static int BitSubtract(int value, int other) => value & ~other;
        #endregion

        #region Comparison
        /// <summary>
        /// Two values count as equal when identical or at most accuracy apart; e.g. 1.0 and
        /// 1.0000000005 match with the default 1e-9, while 1.0 and 1.000001 do not.
        /// </summary>
        public static bool CompareTwoValues(double a, double b, double accuracy = 1e-9)
        {
            // NaN matches only NaN, since any arithmetic comparison with NaN is false.
            if (double.IsNaN(a) || double.IsNaN(b))
                return double.IsNaN(a) && double.IsNaN(b);
            // The exact test comes first because two equal infinities subtract to NaN and would
            // otherwise fail the tolerance test.
            return a == b || Math.Abs(a - b) <= accuracy;
        }
        /// <summary>
        /// Two missing values are equal; a missing and a present value never are.
        /// </summary>
        public static bool CompareTwoValues(double? a, double? b, double accuracy = 1e-9)
            => a.HasValue == b.HasValue && (!a.HasValue || CompareTwoValues(a.Value, b.Value, accuracy));
        public static bool CompareTwoArrays(double[] a, double[] b, double tol = 1e-9)
        {
            // Two null arrays are equal; a null and a non-null one are not.
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (!CompareTwoValues(a[i], b[i], tol))
                    return false;
            return true;
        }
        /// <summary>
        /// Bytes are compared exactly, element by element, with the same null rule as the double
        /// version.
        /// </summary>
        public static bool CompareTwoArrays(byte[] a, byte[] b) => a == null || b == null ? a == b : a.AsSpan().SequenceEqual(b);
        /// <summary>
        /// Elements are compared in order with their default equality, so the same items in another
        /// order differ.
        /// </summary>
        public static bool CompareTwoLists<T>(List<T> a, List<T> b) => a == null || b == null ? a == b : a.SequenceEqual(b);
        public static bool SequenceEqual(ref double[] a, double[] b, double tol) => CompareTwoArrays(a, b, tol);
        #endregion

        #region Vectors and matrices
        /// <summary>
        /// A null array gives null; otherwise the copy is a new array, so writing to it leaves the
        /// source as it was.
        /// </summary>
        public static double[] CopyArray(double[] a) => a == null ? null : (double[])a.Clone();
        /// <summary>
        /// start and count are element positions; a range past the end yields only the elements
        /// that exist.
        /// </summary>
        public static double[] CopyArray(double[] a, int start, int count) => a.Skip(start).Take(count).ToArray();
        public static List<T> CopyList<T>(List<T> a) => a == null ? null : new List<T>(a);
        /// <summary>
        /// The vector from point a to point b (b minus a), as long as the shorter input; e.g. a =
        /// (1, 2, 3) and b = (4, 6, 3) give (3, 4, 0).
        /// </summary>
        public static double[] CreateVectorAB(double[] a, double[] b)
        {
            double[] r = new double[Math.Min(a.Length, b.Length)];
            for (int i = 0; i < r.Length; i++)
                r[i] = b[i] - a[i];
            return r;
        }
        public static double[] SumTwoArrays(double[] a, double[] b)
        {
            // A null operand acts as zero: the result is a copy of the other one, and null when
            // both are null.
            if (a == null) return CopyArray(b);
            if (b == null) return CopyArray(a);
            // Arrays of different length are summed as if the shorter were padded with zeros, e.g.
            // (1, 2) + (10, 20, 30) = (11, 22, 30).
            double[] r = new double[Math.Max(a.Length, b.Length)];
            for (int i = 0; i < r.Length; i++)
                r[i] = (i < a.Length ? a[i] : 0) + (i < b.Length ? b[i] : 0);
            return r;
        }
        public static double[] VectorSum(double[] a, double[] b) => SumTwoArrays(a, b);
        /// <summary>
        /// Gives a minus b by taking the vector from b to a; the result is as long as the shorter
        /// array.
        /// </summary>
        public static double[] SubtractTwoArrays(double[] a, double[] b) => CreateVectorAB(b, a);
        /// <summary>
        /// A null vector yields null.
        /// </summary>
        public static double[] MultiplyVector(double k, double[] v) => v?.Select(x => k * x).ToArray();
        /// <summary>
        /// Element-wise product; b must have at least as many elements as a.
        /// </summary>
        public static double[] MultiplyOverArray(double[] a, double[] b) => a.Select((x, i) => x * b[i]).ToArray();
        /// <summary>
        /// Euclidean length over all elements; e.g. (3, 4, 0) gives 5.
        /// </summary>
        public static double CalcLenghtOfVector(double[] v) => Math.Sqrt(v.Sum(x => x * x));
        public static double CalcDistance(double[] a, double[] b) => CalcLenghtOfVector(CreateVectorAB(a, b));
        /// <summary>Distance of two points, over the chosen coordinates only.</summary>
        public static double CalcDistance(double[] a, double[] b, bool x, bool y, bool z)
        {
            double s = 0;
            // Only the first three coordinates are read, each included by its flag; e.g. with z
            // off, (0, 0, 0) to (3, 4, 12) measures 5.
            bool[] use = { x, y, z };
            for (int i = 0; i < 3; i++)
                if (use[i])
                    s += (b[i] - a[i]) * (b[i] - a[i]);
            return Math.Sqrt(s);
        }
        /// <summary>Cross product a × b.</summary>
        public static double[] VectorSoucin(double[] a, double[] b)
            => new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        /// <summary>Cross product of the vectors from p1 to p2 and from p1 to p3: the normal of the plane of three points.</summary>
        public static double[] VectorSoucin(double[] p1, double[] p2, double[] p3) => VectorSoucin(CreateVectorAB(p1, p2), CreateVectorAB(p1, p3));
        /// <summary>
        /// Dot product over the length of a; b must be at least as long.
        /// </summary>
        public static double ScalarProduct(double[] a, double[] b) => a.Select((x, i) => x * b[i]).Sum();
        /// <summary>Angle between two vectors in degrees.</summary>
        public static double VectorAngle(double[] a, double[] b)
        {
            // The cosine is a·b / (|a|·|b|); a zero-length vector makes it NaN, which the clamp
            // passes on.
            double c = ScalarProduct(a, b) / (CalcLenghtOfVector(a) * CalcLenghtOfVector(b));
            // The clamp keeps rounding error from pushing the cosine just past ±1, where Acos
            // would give NaN for parallel vectors; e.g. (1, 0, 0) and (0, 1, 0) give 90.
            return Math.Acos(Math.Clamp(c, -1, 1)) * 180 / Math.PI;
        }
        /// <summary>
        /// Cofactor expansion along the first row of the matrix with rows a, b and c; it equals a ·
        /// (b × c), e.g. the unit vectors along x, y and z give 1.
        /// </summary>
        public static double Det3x3(double[] a, double[] b, double[] c)
            => a[0] * (b[1] * c[2] - b[2] * c[1]) - a[1] * (b[0] * c[2] - b[2] * c[0]) + a[2] * (b[0] * c[1] - b[1] * c[0]);
        /// <summary>Square matrix (row-major, n×n) times vector.</summary>
        public static double[] MatrixXVector(double[] m, double[] v)
        {
            // The size n comes from the vector, so m must hold at least n² values in row-major
            // order; element i is the dot product of row i with v.
            int n = v.Length;
            double[] r = new double[n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    r[i] += m[i * n + j] * v[j];
            return r;
        }
        /// <summary>Transposed square matrix times vector.</summary>
        public static double[] MatrixTransXVector(double[] m, double[] v) => MatrixXVector(MatrixTransformation(m), v);
        /// <summary>Transpose of a square row-major matrix.</summary>
        public static double[] MatrixTransformation(double[] m)
        {
            // n is the rounded square root of the length; e.g. 9 values give n = 3, and the entry
            // at row 0, column 2 (index 2) moves to row 2, column 0 (index 6).
            int n = (int)Math.Round(Math.Sqrt(m.Length));
            double[] r = new double[m.Length];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    r[j * n + i] = m[i * n + j];
            return r;
        }
        public static bool TryMatrixTransformation(double[] m, out double[] result)
        {
            result = null;
            // Only a perfect-square length is accepted: 8 values round to n = 3, and 9 ≠ 8 fails.
            if (m == null || Math.Round(Math.Sqrt(m.Length)) * Math.Round(Math.Sqrt(m.Length)) != m.Length)
                return false;
            result = MatrixTransformation(m);
            return true;
        }
        /// <summary>Product of two square row-major matrices of the same size.</summary>
        public static bool TryMatrixMultiplication(double[] a, double[] b, out double[] result)
        {
            result = null;
            if (a == null || b == null || a.Length != b.Length)
                return false;
            // n·n must equal the shared length, e.g. 16 values give n = 4.
            int n = (int)Math.Round(Math.Sqrt(a.Length));
            if (n * n != a.Length)
                return false;
            result = new double[a.Length];
            // Entry (i, j) sums row i of a times column j of b, so a·b and b·a generally differ.
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    for (int k = 0; k < n; k++)
                        result[i * n + j] += a[i * n + k] * b[k * n + j];
            return true;
        }
        /// <summary>Rotation matrix (row-major) of the angle (degrees) about the axis v, by Rodrigues' formula.</summary>
        public static double[] Rodrigues(double[] v, double? angle)
        {
            // The axis is normalised here, so any non-zero length works; a zero axis divides by
            // zero.
            double l = CalcLenghtOfVector(v);
            double x = v[0] / l, y = v[1] / l, z = v[2] / l;
            // A missing angle counts as 0°, which gives the identity matrix.
            double a = (angle ?? 0) * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a), t = 1 - c;
            // R = c·I + s·[k]× + t·k·kᵀ with t = 1 − c; e.g. axis (0, 0, 1) and 90° give rows (0,
            // −1, 0), (1, 0, 0), (0, 0, 1), turning (1, 0, 0) into (0, 1, 0).
            return new[]
            {
                t * x * x + c, t * x * y - s * z, t * x * z + s * y,
                t * x * y + s * z, t * y * y + c, t * y * z - s * x,
                t * x * z - s * y, t * y * z + s * x, t * z * z + c,
            };
        }
        /// <summary>
        /// Builds the rotation matrix and applies it to the vector, with the same sense of rotation
        /// as Rodrigues.
        /// </summary>
        public static double[] RodriguesRotateVector(double[] vector, double[] axis, double? angle) => MatrixXVector(Rodrigues(axis, angle), vector);
        /// <summary>True when the symmetric matrix (row-major, n×n) is positive definite (its Cholesky factorisation succeeds).</summary>
        public static bool IsPositiveDefinite(double[] m, bool iExtendedOutput)
        {
            // Cholesky–Banachiewicz factorisation column by column; only the diagonal and the
            // entries below it are read, so the upper triangle is taken to mirror them.
            int n = (int)Math.Round(Math.Sqrt(m.Length));
            double[] l = new double[m.Length];
            for (int j = 0; j < n; j++)
            {
                // The pivot is the diagonal entry minus the squares of the factor's row so far; it
                // must stay positive for its square root to be real.
                double d = m[j * n + j];
                for (int k = 0; k < j; k++)
                    d -= l[j * n + k] * l[j * n + k];
                if (d <= 0)
                {
                    // The reported row is 1-based; e.g. rows (1, 2), (2, 1) fail at row 2, where
                    // the pivot is 1 − 2² = −3.
                    if (iExtendedOutput)
                        Serilog.Log.Warning("Matrix is not positive definite at row {Row}", j + 1);
                    return false;
                }
                l[j * n + j] = Math.Sqrt(d);
                for (int i = j + 1; i < n; i++)
                {
                    double s = m[i * n + j];
                    for (int k = 0; k < j; k++)
                        s -= l[i * n + k] * l[j * n + k];
                    // Entries below the diagonal are divided by the new pivot; the factor itself
                    // is discarded, only success matters.
                    l[i * n + j] = s / l[j * n + j];
                }
            }
            return true;
        }
        /// <summary>Centre of gravity of the corner points.</summary>
        public static double[] teziste(List<double[]> points)
        {
            // The result has the dimension of the first point; an empty list throws here.
            double[] r = new double[points[0].Length];
            foreach (var p in points)
                for (int i = 0; i < r.Length; i++)
                    r[i] += p[i] / points.Count;
            return r;
        }
        /// <summary>
        /// Area and centroid of a plane polygon of n points given by its coordinate arrays (in the plane of the polygon's
        /// own first two axes when it lies in x-y, else projected on its largest projection).
        /// </summary>
        public static void teziste_pxtyt(int n, double[] px, double[] py, double[] pz, out double area, out double tx, out double ty, out double tz)
        {
            // Newell's method sums the polygon's normal vector, whose length is twice the area
            // whatever the tilt of its plane.
            double[] nv = new double[3];
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                nv[0] += (py[i] - py[j]) * (pz[i] + pz[j]);
                nv[1] += (pz[i] - pz[j]) * (px[i] + px[j]);
                nv[2] += (px[i] - px[j]) * (py[i] + py[j]);
            }
            area = CalcLenghtOfVector(nv) / 2;
            tx = ty = tz = 0;
            double[] u = nv.Select(Math.Abs).ToArray();
            // The coordinate with the largest normal component is dropped, projecting onto the
            // plane where the polygon looks largest; ties prefer z, then y.
            int drop = u[2] >= u[0] && u[2] >= u[1] ? 2 : u[1] >= u[0] ? 1 : 0;
            double[][] c = { px, py, pz };
            // The two kept coordinates are taken in cyclic order (x-y, y-z or z-x) so the
            // projection keeps a consistent orientation.
            double[] a = c[(drop + 1) % 3], b = c[(drop + 2) % 3];
            double sa = 0, ca = 0, cb = 0;
            // Shoelace sums: sa is twice the signed projected area and ca, cb the first moments;
            // the centroid ca / (3·sa), cb / (3·sa) does not depend on winding direction, as both
            // signs cancel.
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                double cr = a[i] * b[j] - a[j] * b[i];
                sa += cr;
                ca += (a[i] + a[j]) * cr;
                cb += (b[i] + b[j]) * cr;
            }
            // A projected area of (almost) zero gives the mean of the vertices instead, avoiding
            // division by zero.
            if (Math.Abs(sa) < 1e-300)
            {
                tx = px.Take(n).Average(); ty = py.Take(n).Average(); tz = pz.Take(n).Average();
                return;
            }
            double ta = ca / (3 * sa), tb = cb / (3 * sa);
            // the dropped coordinate follows from the plane through the first point
            double[] t = new double[3];
            t[(drop + 1) % 3] = ta;
            t[(drop + 2) % 3] = tb;
            // E.g. the unit square (0,0,0), (1,0,0), (1,1,0), (0,1,0) gives nv = (0, 0, 2), area
            // 1, sa = 2, ca = cb = 3 and centroid (0.5, 0.5, 0).
            t[drop] = c[drop][0] - ((t[(drop + 1) % 3] - c[(drop + 1) % 3][0]) * nv[(drop + 1) % 3] + (t[(drop + 2) % 3] - c[(drop + 2) % 3][0]) * nv[(drop + 2) % 3]) / nv[drop];
            tx = t[0]; ty = t[1]; tz = t[2];
        }
        /// <summary>Whether the point lies inside the polygon (its first two coordinates), edges counted as inside when asked.</summary>
        public static bool IsPointInsidePolygon(List<double[]> polygon, double[] point, bool includeEdges)
        {
            bool inside = false;
            // Crossing-number test on the first two coordinates: a ray from the point towards +x
            // flips inside at each edge it crosses; j trails i so the last edge closes the
            // polygon.
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                double[] a = polygon[i], b = polygon[j];
                double cross = (b[0] - a[0]) * (point[1] - a[1]) - (b[1] - a[1]) * (point[0] - a[0]);
                // A point on an edge (collinear within 1e-12 and inside the edge's bounding box)
                // ends the test at once with the caller's choice, since crossings there could
                // count either way.
                if (Math.Abs(cross) < 1e-12 && Math.Min(a[0], b[0]) - 1e-12 <= point[0] && point[0] <= Math.Max(a[0], b[0]) + 1e-12
                    && Math.Min(a[1], b[1]) - 1e-12 <= point[1] && point[1] <= Math.Max(a[1], b[1]) + 1e-12)
                    return includeEdges;
                // Only edges straddling the point's y are considered, which also keeps horizontal
                // edges out of the division; the crossing counts when it lies right of the point.
                if ((a[1] > point[1]) != (b[1] > point[1]) && point[0] < (b[0] - a[0]) * (point[1] - a[1]) / (b[1] - a[1]) + a[0])
                    inside = !inside;
            }
            return inside;
        }
        /// <summary>The real roots of a·x² + b·x + c = 0, x1 the larger (for a &gt; 0); false when there are none.</summary>
        public static bool TryFindQuadraticRoot(double a, double b, double c, out (double x1, double x2) roots)
        {
            // The roots stay NaN whenever false is returned.
            roots = (double.NaN, double.NaN);
            double d = b * b - 4 * a * c;
            // A negative discriminant has no real roots, and a = 0 (a linear equation) is refused
            // rather than divided by; e.g. 1, −3, 2 give (2, 1).
            if (d < 0 || a == 0)
                return false;
            roots = ((-b + Math.Sqrt(d)) / (2 * a), (-b - Math.Sqrt(d)) / (2 * a));
            return true;
        }
        public static double Sum(IEnumerable<double> values) => values.Sum();
        /// <summary>The larger of two optional values; a missing one counts as nothing.</summary>
        public static double? SumMax(double? a, double? b) => a.HasValue && b.HasValue ? Math.Max(a.Value, b.Value) : a ?? b;
        /// <summary>
        /// Root mean square of the element differences, averaged over the length of a; e.g. (0, 0)
        /// and (3, 4) give √12.5 ≈ 3.54.
        /// </summary>
        public static double RMSE(double[] a, double[] b) => Math.Sqrt(a.Select((x, i) => (x - b[i]) * (x - b[i])).Sum() / a.Length);
        #endregion

        #region Interpolation
        /// <summary>The value at the relative position t (0 at a, 1 at b).</summary>
        public static double LinearInterpolation(double a, double b, double t) => a + (b - a) * t;
        /// <summary>
        /// Interpolates element by element with the same t; b must be at least as long as a.
        /// </summary>
        public static double[] LinearInterpolation(double[] a, double[] b, double t) => a.Select((x, i) => LinearInterpolation(x, b[i], t)).ToArray();
        /// <summary>The relative position (0 at a, 1 at b) of the value x.</summary>
        public static double LinearInterpolationRelativ(double a, double b, double x) => (x - a) / (b - a);
        /// <summary>The point on the line through two points [x, y] at the given x.</summary>
        public static double[] CalcLinearInterpolation(double[] p1, double[] p2, double x)
            => new[] { x, p1[1] + (p2[1] - p1[1]) * (x - p1[0]) / (p2[0] - p1[0]) };
        /// <summary>
        /// Float points are widened to double before interpolating.
        /// </summary>
        public static double[] CalcLinearInterpolation(float[] p1, float[] p2, double x)
            => CalcLinearInterpolation(p1.Select(v => (double)v).ToArray(), p2.Select(v => (double)v).ToArray(), x);
        /// <summary>
        /// Same straight-line formula on tuples; an x outside the two points extrapolates, and
        /// equal x values divide by zero.
        /// </summary>
        public static (double x, double y) CalcLinearInterpolation((double x, double y) p1, (double x, double y) p2, double x)
            => (x, p1.y + (p2.y - p1.y) * (x - p1.x) / (p2.x - p1.x));
        /// <summary>
        /// Slope of the chord between two points, e.g. (1, 2) and (3, 8) give 3.
        /// </summary>
        public static double CalcDerivation(double x1, double y1, double x2, double y2) => (y2 - y1) / (x2 - x1);
        /// <summary>The index of the segment of the ascending positions that holds the value (the last one past the end).</summary>
        public static int GetValueSegmentIndex(double[] positions, double value)
        {
            // Returns the first i with value ≤ positions[i + 1]; e.g. positions (0, 2, 5): value 3
            // gives 1, value 2 gives 0, −1 gives 0 and 7 gives 1.
            for (int i = 0; i < positions.Length - 1; i++)
                if (value <= positions[i + 1])
                    return i;
            // Past the last position the last segment is used; with one position or none the
            // result is 0.
            return Math.Max(positions.Length - 2, 0);
        }
        /// <summary>The value of the piecewise linear diagram (positions, values) at x.</summary>
        public static double ValueAt(IList<double> positions, IList<double> values, double x)
        {
            // Below the first position, and for a single-point diagram, the first value holds; the
            // positions must ascend.
            if (positions.Count == 1 || x <= positions[0])
                return values[0];
            // Linear between neighbouring points, and a repeated position (a jump) takes the value
            // after it; e.g. positions (0, 2, 4) and values (10, 20, 0) at x = 3 give 10.
            for (int i = 0; i < positions.Count - 1; i++)
                if (x <= positions[i + 1])
                    return positions[i + 1] == positions[i] ? values[i + 1] : values[i] + (values[i + 1] - values[i]) * (x - positions[i]) / (positions[i + 1] - positions[i]);
            // Beyond the last position the last value holds.
            return values[^1];
        }
        /// <summary>
        /// The values of the diagram over the interval [range[0], range[1]]: (value, position) at its start, at each
        /// diagram point inside and at its end. With stepwise the value of each diagram segment stays constant.
        /// </summary>
        public static List<(double, double)> NajdiHodnoty(List<double> values, List<double> positions, List<double> range, bool stepwise)
        {
            var r = new List<(double, double)>();
            // The range may be given in either order.
            double from = Math.Min(range[0], range[1]), to = Math.Max(range[0], range[1]);
            // Stepwise, values are indexed by segment, so a diagram point itself gets the value of
            // the segment ending there.
            double at(double x) => stepwise ? values[GetValueSegmentIndex(positions.ToArray(), x)] : ValueAt(positions, values, x);
            r.Add((at(from), from));
            // Inner points are taken once each, ascending and strictly inside so the ends are not
            // repeated; e.g. positions (0, 2, 4), values (5, 7, 9), range (1, 3) give (6, 1), (7,
            // 2), (8, 3), and stepwise (5, 1), (5, 2), (7, 3).
            foreach (double p in positions.Where(p => p > from && p < to).Distinct().OrderBy(p => p))
                r.Add((at(p), p));
            r.Add((at(to), to));
            return r;
        }
        /// <summary>
        /// Same result as NajdiHodnoty, with the positions passed as a new list.
        /// </summary>
        public static List<(double, double)> FindValues(List<double> values, List<double> positions, List<double> range, bool stepwise)
            => NajdiHodnoty(values, positions.Select(p => p).ToList(), range, stepwise).Select(x => (x.Item1, x.Item2)).ToList();
        /// <summary>The mean of the piecewise linear diagram over [from, to].</summary>
        public static double CalcAverage(double[] positions, double[] values, double from, double to)
        {
            // An empty or reversed interval returns the value at from instead of dividing by zero.
            if (to <= from)
                return ValueAt(positions, values, from);
            // Between the sampled points the diagram is linear, so the trapezoid rule below
            // integrates it exactly.
            var pts = NajdiHodnoty(values.ToList(), positions.ToList(), new List<double> { from, to }, false);
            double s = 0;
            for (int i = 0; i < pts.Count - 1; i++)
                s += (pts[i].Item1 + pts[i + 1].Item1) / 2 * (pts[i + 1].Item2 - pts[i].Item2);
            // E.g. positions (0, 2), values (0, 4) over [0, 2]: one trapezoid of 2 · 2 = 4,
            // divided by 2 gives 2.
            return s / (to - from);
        }
        /// <summary>
        /// Bending stiffness at the relative position t of a tapered section: the stiffness follows the area to the
        /// power of two between both ends (the moduli interpolated linearly). With linear it is a plain linear blend.
        /// </summary>
        public static double InterpolationStiffness(double a1, double a2, double ei1, double ei2, double e1, double e2, double length, double t, bool linear)
        {
            // A non-positive area or modulus falls back to the linear blend, avoiding division by
            // zero.
            if (linear || a1 <= 0 || a2 <= 0 || e1 <= 0 || e2 <= 0)
                return LinearInterpolation(ei1, ei2, t);
            // The second moments of area at the ends are recovered as EI / E.
            double i1 = ei1 / e1, i2 = ei2 / e2;
            double a = LinearInterpolation(a1, a2, t);
            double k = Math.Abs(a2 - a1) < 1e-12 ? LinearInterpolation(i1, i2, t) : i1 + (i2 - i1) * (a * a - a1 * a1) / (a2 * a2 - a1 * a1);
            return k * LinearInterpolation(e1, e2, t);
        }
        #endregion

        #region Binary data
        /// <summary>
        /// The bytes are reinterpreted in the machine's byte order; trailing bytes that do not fill
        /// a whole double are ignored.
        /// </summary>
        public static double[] ConvertByteToArrayDouble(byte[] data) => MemoryMarshalCast<double>(data, 0, data.Length / 8);
        /// <summary>
        /// start is a byte offset, count a number of doubles.
        /// </summary>
        public static double[] ConvertByteToArrayDouble(byte[] data, int start, int count) => MemoryMarshalCast<double>(data, start, count);
        /// <summary>
        /// The argument order differs: the count of doubles comes first, then the byte offset from
        /// the pointer; the memory must hold that many values.
        /// </summary>
        public static unsafe double[] ConvertByteToArrayDouble(byte* data, int count, int start) => new ReadOnlySpan<double>(data + start, count).ToArray();
        public static double[] ConvertByteFloatToArrayDouble(byte[] data) => MemoryMarshalCast<float>(data, 0, data.Length / 4).Select(x => (double)x).ToArray();
        public static List<float> ConvertByteToArrayFloat(byte[] data) => MemoryMarshalCast<float>(data, 0, data.Length / 4).ToList();
        public static int[] ConvertByteToArrayInt(byte[] data) => MemoryMarshalCast<int>(data, 0, data.Length / 4);
        public static List<int> ConvertByteToListInt(byte[] data) => ConvertByteToArrayInt(data).ToList();
        /// <summary>
        /// Reads count int64 values from the byte offset and narrows each to int by a cast.
        /// </summary>
        public static int[] ConvertByteToLongList(byte[] data, int start, int count) => MemoryMarshalCast<long>(data, start, count).Select(x => (int)x).ToArray();
        /// <summary>
        /// Reads at a byte offset in the machine's byte order.
        /// </summary>
        public static unsafe int ConvertByteToInt(byte* data, int start) => *(int*)(data + start);
        public static unsafe double ConvertByteToDouble(byte* data, int start) => *(double*)(data + start);
        /// <summary>
        /// Trailing NUL characters, as found in fixed-width text fields, are trimmed.
        /// </summary>
        public static string ConvertByteToString(byte[] data, int start, int length, Encoding encoding) => encoding.GetString(data, start, length).TrimEnd('\0');
        /// <summary>Pairs of int32 (key, value).</summary>
        public static Dictionary<int, int> ConvertByteToDictionaryIntInt(byte[] data)
        {
            int[] a = ConvertByteToArrayInt(data);
            var r = new Dictionary<int, int>();
            // An odd trailing int without a partner is ignored, and a repeated key keeps its last
            // value.
            for (int i = 0; i + 1 < a.Length; i += 2)
                r[a[i]] = a[i + 1];
            return r;
        }
        /// <summary>One int32 per item, numbered from 1.</summary>
        public static Dictionary<int, int> ConvertByteToDictionaryInt(byte[] data) => ConvertByteToArrayInt(data).Select((v, i) => (v, i)).ToDictionary(x => x.i + 1, x => x.v);
        /// <summary>One byte per item, numbered from 1.</summary>
        public static Dictionary<int, int> ConvertByteCharToDictionaryInt(byte[] data) => data.Select((v, i) => (v, i)).ToDictionary(x => x.i + 1, x => (int)x.v);
        public static double[] ConvertArrayFloatToArrayDouble(float[] a) => a.Select(x => (double)x).ToArray();
        public static float[] ConvertArrayDoubleToArrayFloat(double[] a) => a.Select(x => (float)x).ToArray();
        /// <summary>
        /// Each int becomes four bytes via BitConverter, in the machine's byte order.
        /// </summary>
        public static byte[] ConvertListIntToByteArray(List<int> a) => a.SelectMany(BitConverter.GetBytes).ToArray();
        public static object[] ConvertToObjectArray<T>(List<T> a) => a?.Cast<object>().ToArray();
        public static string ConvertToString<T>(IEnumerable<T> a, string separator) => string.Join(separator, a);
        /// <summary>
        /// Reinterprets the bytes from offset start and keeps count elements; asking for more than
        /// fit throws.
        /// </summary>
        static T[] MemoryMarshalCast<T>(byte[] data, int start, int count) where T : struct
            => System.Runtime.InteropServices.MemoryMarshal.Cast<byte, T>(data.AsSpan(start)).Slice(0, count).ToArray();

        /// <summary>
        /// Reads the first four bytes as a big-endian int, whatever the machine's byte order.
        /// </summary>
        public static int ReadInt32FromByteArrayBE(byte[] b) => System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(b);
        /// <summary>
        /// Writes four big-endian bytes in place at the offset.
        /// </summary>
        public static void WriteInt32ToByteArrayBE(ref byte[] b, int offset, int value) => System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(b.AsSpan(offset), value);
        public static int ReadInt32FromPos(BinaryReader br, long position, SeekOrigin origin)
        {
            // Leaves the stream just after the int read.
            br.BaseStream.Seek(position, origin);
            return br.ReadInt32();
        }
        public static void Read(BinaryReader br, int[] a) { for (int i = 0; i < a.Length; i++) a[i] = br.ReadInt32(); }
        public static void Read(BinaryReader br, long[] a) { for (int i = 0; i < a.Length; i++) a[i] = br.ReadInt64(); }
        public static void Read(BinaryReader br, float[] a) { for (int i = 0; i < a.Length; i++) a[i] = br.ReadSingle(); }
        public static void Write(BinaryWriter bw, double[] a) { foreach (var x in a) bw.Write(x); }
        public static void Write(BinaryWriter bw, float[] a) { foreach (var x in a) bw.Write(x); }
        public static void Write(BinaryWriter bw, int[] a) { foreach (var x in a) bw.Write(x); }
        public static void Write(BinaryWriter bw, long[] a) { foreach (var x in a) bw.Write(x); }
        public static void Write(BinaryWriter bw, IEnumerable<int> a) { foreach (var x in a) bw.Write(x); }
        /// <summary>The values, padded with zeros (or cut) to count items.</summary>
        public static void Write(BinaryWriter bw, List<int> a, int count) { for (int i = 0; i < count; i++) bw.Write(i < a.Count ? a[i] : 0); }
        /// <summary>
        /// Same padding rule for doubles: missing items are written as 0.
        /// </summary>
        public static void Write(BinaryWriter bw, List<double> a, int count) { for (int i = 0; i < count; i++) bw.Write(i < a.Count ? a[i] : 0d); }
        public static void WriteAsFloat(BinaryWriter bw, double[] a) { foreach (var x in a) bw.Write((float)x); }
        /// <summary>A missing value is written as NaN.</summary>
        public static void WriteDoubleNaN(BinaryWriter bw, double? value) => bw.Write(value ?? double.NaN);
        public static void WriteBitArray32(BinaryWriter bw, BitArray bits)
        {
            int v = 0;
            // Bit i of the written int is bits[i]; entries past 32 are dropped, and bit 31 makes
            // the int negative.
            for (int i = 0; i < Math.Min(32, bits.Length); i++)
                if (bits[i])
                    v |= 1 << i;
            bw.Write(v);
        }
        /// <summary>Writes at the byte position and returns to the end of the stream.</summary>
        public static void WriteToPos(BinaryWriter bw, long position, int value) => WriteToPos(bw, position, w => w.Write(value));
        public static void WriteToPos(BinaryWriter bw, long position, int[] values) => WriteToPos(bw, position, w => Write(w, values));
        public static void WriteToPos(BinaryWriter bw, long position, long[] values) => WriteToPos(bw, position, w => Write(w, values));
        static void WriteToPos(BinaryWriter bw, long position, Action<BinaryWriter> write)
        {
            // Buffered bytes are flushed first so they land at their own position before the
            // stream moves.
            bw.Flush();
            // The end is recorded before seeking; after the patch the stream returns to this
            // length so later writes append.
            long end = bw.BaseStream.Seek(0, SeekOrigin.End);
            bw.BaseStream.Seek(position, SeekOrigin.Begin);
            write(bw);
            // Flushes the patch while the stream still points at position.
            bw.Flush();
            bw.BaseStream.Seek(end, SeekOrigin.Begin);
        }
        #endregion

        #region Files
        /// <summary>
        /// FileShare.ReadWrite by default lets other processes keep the file open for writing while
        /// it is read.
        /// </summary>
        public static byte[] ReadBinaryFile(string path, FileShare share = FileShare.ReadWrite, int bufferSize = 4096)
        {
            using var fs = new FileStream(path, FileMode.Open, FileAccess.Read, share, bufferSize);
            using var ms = new MemoryStream();
            fs.CopyTo(ms);
            return ms.ToArray();
        }
        public static void WriteAllText(string path, string text, Encoding encoding, int bufferSize, FileMode mode, FileShare share)
        {
            // mode decides whether the file is created, truncated or appended to; the writer is
            // disposed before the stream, which flushes the text.
            using var fs = new FileStream(path, mode, FileAccess.Write, share, bufferSize);
            using var sw = new StreamWriter(fs, encoding, bufferSize);
            sw.Write(text);
        }
        /// <summary>Copies the file to the given folders (names ending in a separator) or file names, overwriting when asked.</summary>
        public static void CopyFiles(string source, bool overwrite, List<string> targets)
        {
            foreach (string t in targets)
            {
                // A target that exists as a directory gets the source's file name; any other
                // target is used as the file path.
                string target = Directory.Exists(t) ? Path.Combine(t, Path.GetFileName(source)) : t;
                // Copying a file onto itself is skipped; the full paths are compared ordinally, so
                // they must match in case too.
                if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), StringComparison.Ordinal))
                    File.Copy(source, target, overwrite);
            }
        }
        /// <summary>Moves the files of the given extensions from the task's folder name to the analysis' name in the root folder.</summary>
        public static void MoveFiles(List<string> extensions, string name, string rootFolder, string workingFolder, string newName)
        {
            foreach (string ext in extensions)
            {
                // Each file is named name plus extension in the working folder; a missing one is
                // skipped and an existing target is overwritten.
                string source = Path.Combine(workingFolder, name + ext);
                if (File.Exists(source))
                    File.Move(source, Path.Combine(rootFolder, newName + ext), true);
            }
        }
        /// <summary>
        /// Recognises a full disk from the low 16 bits of the HResult matching either of two error
        /// codes, or from the message text.
        /// </summary>
        public static bool IsDiskFull(Exception e) => e is IOException io && ((io.HResult & 0xFFFF) == 0x70 || (io.HResult & 0xFFFF) == 0x27 || io.Message.Contains("No space left", StringComparison.OrdinalIgnoreCase));
        public static async Task<bool> WaitForExitAsync(Process process, int milliseconds, CancellationToken token)
        {
            // The linked source fires on the caller's token or on the timeout.
            using var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
            cts.CancelAfter(milliseconds);
            try
            {
                await process.WaitForExitAsync(cts.Token).ConfigureAwait(false);
                return true;
            }
            catch (OperationCanceledException) when (!token.IsCancellationRequested)
            {
                // Only the timeout ends here with false; cancellation by the caller propagates,
                // because the filter excludes it.
                return false;
            }
        }
        #endregion

        #region .PRO files
        /// <summary>The line of the .PRO file that starts with the key (followed by '=').</summary>
        public static bool TryGetProLine(string path, string key, out string line)
        {
            // Returns the first matching line; keys are compared trimmed and ignoring case, and a
            // line starting with '=' has no key.
            line = null;
            if (!File.Exists(path))
                return false;
            foreach (string l in File.ReadLines(path))
            {
                int eq = l.IndexOf('=');
                if (eq > 0 && string.Equals(l.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    line = l;
                    return true;
                }
            }
            return false;
        }
        public static bool TryGetProValue(string line, out string value)
        {
            value = null;
            // A null line or one without '=' yields false; the value is everything after the first
            // '=', trimmed.
            int eq = line?.IndexOf('=') ?? -1;
            if (eq < 0)
                return false;
            value = line.Substring(eq + 1).Trim();
            return true;
        }
        /// <summary>The leading integer of the value (e.g. "12, NEW" gives "12").</summary>
        public static bool TryGetProValueIntegerNumericPart(string value, out string number)
        {
            // Takes the leading run of digits and minus signs after leading blanks; e.g. "  -5 kN"
            // gives "-5", and "NEW" gives false.
            number = new string((value ?? "").TrimStart().TakeWhile(c => char.IsDigit(c) || c == '-').ToArray());
            return number.Length > 0;
        }
        public static bool TryGetProValuesToIntList(string value, out List<int> list)
        {
            list = new List<int>();
            // Items may be separated by commas, spaces or semicolons in any mix; an empty value
            // gives true with an empty list.
            foreach (string s in value.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // One item that is not an integer fails the whole value; the list keeps the items
                // parsed before it.
                if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
                    return false;
                list.Add(v);
            }
            return true;
        }
        public static bool TryGetProValuesToDoubleList(string value, out List<double> list)
        {
            list = new List<double>();
            foreach (string s in value.Split(new[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Parsed with the invariant culture, so the decimal separator is a point, e.g.
                // "1.5; 2e3" gives 1.5 and 2000.
                if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v))
                    return false;
                list.Add(v);
            }
            return true;
        }

        /// <summary>
        /// A .PRO key with a list of values, split over as many lines as needed: each line starts with the key and
        /// holds values up to the given line length, separated by commas.
        /// </summary>
        public partial class StringProValues
        {
            readonly string key;
            /// <summary>
            /// Upper limit for a line's length, key included; a single value longer than it still
            /// gets a line of its own.
            /// </summary>
            readonly int maxLength;
            readonly List<string> values = new List<string>();
            public StringProValues(string key, int maxLength)
            {
                this.key = key;
                this.maxLength = maxLength;
            }
            public int Count => values.Count;
            public void AddValue(string value) => values.Add(value);
            public List<string> GetLines()
            {
                var lines = new List<string>();
                var sb = new StringBuilder(key);
                foreach (string v in values)
                {
                    // A new line starts only when the line already holds a value and ", " plus the
                    // next value would pass maxLength; e.g. key "K=", maxLength 10, values aaa,
                    // bbb, ccc give "K=aaa, bbb" (exactly 10) and "K=ccc".
                    if (sb.Length > key.Length && sb.Length + 2 + v.Length > maxLength)
                    {
                        lines.Add(sb.ToString());
                        sb = new StringBuilder(key);
                    }
                    if (sb.Length > key.Length)
                        sb.Append(", ");
                    sb.Append(v);
                }
                // The last line is always added, so with no values the result is a single line
                // holding just the key.
                lines.Add(sb.ToString());
                return lines;
            }
            public override string ToString() => string.Join(Environment.NewLine, GetLines());
        }
        #endregion

        #region Text and objects
        /// <summary>
        /// Decomposes each character into base letter and combining marks, drops the marks and
        /// recomposes, e.g. "é" becomes "e".
        /// </summary>
        public static string RemoveDiacritics(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
        /// <summary>
        /// E.g. "Load [kN]" gives "Load"; a null or bracket-free string comes back unchanged.
        /// </summary>
        public static string RemoveAllBehindLeftRectangularBracket(string s)
        {
            int i = s?.IndexOf('[') ?? -1;
            return i < 0 ? s : s.Substring(0, i).TrimEnd();
        }
        /// <summary>Replaces the whole word in the formula.</summary>
        public static string ReplaceWholeWordTimeFunction(string text, string word, string replacement)
            => System.Text.RegularExpressions.Regex.Replace(text, @"\b" + System.Text.RegularExpressions.Regex.Escape(word) + @"\b", replacement);
        /// <summary>
        /// The Base64 bytes are read as UTF-8 text; invalid Base64 throws.
        /// </summary>
        public static string Base64Decode(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));
        /// <summary>
        /// Looks up an instance property, public or not, then a field of the same name; a property
        /// whose value is null also falls through to the field lookup, and null comes back both for
        /// a missing member and a null value.
        /// </summary>
        public static object GetObjectValueDyName(object o, string name)
        {
            var t = o.GetType();
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return t.GetProperty(name, f)?.GetValue(o) ?? t.GetField(name, f)?.GetValue(o);
        }
        /// <summary>
        /// A property takes precedence over a field of the same name; when neither exists nothing
        /// is set.
        /// </summary>
        public static void SetObjectValueByName(object o, string name, object value)
        {
            var t = o.GetType();
            const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var p = t.GetProperty(name, f);
            if (p != null)
                p.SetValue(o, value);
            else
                t.GetField(name, f)?.SetValue(o, value);
        }
        /// <summary>
        /// Returns null when no instance method of that name exists, otherwise the method's return
        /// value.
        /// </summary>
        public static object CallObjectMethodByName(object o, string name, params object[] args)
            => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(o, args);
        /// <summary>
        /// Folds hash codes as h = h·factor + hash with wrapping overflow; null items count as 0
        /// and a null sequence returns the seed; e.g. values 1, 2 give 17·31 + 1 = 528, then 528·31
        /// + 2 = 16370.
        /// </summary>
        public static int CombineHashes<T>(IEnumerable<T> values, int seed = 17, int factor = 31)
        {
            unchecked
            {
                int h = seed;
                if (values != null)
                    foreach (T v in values)
                        h = h * factor + (v?.GetHashCode() ?? 0);
                return h;
            }
        }
        /// <summary>
        /// Continues an existing hash with the factor 31.
        /// </summary>
        public static int CombineHashes<T>(int hash, IEnumerable<T> values) => CombineHashes(values, hash, 31);
        /// <summary>
        /// Each byte contributes its own value as its hash code.
        /// </summary>
        public static int GetHashes(byte[] data, int seed, int factor) => CombineHashes(data, seed, factor);
        /// <summary>
        /// 1, 2, …, count; count 0 gives an empty list.
        /// </summary>
        public static List<int> CreateSequence(int count) => Enumerable.Range(1, count).ToList();
        /// <summary>
        /// E.g. start 5, count 3, step 2 give 5, 7, 9.
        /// </summary>
        public static List<int> CreateSequence(int start, int count, int step) => Enumerable.Range(0, count).Select(i => start + i * step).ToList();
        /// <summary>
        /// The file version of this assembly's file, falling back to the assembly version when the
        /// file has none.
        /// </summary>
        public static string GetAssemblyFileVersion()
            => FileVersionInfo.GetVersionInfo(typeof(Functions).Assembly.Location).FileVersion ?? typeof(Functions).Assembly.GetName().Version?.ToString();
        #endregion

        #region Machine
        public static bool OsInfo(out string os)
        {
            os = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
            return !string.IsNullOrEmpty(os);
        }
        /// <summary>
        /// Always succeeds; reports the process architecture and the logical processor count, not a
        /// CPU model.
        /// </summary>
        public static bool CpuInfo(out string cpu)
        {
            cpu = $"{System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture}, {Environment.ProcessorCount} logical processors";
            return true;
        }
        public static bool RamInfo(out string ram)
        {
            // The memory limit the garbage collector sees; zero or less leaves ram null and
            // returns false.
            long total = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
            ram = total > 0 ? Size.SizeWithSuffix(total) : null;
            return ram != null;
        }
        /// <summary>
        /// Total bytes over all buffers, null buffers counting zero; a null array gives null.
        /// </summary>
        public static long? GetMemorySize(byte[][] buffers) => buffers?.Sum(b => (long)(b?.Length ?? 0));

        public static class Size
        {
            static readonly string[] suffixes = { "B", "KB", "MB", "GB", "TB", "PB" };
            public static string SizeWithSuffix(long value, int decimals = 1)
            {
                // Negative sizes are formatted from their magnitude with a leading minus.
                if (value < 0)
                    return "-" + SizeWithSuffix(-value, decimals);
                int i = 0;
                decimal v = value;
                // Divides by 1024 while the rounded value reaches 1000, so the shown number stays
                // below 1000 except in PB: 1000 bytes give "1.0 KB" and 1536000 give "1.5 MB".
                while (Math.Round(v, decimals) >= 1000 && i < suffixes.Length - 1)
                {
                    v /= 1024;
                    i++;
                }
                // Formatted with the invariant culture, so digits are grouped with commas and the
                // decimal separator is a point.
                return string.Format(CultureInfo.InvariantCulture, "{0:n" + decimals + "} {1}", v, suffixes[i]);
            }
            /// <summary>
            /// A missing size shows as "?".
            /// </summary>
            public static string SizeWithSuffix(long? value, int decimals = 1) => value.HasValue ? SizeWithSuffix(value.Value, decimals) : "?";
        }
        #endregion

        public static class Mathematical
        {
            public static double[] AbsArray(double[] a) => a.Select(Math.Abs).ToArray();
            public static double[] NormVectorToOne(double[] a)
            {
                // A zero vector has no unit direction and is returned as an unchanged copy.
                double l = CalcLenghtOfVector(a);
                return l == 0 ? CopyArray(a) : a.Select(x => x / l).ToArray();
            }
        }

        /// <summary>Unit quaternion (x, y, z vector part, w scalar part).</summary>
        [Serializable]
        public partial class Quaternion
        {
            /// <summary>
            /// The static methods return new instances and leave their arguments unchanged.
            /// </summary>
            public double x, y, z, w;
            /// <summary>
            /// With normalize, all four parts are divided by the 4D length; an all-zero quaternion
            /// is left as it is.
            /// </summary>
            public static Quaternion Create(double x, double y, double z, double w, bool normalize)
            {
                var q = new Quaternion { x = x, y = y, z = z, w = w };
                if (normalize)
                {
                    double l = Math.Sqrt(x * x + y * y + z * z + w * w);
                    if (l > 0)
                    {
                        q.x /= l; q.y /= l; q.z /= l; q.w /= l;
                    }
                }
                return q;
            }
            /// <summary>Rotation about the axis by the angle (degrees when asked, else radians).</summary>
            public static Quaternion FromRodrigues(double ax, double ay, double az, double angle, bool degrees)
            {
                // A rotation by θ is (sin(θ/2)·axis, cos(θ/2)), hence the half angle; the axis is
                // normalised through s, so a zero axis divides by zero; e.g. axis (0, 0, 1) and
                // 90° give (0, 0, 0.7071, 0.7071).
                double a = (degrees ? angle * Math.PI / 180 : angle) / 2;
                double l = Math.Sqrt(ax * ax + ay * ay + az * az);
                double s = Math.Sin(a) / l;
                return new Quaternion { x = ax * s, y = ay * s, z = az * s, w = Math.Cos(a) };
            }
            /// <summary>Hamilton product a·b.</summary>
            public static Quaternion Multiplication(Quaternion a, Quaternion b) => new Quaternion
            {
                w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
                x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            };
            /// <summary>The vector rotated by the quaternion: q·v·q⁻¹.</summary>
            public static double[] QuaternionXVectorXQuaternionInverse(Quaternion q, double vx, double vy, double vz)
            {
                // The vector becomes a pure quaternion with w = 0.
                var v = new Quaternion { x = vx, y = vy, z = vz, w = 0 };
                // The conjugate serves as the inverse, which holds for unit quaternions; for other
                // lengths the result is also scaled by the squared length.
                var inv = new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = q.w };
                // The order matters: q·v first, then times the inverse; with the 90° z-quaternion,
                // (1, 0, 0) becomes (0, 1, 0).
                var r = Multiplication(Multiplication(q, v), inv);
                return new[] { r.x, r.y, r.z };
            }
            /// <summary>The quaternion of a row-major 3x3 rotation matrix.</summary>
            public static Quaternion RotationMatrix3DToQuaternion(double[] m)
            {
                // The branch is chosen so the square root is taken of the largest of four
                // candidates, keeping the divisor s well away from zero.
                double tr = m[0] + m[4] + m[8];
                Quaternion q = new Quaternion();
                if (tr > 0)
                {
                    // Here s = 4w; e.g. the identity matrix gives tr = 3, s = 4 and the quaternion
                    // (0, 0, 0, 1).
                    double s = Math.Sqrt(tr + 1) * 2;
                    q.w = s / 4; q.x = (m[7] - m[5]) / s; q.y = (m[2] - m[6]) / s; q.z = (m[3] - m[1]) / s;
                }
                else if (m[0] > m[4] && m[0] > m[8])
                {
                    // m[0] is the largest diagonal entry, so x is the largest part and s = 4x.
                    double s = Math.Sqrt(1 + m[0] - m[4] - m[8]) * 2;
                    q.w = (m[7] - m[5]) / s; q.x = s / 4; q.y = (m[1] + m[3]) / s; q.z = (m[2] + m[6]) / s;
                }
                else if (m[4] > m[8])
                {
                    // m[4] is the largest diagonal entry, so s = 4y.
                    double s = Math.Sqrt(1 + m[4] - m[0] - m[8]) * 2;
                    q.w = (m[2] - m[6]) / s; q.x = (m[1] + m[3]) / s; q.y = s / 4; q.z = (m[5] + m[7]) / s;
                }
                else
                {
                    // m[8] is the largest diagonal entry, so s = 4z.
                    double s = Math.Sqrt(1 + m[8] - m[0] - m[4]) * 2;
                    q.w = (m[3] - m[1]) / s; q.x = (m[2] + m[6]) / s; q.y = (m[5] + m[7]) / s; q.z = s / 4;
                }
                return q;
            }
            /// <summary>Spherical interpolation at t; nearly parallel quaternions are blended linearly above the threshold.</summary>
            public static Quaternion Slerp(Quaternion a, Quaternion b, double t, double threshold)
            {
                // 4D dot product, the cosine of the angle between the two quaternions.
                double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
                // q and −q describe the same rotation; flipping b makes the interpolation take the
                // shorter way round.
                if (dot < 0)
                {
                    b = new Quaternion { x = -b.x, y = -b.y, z = -b.z, w = -b.w };
                    dot = -dot;
                }
                // Close to parallel, sin(th) is tiny, so a normalised linear blend replaces the
                // spherical formula; threshold is compared as a cosine.
                if (dot > threshold)
                    return Create(a.x + t * (b.x - a.x), a.y + t * (b.y - a.y), a.z + t * (b.z - a.z), a.w + t * (b.w - a.w), true);
                double th = Math.Acos(dot), s = Math.Sin(th);
                // The weights sin((1 − t)·th)/sin(th) and sin(t·th)/sin(th) keep the result on the
                // unit sphere; t = 0 gives a and t = 1 gives b, possibly negated.
                double wa = Math.Sin((1 - t) * th) / s, wb = Math.Sin(t * th) / s;
                return new Quaternion { x = wa * a.x + wb * b.x, y = wa * a.y + wb * b.y, z = wa * a.z + wb * b.z, w = wa * a.w + wb * b.w };
            }
        }
    }
}
