using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverMc
{
    /// <summary>Extension form of Functions.CombineHashes, called on the collection.</summary>
    public static class HashExtensions
    {
        public static int CombineHashes<T>(this IEnumerable<T> values, int seed, int factor) => Functions.CombineHashes(values, seed, factor);
    }

    public partial class Functions
    {
        /// <summary>Folds one more value into a running hash: hash * 31 + value.</summary>
        public static int CombineHashes(int hash, int value)
        {
            unchecked { return hash * 31 + value; }
        }

        public static T[] CopyArray<T>(T[] a) => a == null ? null : (T[])a.Clone();

        /// <summary>Multiplies every value by the factor, in place.</summary>
        public static void MultiplyValues(double factor, List<double> values)
        {
            for (int i = 0; i < values.Count; i++) values[i] *= factor;
        }

        /// <summary>Column col of the table.</summary>
        public static List<double> Get2dListFrom3dArray(double[,] table, int col)
            => Enumerable.Range(0, table.GetLength(0)).Select(i => table[i, col]).ToList();

        /// <summary>The rotation matrix (row-major, rows local x, y, z) of a member along vector, turned about it by angle (radians).</summary>
        public static void MatrixRotationVectorToGlobalSystem(double[] vector, double angle, out double[] matrix, bool transpose)
        {
            matrix = FortranFunctions.TransB(vector, null, null, SolverM.VelkaData.coordinete_system.Global, angle * 180 / Math.PI, null, null,
                SolverM.VelkaData.coordinete_system.Global, FortranFunctions.e_rotation_def.Angle).transf;
            if (transpose) matrix = MatrixTransformation(matrix);
        }

        #region Time grids

        /// <summary>count + 1 times from 1 day to maxAge, evenly spaced on a logarithmic scale; chains are fitted on them.</summary>
        public static double[] BuildTimeGrid_LogarithmicForFitting(long maxAge, int chainSize, int count)
        {
            double a = 0, b = Math.Log10(Math.Max(maxAge, 2));
            return Enumerable.Range(0, count + 1).Select(i => Math.Pow(10, a + (b - a) * i / count)).ToArray();
        }

        /// <summary>count + 1 times from start to end, logarithmically spaced from the start (only the start when asked).</summary>
        public static double[] BuildTimeGrid_LogarithmicLegacy(double start, double end, int count, bool onlyStart)
        {
            if (onlyStart || end <= start) return new[] { start };
            double span = Math.Log10(end - start + 1);
            return Enumerable.Range(0, count + 1).Select(i => start + Math.Pow(10, span * i / count) - 1).ToArray();
        }

        #endregion

        #region Fitting

        /// <summary>The diagram a chain is fitted to: creep (compliance) or relaxation (modulus).</summary>
        public enum InputType { Creep = 1, Relaxation = 2 }

        /// <summary>
        /// How far the chain (viscosities eta, moduli E) stands from the diagram: the relative norm of the
        /// differences, the largest difference in percent and its time, and the difference in percent at the
        /// controlled time. Status 0 fits, 1 misses the norm, 2 misses the controlled point, 4 cannot be
        /// evaluated.
        /// </summary>
        public static void FittingError(double[] x, double[] y, double[] eta, double[] E, long? controlledTime, double? thresholdTimePercent, double? thresholdNorm,
            out double? diffTimePercent, out double normDiff, out double maxDiffPercent, out double maxDiffTime, out string message, out int status, InputType type)
        {
            diffTimePercent = null;
            normDiff = 0;
            maxDiffPercent = 0;
            maxDiffTime = 0;
            if (x == null || y == null || eta == null || E == null || eta.Length != E.Length || x.Length != y.Length || x.Length == 0)
            {
                status = 4;
                message = "Fitting error: the diagram or the chain is missing.";
                return;
            }
            double Model(double t)
            {
                double s = 0;
                for (int i = 0; i < E.Length; i++)
                {
                    double decay = Math.Exp(-t * E[i] / eta[i]);
                    s += type == InputType.Relaxation ? E[i] * decay : (1 - decay) / E[i];
                }
                return s;
            }
            double num = 0, den = 0;
            for (int i = 0; i < x.Length; i++)
            {
                double d = Model(x[i]) - y[i];
                num += d * d;
                den += y[i] * y[i];
                double p = Math.Abs(y[i]) > 1e-300 ? Math.Abs(d / y[i]) * 100 : 0;
                if (p > maxDiffPercent)
                {
                    maxDiffPercent = p;
                    maxDiffTime = x[i];
                }
            }
            normDiff = den > 0 ? Math.Sqrt(num / den) : Math.Sqrt(num);
            if (controlledTime.HasValue)
            {
                double yc = TableInterpolation(x, y, controlledTime.Value);
                diffTimePercent = Math.Abs(yc) > 1e-300 ? Math.Abs((Model(controlledTime.Value) - yc) / yc) * 100 : 0;
            }
            status = 0;
            if (thresholdNorm.HasValue && normDiff > thresholdNorm.Value) status = 1;
            else if (thresholdTimePercent.HasValue && diffTimePercent > thresholdTimePercent.Value) status = 2;
            message = $"Fitting: norm of differences {normDiff:G4}, largest difference {maxDiffPercent:G4} % at time {maxDiffTime:G6}"
                + (diffTimePercent.HasValue ? $", difference at the controlled time {diffTimePercent:G4} %." : ".");
        }

        private static double TableInterpolation(double[] x, double[] y, double t)
        {
            if (t <= x[0]) return y[0];
            for (int i = 1; i < x.Length; i++)
                if (t <= x[i])
                    return y[i - 1] + (y[i] - y[i - 1]) * (t - x[i - 1]) / (x[i] - x[i - 1]);
            return y[^1];
        }

        #endregion

        #region Node regions

        /// <summary>Nodes within the box of half-sides r1 (x, y) and r2 (z) about the centre node.</summary>
        public static List<int> NodesInBlock(double r1, double r2, int centre, ref Dictionary<int, List<double>> nodeCoor)
        {
            var c = nodeCoor[centre];
            var result = new List<int>();
            foreach (var n in nodeCoor)
            {
                var p = n.Value;
                if (Math.Abs(p[0] - c[0]) <= r1 && Math.Abs(p[1] - c[1]) <= r1 && (p.Count < 3 || Math.Abs(p[2] - c[2]) <= r2))
                    result.Add(n.Key);
            }
            return result;
        }

        /// <summary>Distance of the node from the centre over dim coordinates, or -1 outside the sphere of radius r.</summary>
        public static double NodeInSphereDistance(List<double> centre, List<double> node, double r, int dim)
        {
            double s = 0;
            for (int i = 0; i < Math.Min(dim, Math.Min(centre.Count, node.Count)); i++)
                s += (node[i] - centre[i]) * (node[i] - centre[i]);
            double d = Math.Sqrt(s);
            return d > r ? -1 : d;
        }

        /// <summary>Radius of the sphere about the centroid of the nodes that holds them all.</summary>
        public static double FindSphereRadius(List<int> nodes, Dictionary<int, List<double>> nodeCoor)
        {
            int dim = nodeCoor[nodes[0]].Count;
            double[] c = new double[dim];
            foreach (int n in nodes)
                for (int i = 0; i < dim; i++) c[i] += nodeCoor[n][i] / nodes.Count;
            return nodes.Max(n => Math.Sqrt(Enumerable.Range(0, dim).Sum(i => (nodeCoor[n][i] - c[i]) * (nodeCoor[n][i] - c[i]))));
        }

        /// <summary>
        /// The weights of the surrounding nodes (the list's key is the slave node) by their distance: (1 − d/R)²
        /// with R the sphere radius widened by the overlap ratio, normalised to a sum of one. With modify a node
        /// at the slave's place takes all the weight; with project the distances are taken in the x-y plane.
        /// </summary>
        public static List<double> FindWeightParameter(KeyValuePair<int, List<int>> surroundingNodes, Dictionary<int, List<double>> nodeCoor, double sphereRadius,
            double overlap_ratio, bool modify, bool project)
        {
            var c = nodeCoor[surroundingNodes.Key];
            double R = sphereRadius * (1 + overlap_ratio);
            int dim = project ? 2 : c.Count;
            var d = surroundingNodes.Value.Select(n => Math.Sqrt(Enumerable.Range(0, Math.Min(dim, nodeCoor[n].Count)).Sum(i => (nodeCoor[n][i] - c[i]) * (nodeCoor[n][i] - c[i])))).ToList();
            if (modify && d.Any(x => x < 1e-9))
                return d.Select(x => x < 1e-9 ? 1.0 : 0.0).ToList();
            var w = d.Select(x => R > 0 ? Math.Pow(Math.Max(0, 1 - x / R), 2) : 1).ToList();
            double s = w.Sum();
            return s > 0 ? w.Select(x => x / s).ToList() : w.Select(_ => 1.0 / w.Count).ToList();
        }

        #endregion

        public partial class StringProValues
        {
            /// <summary>Text put before every numeric value (e.g. "real_functions " before a function number).</summary>
            readonly string valuePrefix = "";

            public StringProValues(string key, int maxLength, string valuePrefix) : this(key, maxLength)
            {
                this.valuePrefix = valuePrefix ?? "";
            }

            public void AddValue(int value) => AddValue(valuePrefix + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            public void AddValue(double value) => AddValue(valuePrefix + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>The larger of each pair of values; a missing pair gives the other.</summary>
        public static (double, double)? SumMax((double, double)? a, (double, double)? b)
            => a.HasValue && b.HasValue ? (Math.Max(a.Value.Item1, b.Value.Item1), Math.Max(a.Value.Item2, b.Value.Item2)) : a ?? b;

        /// <summary>The element-wise sums of two pairs of value arrays (e.g. the forces at both ends of a 1D element).</summary>
        public static (float[], float[]) Sum((float[], float[]) a, (float[], float[]) b)
            => (a.Item1.Select((x, i) => x + b.Item1[i]).ToArray(), a.Item2.Select((x, i) => x + b.Item2[i]).ToArray());

        /// <summary>Writes the text (UTF-8), replacing the file.</summary>
        public static void WriteAllText(string path, string text) => WriteAllText(path, text, System.Text.Encoding.UTF8, 4096, System.IO.FileMode.Create, System.IO.FileShare.Read);

        public partial class Quaternion
        {
            public void Normalize()
            {
                double l = Math.Sqrt(x * x + y * y + z * z + w * w);
                if (l > 0)
                {
                    x /= l; y /= l; z /= l; w /= l;
                }
            }

            /// <summary>Rotation about the axis by the angle in degrees.</summary>
            public static Quaternion FromRodrigues(double ax, double ay, double az, double angle) => FromRodrigues(ax, ay, az, angle, true);

            public Quaternion Conjugate() => new Quaternion { x = -x, y = -y, z = -z, w = w };

            /// <summary>The row-major 3x3 rotation matrix of the (unit) quaternion.</summary>
            public double[] GetRotMatrix() => new[]
            {
                1 - 2 * (y * y + z * z), 2 * (x * y - z * w), 2 * (x * z + y * w),
                2 * (x * y + z * w), 1 - 2 * (x * x + z * z), 2 * (y * z - x * w),
                2 * (x * z - y * w), 2 * (y * z + x * w), 1 - 2 * (x * x + y * y),
            };

            /// <summary>Angle (degrees) and unit axis of the rotation.</summary>
            public (double, double[]) GetRodrigues()
            {
                double angle = 2 * Math.Acos(Math.Clamp(w, -1, 1));
                double s = Math.Sqrt(Math.Max(0, 1 - w * w));
                double[] axis = s < 1e-12 ? new double[] { 1, 0, 0 } : new[] { x / s, y / s, z / s };
                return (angle * 180 / Math.PI, axis);
            }
        }
    }
}
