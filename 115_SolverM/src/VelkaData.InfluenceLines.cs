using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Adds the work of the member loads on one element against the influence line of the
        /// member (the deformation read at its section points) to the min/max response, and keeps
        /// the scaled loads for the min and max load files.
        /// </summary>
        /// <param name="element_number">FE element whose loads are taken; other loads in the list are skipped.</param>
        /// <param name="inflm_pos">Multiplier of a favourable (positive) contribution.</param>
        /// <param name="inflm_neg">Multiplier of an unfavourable (negative) contribution.</param>
        /// <param name="loads">Member loads with distances relative to the element (0..1).</param>
        /// <param name="one_based_direction">
        /// True: direction is ±1..3 and force_type 1 marks a moment (column |d|-1, +3 for a
        /// moment). False: direction is already the 0-based deformation column (the moments from
        /// eccentricities use 3..5).
        /// </param>
        /// <param name="lx_min_loads">Receives the loads scaled for the minimum.</param>
        /// <param name="lx_max_loads">Receives the loads scaled for the maximum.</param>
        /// <param name="element_start">Distance of the element start from the member start [m].</param>
        /// <param name="element_length">Element length [m].</param>
        /// <param name="ordinates">Distance of each section point from the member start [m].</param>
        /// <param name="deformation_local">Deformation at the section points in local axes (for negative directions).</param>
        /// <param name="deformation_global">Deformation at the section points in global axes (for positive directions).</param>
        /// <param name="ret">Running (min, max) response.</param>
        static void CalcMemberLoads(int element_number, double inflm_pos, double inflm_neg, List<FileLX.MemberLoad.MemberLoadBase> loads, bool one_based_direction,
            List<FileLX.MemberLoad.MemberLoadBase> lx_min_loads, List<FileLX.MemberLoad.MemberLoadBase> lx_max_loads, double element_start, double element_length,
            List<double> ordinates, double[,] deformation_local, double[,] deformation_global, ref (double min, double max) ret)
        {
            if (loads == null || loads.Count == 0 || ordinates == null || ordinates.Count == 0) return;
            foreach (var load in loads)
            {
                if (load.element_number != element_number) continue;
                int column = one_based_direction
                    ? Math.Abs(load.direction) - 1 + (load.force_type == 1 ? 3 : 0)
                    : Math.Abs(load.direction);
                double[,] deformation = load.direction < 0 ? deformation_local : deformation_global;
                if (deformation == null || column < 0 || column >= deformation.GetLength(1)) continue;

                double work = LoadWork(load, column, deformation, ordinates, element_start, element_length);

                if (work > 0)
                {
                    ret.min += work * inflm_neg;
                    ret.max += work * inflm_pos;
                    // Same crossing of the multipliers as the nodal forces of the integration.
                    lx_max_loads.Add(Scaled(load, inflm_neg));
                    lx_min_loads.Add(Scaled(load, inflm_pos));
                }
                else if (work < 0)
                {
                    ret.min += work * inflm_pos;
                    ret.max += work * inflm_neg;
                    lx_max_loads.Add(Scaled(load, inflm_pos));
                    lx_min_loads.Add(Scaled(load, inflm_neg));
                }
                else
                {
                    lx_max_loads.Add(Scaled(load, 1));
                    lx_min_loads.Add(Scaled(load, 1));
                }
            }

            static FileLX.MemberLoad.MemberLoadBase Scaled(FileLX.MemberLoad.MemberLoadBase l, double f)
                => new FileLX.MemberLoad.MemberLoadBase(l, l.value_1 * f, double.IsNaN(l.value_2) ? l.value_2 : l.value_2 * f);
        }

        /// <summary>
        /// Work of one load on the influence line: P·η(x) for a concentrated load (degree 1),
        /// ∫q·η over the loaded part for a uniform (2) or trapezoidal (3) load. η is linear
        /// between the section points, q linear over the load, so Simpson's rule on every piece
        /// between section points is exact.
        /// </summary>
        static double LoadWork(FileLX.MemberLoad.MemberLoadBase load, int column, double[,] deformation, List<double> ordinates,
            double element_start, double element_length)
        {
            double Eta(double x)
            {
                int n = Math.Min(ordinates.Count, deformation.GetLength(0));
                if (n == 0) return 0;
                if (x <= ordinates[0]) return deformation[0, column];
                if (x >= ordinates[n - 1]) return deformation[n - 1, column];
                for (int i = 1; i < n; i++)
                {
                    if (x <= ordinates[i])
                    {
                        double dx = ordinates[i] - ordinates[i - 1];
                        double t = dx > 0 ? (x - ordinates[i - 1]) / dx : 0;
                        return deformation[i - 1, column] + t * (deformation[i, column] - deformation[i - 1, column]);
                    }
                }
                return deformation[n - 1, column];
            }

            double x1 = element_start + load.distance_1 * element_length;
            if (load.load_degree == 1 || double.IsNaN(load.distance_2))
                return load.value_1 * Eta(x1);

            double x2 = element_start + load.distance_2 * element_length;
            if (x2 < x1) (x1, x2) = (x2, x1);
            double v1 = load.value_1;
            double v2 = load.load_degree == 3 && !double.IsNaN(load.value_2) ? load.value_2 : load.value_1;
            double Q(double x) => x2 > x1 ? v1 + (v2 - v1) * (x - x1) / (x2 - x1) : v1;

            var cuts = new List<double> { x1 };
            cuts.AddRange(ordinates.Where(o => o > x1 && o < x2));
            cuts.Add(x2);
            double work = 0;
            for (int i = 1; i < cuts.Count; i++)
            {
                double a = cuts[i - 1], b = cuts[i], m = (a + b) / 2;
                work += (b - a) / 6 * (Q(a) * Eta(a) + 4 * Q(m) * Eta(m) + Q(b) * Eta(b));
            }
            return work;
        }
    }
}
