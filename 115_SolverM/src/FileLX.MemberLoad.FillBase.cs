using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class FileLX
    {
        public partial class MemberLoad
        {
            /// <summary>
            /// Spreads a load given along members onto their 1D elements. values (times lc_factor) stand at the
            /// distances along each member (metres, or fractions of its length as distance_type says): concentrated
            /// loads (load_degree 1) go to the element each point lies on, a single value acts uniformly over the
            /// member, and consecutive values vary linearly between their points (load_degree 3), cut at the element
            /// ends. Offsets from the axis go with each piece, varying linearly from ecc_start to ecc_end along the
            /// member; flag_b marks the end elements. Loads on members lying on a line support are turned into nodal
            /// forces by the element adder.
            /// </summary>
            public static void FillMemberLoadBase(Rotation rotation, coordinete_system? coordinete_system_ecc, double[] ecc_start, double[] ecc_end,
                int load_type, int force_type, int direction, int load_degree, double[] values, double[] distances, double lc_factor, bool flag_b, bool along_member,
                FileTR fileTR, projection? distance_on, distance_type? distance_type, projection? proj, VelkaData.Mesh mesh, List<Member> member, FilPXDS filPXDS,
                FilPXDS.Element_1D element_1d, Dictionary<int, LineSupport> line_support, Manager.e_system system, FileLX lx,
                load_mass_conversion? mass_conversion = null, bool? global_axis_down = null, double[] ecc_shift = null,
                VaryingLoad_in_direction varying_load = null, bool only_first = false, bool moving_load = false, bool relative = false)
            {
                if (values == null || values.Length == 0 || member == null) return;
                foreach (var m in member)
                {
                    var macro = mesh.mto.GetMacro1d(m.id);
                    if (macro == null) continue;
                    double[] lengths = mesh.GetMacro1dLenghts(m.id);
                    double total = lengths.Sum();
                    if (total <= 0) continue;
                    bool onLineSupport = line_support != null && m.line != null && line_support.Values.Any(s => s.line.Any(l => l.Item1 == m.line.id));
                    double[] grad = ecc_start != null && ecc_end != null ? ecc_end.Select((x, i) => (x - ecc_start[i]) / total).ToArray() : null;
                    double[] pos = distances == null || distances.Length == 0
                        ? new[] { 0.0, total }
                        : distances.Select(d => distance_type == null ? d : ConvertDistance(distance_type, d, total)).ToArray();
                    double[] val = values.Select(v => v * lc_factor).ToArray();
                    if (val.Length == 1 && load_degree != 1)
                    {
                        val = new[] { val[0], val[0] };
                        if (pos.Length < 2) pos = new[] { 0.0, total };
                    }

                    // the elements in order with their start along the member
                    var elements = new List<(int elem, double start, double length)>();
                    double run = 0;
                    for (int k = 0; k < lengths.Length && macro.firstElem + k <= macro.lastElem; k++)
                    {
                        elements.Add((macro.firstElem + k, run, lengths[k]));
                        run += lengths[k];
                    }
                    int Flag(int elem) => !flag_b ? 0 : elem == macro.firstElem && elem == macro.lastElem ? 3 : elem == macro.firstElem ? 1 : elem == macro.lastElem ? 2 : 0;
                    void Add(int elem, double start, double length, double v1, double v2, double r1, double r2, int degree)
                        => AddMemberLoadToList(elem, load_type, force_type, direction, degree, v1, v2, r1, r2, coordinete_system_ecc, ecc_start, grad, 0,
                            start, start + length, Flag(elem), fileTR?.GetTrMatrixOf1dElementWithoutEcc(elem), lx, fileTR, onLineSupport, mesh, length, ecc_shift);

                    if (load_degree == 1)
                    {
                        for (int k = 0; k < Math.Min(val.Length, pos.Length); k++)
                        {
                            var e = elements.FirstOrDefault(x => pos[k] >= x.start - 1e-12 && pos[k] <= x.start + x.length + 1e-12);
                            if (e.length <= 0) continue;
                            double r = Math.Clamp((pos[k] - e.start) / e.length, 0, 1);
                            Add(e.elem, e.start, e.length, val[k], val[k], r, r, 1);
                        }
                        continue;
                    }

                    for (int k = 0; k + 1 < Math.Min(val.Length, pos.Length); k++)
                    {
                        double a = Math.Min(pos[k], pos[k + 1]), b = Math.Max(pos[k], pos[k + 1]);
                        double va = pos[k] <= pos[k + 1] ? val[k] : val[k + 1], vb = pos[k] <= pos[k + 1] ? val[k + 1] : val[k];
                        double At(double x) => b - a < 1e-12 ? va : va + (vb - va) * (x - a) / (b - a);
                        foreach (var e in elements)
                        {
                            double s = Math.Max(a, e.start), t = Math.Min(b, e.start + e.length);
                            if (t - s <= 1e-12 || e.length <= 0) continue;
                            Add(e.elem, e.start, e.length, At(s), At(t), (s - e.start) / e.length, (t - e.start) / e.length, 3);
                        }
                    }
                }
            }
        }
    }
}
