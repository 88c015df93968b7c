/*
 * Helpers for VelkaData and its Mesh. Predicates classify a member's subsoil and hinge springs as
 * nonlinear. Piecewise-linear distance/value helpers (MergeDistances, GetSegmentAverages,
 * GetSegmentAreas, GetPolygonValuesAt) feed AddLoadEffectOnInfluenceLine, which sums member loads
 * over an influence polygon into a (max, min) pair, and AddEccentricityMomentLoads turns eccentric
 * loads into extra moment loads. The file also has an error-message builder and a Json.NET
 * resolver that drops named properties. VD_data holds a lazily rebuilt byte snapshot behind one
 * static lock: UpdateVdBuffer only marks it stale, and the next vd_buffer read rebuilds it. Mesh
 * instances exist only through LoadMesh, which reads every table from one folder and name and then
 * rejects zero-length 1d elements that are not allowed.
 */
using F = SolverMc.Functions;


using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.XPath;
using Newtonsoft.Json;
using Serilog;
using Serilog.Context;
using SolverMc;
using System.IO;

namespace SolverM
{
    public partial class VelkaData
    {
        #region private

        bool HasNonlinearSubsoilOrHinge(VelkaData.Member x)
        {
            // A member with no subsoil counts as having no nonlinear subsoil, so the check falls
            // through to the hinges.
            VelkaData.MemberSubsoil strD = x.GetSubsoil();
            // Subsoil springs only need to be nonlinear and not Spring_inefficacy; the
            // stiffness-diagram and translation filters applied to hinges below do not apply here.
            if (strD != null ? strD.components.Any(xx => xx is VelkaData.Spring_nonlinear && !(xx is VelkaData.Spring_inefficacy)) : false)
                return true;
            // When GetHinges reports no hinges, the member is linear for this purpose.
            if (x.GetHinges(out (MemberHinge hi, MemberHinge hj) hinges))
            {
                var h = hinges.hi;
                // Only the start hinge hi is inspected; a member whose hi is null returns false
                // whatever hj holds.
                if (h == null)
                    return false;
                // Same predicate as IsNonlinearNonTranslationSpring: stiffness-diagram springs and
                // Spring_function entries whose direction IsTranslationDOF accepts are excluded.
                return h.components.Any(xx => xx is VelkaData.Spring_nonlinear && !(xx is VelkaData.Spring_inefficacy) && !(xx is VelkaData.Spring_function_stiffness_diagram) && !(xx is VelkaData.Spring_function sfn && IsTranslationDOF(sfn.direction)));
            }
            else
                return false;
        }

        /// <summary>
        /// Predicate for a single spring. For example, a Spring_function whose direction
        /// IsTranslationDOF accepts gives false, and a Spring_inefficacy gives false even though it
        /// is Spring_nonlinear.
        /// </summary>
        bool IsNonlinearNonTranslationSpring(VelkaData.Spring_base xx)
        {
            return xx is VelkaData.Spring_nonlinear && !(xx is VelkaData.Spring_inefficacy) && !(xx is VelkaData.Spring_function_stiffness_diagram) && !(xx is VelkaData.Spring_function sfn && IsTranslationDOF(sfn.direction));
        }



        #endregion

        #region internal

        /// <summary>
        /// Builds a SolverTaskError for the task's guid and queues it on taskInfo.actions. The ids
        /// of every kind go into one flat list, and each per-kind array is also passed on
        /// separately.
        /// </summary>
        internal static void CommunicationMessagesError(MinorTask.TaskInfo taskInfo, int error_number, int[] nodes = null,
        int[] lines = null, int[] members = null, int[] surfaces = null, int[] solids = null, int[] materials = null, string error_text = null)
        {
            // The flat list keeps the order nodes, lines, members, surfaces, solids, materials;
            // for example, nodes {3} and members {7, 8} give {3, 7, 8}.
            var listCi = new List<int>(1);

            if (nodes is not null && nodes.Length > 0)
                listCi.AddRange(nodes);
            if (lines is not null && lines.Length > 0)
                listCi.AddRange(lines);
            if (members is not null && members.Length > 0)
                listCi.AddRange(members);
            if (surfaces is not null && surfaces.Length > 0)
                listCi.AddRange(surfaces);
            if (solids is not null && solids.Length > 0)
                listCi.AddRange(solids);
            if (materials is not null && materials.Length > 0)
                listCi.AddRange(materials);
            // An empty flat list is passed on as null rather than as an empty list.
            if (listCi.Count == 0)
                listCi = null;

            var taskError = new SolverTaskError(taskInfo.guid, error_number, listCi, error_text, nodes: nodes, lines: lines, members: members, surfaces: surfaces, solids: solids, materials: materials, failureHelp: true);
            taskInfo.actions.EnqueueMy(new NewCommunication.Message(taskError));
        }

        /// <summary>
        /// Returns the given distances extended by the inner distances of the second list, sorted.
        /// </summary>
        internal static List<double> MergeDistances(List<double> distances_a, List<double> distances_org)
        {
            // The copy keeps every entry of distances_a, including its end points. For example, a
            // = {2, 5} and org = {0, 1, 3, 5, 6} give {2, 3, 5}. An empty distances_a makes Max
            // throw InvalidOperationException.
            var merged = distances_a.ToList();
            double max = distances_a.Max();
            double min = distances_a.Min();
            // Strict bounds drop org values equal to the end points, so the end points are not
            // doubled, and values already in distances_a are not added again.
            merged.AddRange(distances_org.Where(x => max > x && x > min && !distances_a.Contains(x)));
            return merged.OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Mean value of each segment between neighbouring distances.
        /// </summary>
        internal static List<double> GetSegmentAverages(List<double> distances, List<double> values_a, List<double> distances_a)
        {
            // Uses the Item1 values that F.FindValues returns for each entry of distances. The
            // result has one element fewer than values; for example, values {1, 3, 7} give
            // averages {2, 5}.
            var values = F.FindValues(values_a, distances_a, distances, false).Select(x => x.Item1).ToList();
            var averages = new List<double>(values.Count);
            for (int i = 0; i < values.Count - 1; i++)
                averages.Add((values[i] + values[i + 1]) * 0.5);
            return averages;
        }

        /// <summary>
        /// Area of each segment between neighbouring distances.
        /// </summary>
        internal static List<double> GetSegmentAreas(List<double> distances, List<double> values_a, List<double> distances_a)
        {
            var found = F.FindValues(values_a, distances_a, distances, false).ToList();
            var areas = new List<double>();
            for (int i = 0; i < distances.Count - 1; i++)
                areas.Add((found[i].Item1 + found[i + 1].Item1) * 0.5 * (found[i + 1].Item2 - found[i].Item2));
            return areas;
        }

        /// <summary>
        /// Polygon value at the distance; at a jump both the maximum and the minimum are returned.
        /// </summary>
        internal static List<double> GetPolygonValuesAt(List<double> ord_polygon, List<double> def_polygon, double dist)
        {
            // Collects the indices of ordinates exactly equal to dist. The scan stops at the first
            // larger ordinate, so ord_polygon is expected to be in ascending order.
            var values = new List<double>();
            var indices = new List<int>();
            for (int i = 0; i < ord_polygon.Count; i++)
            {
                if (ord_polygon[i] == dist)
                    indices.Add(i);
                else if (ord_polygon[i] > dist)
                    break;
            }

            // Two or more equal ordinates mark a jump. For example, ord {0, 2, 2, 4} with def {0,
            // 5, -3, 0} at dist 2 gives {5, -3}. Equal values collapse to the single max.
            if (indices.Count > 1)
            {
                foreach (var index in indices)
                    values.Add(def_polygon[index]);
                double min = values.Min();
                double max = values.Max();
                values.Clear();
                values.Add(max);
                if (min != max)
                    values.Add(min);
            }
            else
                values.Add(F.FindValues(def_polygon, ord_polygon, new List<double>() { dist }, false).First().Item1);

            return values.ToList();
        }

        /// <summary>
        /// Adds moment loads caused by eccentric member loads.
        /// </summary>
        internal static void AddEccentricityMomentLoads(List<FileLX.MemberLoad.MemberLoadBase> member_load, Mesh mesh, FileTR fileTR, int member_id, List<FileLX.MemberLoad.MemberLoadBase> member_load_add)
        {
            // Returns arm × force. For example, force {0, 0, 10} with arm {0, 0.1, 0} gives moment
            // {1, 0, 0}.
            static double[] MomentOf(double[] force, double[] arm)
            {
                var moment = new double[3];
                moment[2] -= force[0] * arm[1];
                moment[1] += force[0] * arm[2];
                moment[2] += force[1] * arm[0];
                moment[0] -= force[1] * arm[2];
                moment[1] -= force[2] * arm[0];
                moment[0] += force[2] * arm[1];
                return moment;
            }

            // With no loads, member_load_add is neither extended nor re-sorted.
            if (!(member_load?.Count > 0))
                return;

            foreach (var load in member_load)
            {
                // Only loads that carry both eccentricities produce moments.
                if (load.ecc_start == null || load.ecc_end == null)
                    continue;

                // A load starting at relative position 0.0 uses ecc_start as it is; otherwise the
                // eccentricity comes from F.LinearInterpolation at distance_1. The end uses 1.0
                // and distance_2 in the same way.
                var eccStart = load.distance_1 == 0.0 ? load.ecc_start : F.LinearInterpolation(load.ecc_start, load.ecc_end, load.distance_1);
                var eccEnd = load.distance_2 == 1.0 ? load.ecc_end : F.LinearInterpolation(load.ecc_start, load.ecc_end, load.distance_2);
                // The arm has no x component: the two eccentricity values become its y and z.
                var armStart = new double[] { 0.0, eccStart[0], eccStart[1] };
                var armEnd = new double[] { 0.0, eccEnd[0], eccEnd[1] };
                // A negative direction selects the global variant elsewhere in this file
                // (def_polygon_global), so the arm is transformed by the element's matrix from
                // fileTR before it is crossed with a force along that axis.
                if (load.direction < 0)
                {
                    armStart = F.MatrixXVector(fileTR.GetTrMatrixOf1dElementWithoutEcc(load.element_number), armStart);
                    armEnd = F.MatrixXVector(fileTR.GetTrMatrixOf1dElementWithoutEcc(load.element_number), armEnd);
                }

                var forceStart = new double[3];
                var forceEnd = new double[3];
                // The force has a single nonzero component, at index |direction| - 1. For example,
                // direction -2 puts value_1 into y.
                forceStart[Math.Abs(load.direction) - 1] = load.value_1;
                forceEnd[Math.Abs(load.direction) - 1] = load.value_2;

                var momentStart = MomentOf(forceStart, armStart);
                var momentEnd = MomentOf(forceEnd, armEnd);

                // One moment load is added per component that is nonzero at either end. The
                // eccentricities are passed as null, so the added loads are not eccentric
                // themselves.
                for (int j = 0; j < momentStart.Length; j++)
                {
                    if (momentStart[j] != 0.0 || momentEnd[j] != 0.0)
                    {
                        // Moment components map to directions 3 to 5, as in AddMemberMoment. The
                        // sign of the original direction keeps the local or global meaning.
                        int direction = load.direction > 0 ? 3 + j : -(3 + j);
                        member_load_add.Add(new FileLX.MemberLoad.MemberLoadBase(load.element_number, load.load_type, 1, direction, load.load_degree, momentStart[j], momentEnd[j], load.distance_1, load.distance_2, load.n_lim, null, null, load.flag));
                    }
                }
            }

            // The whole list is re-sorted by element_number, entries present before the call
            // included. OrderBy is stable, so loads on one element keep their order.
            // AddLoadEffectOnInfluenceLine stops at the first larger element number, so it needs
            // this order.
            var sorted = member_load_add.OrderBy(x => x.element_number).ToList();
            member_load_add.Clear();
            member_load_add.AddRange(sorted);
        }

        /// <summary>
        /// Sums the effect of the element's loads on the influence polygon into <paramref name="ven"/> (max, min)
        /// and optionally collects the loads for the maximum and minimum.
        /// </summary>
        internal static void AddLoadEffectOnInfluenceLine(int elem_id, double min_coeff, double max_coeff, List<FileLX.MemberLoad.MemberLoadBase> member_load, bool add_to_LX,
            List<FileLX.MemberLoad.MemberLoadBase> member_load_min, List<FileLX.MemberLoad.MemberLoadBase> member_load_max, double length_macro_start_elem, double macro_lenght,
            List<double> ord_polygon, double[,] def_polygon, double[,] def_polygon_global, ref (double, double) ven)
        {
            // Scans the loads of elem_id only. The loop breaks at the first higher element_number,
            // so member_load must be sorted by element.
            for (int a = 0; a < member_load.Count; a++)
            {
                var load = member_load[a];
                if (elem_id == load.element_number)
                {
                    // A positive direction reads def_polygon, and any other direction reads
                    // def_polygon_global. The column is |direction| + force_type * 3; for example,
                    // direction -2 with force_type 1 reads column 5 of the global polygon.
                    var polygon = F.Get2dListFrom3dArray(load.direction > 0 ? def_polygon : def_polygon_global, Math.Abs(load.direction) + load.force_type * 3);
                    double min = 0.0;
                    double max = 0.0;
                    // Concentrated load: its position along the macro is the element's start
                    // offset plus macro_lenght * distance_1.
                    if (load.load_degree == 1)
                    {
                        double position = length_macro_start_elem + macro_lenght * load.distance_1;
                        var values = GetPolygonValuesAt(ord_polygon, polygon, position);
                        // The polygon values at the position are scaled by value_1 through
                        // F.MultiplyValues; a jump yields two values, and these give max and min.
                        F.MultiplyValues(load.value_1, values);
                        min = values.Min();
                        max = values.Max();
                        if (add_to_LX)
                        {
                            // Each bound is scaled by a coefficient that depends on its sign. For
                            // example, max = 4 and min = -2 with max_coeff 1.5 and min_coeff 1.0
                            // give max 6 and min -3. The load is copied with value_1 scaled by the
                            // same coefficient.
                            if (max > 0.0)
                            {
                                member_load_max.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * max_coeff, 0.0, null, null));
                                max *= max_coeff;
                            }
                            else if (max < 0.0)
                            {
                                member_load_max.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * min_coeff, 0.0, null, null));
                                max *= min_coeff;
                            }

                            if (min < 0.0)
                            {
                                member_load_min.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * max_coeff, 0.0, null, null));
                                min *= max_coeff;
                            }
                            else if (min > 0.0)
                            {
                                member_load_min.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * min_coeff, 0.0, null, null));
                                min *= min_coeff;
                            }

                            // When both bounds are zero at this point, the load is kept unscaled,
                            // and only in member_load_min.
                            if (max == 0.0 && min == 0.0)
                                member_load_min.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1, 0.0, null, null));
                        }
                    }
                    else
                    {
                        // Distributed load: its start and end become absolute positions along the
                        // macro and are merged with the polygon ordinates. Within each resulting
                        // segment, both the load and the polygon are then taken segment by
                        // segment.
                        double start = length_macro_start_elem + macro_lenght * load.distance_1;
                        double end = length_macro_start_elem + macro_lenght * load.distance_2;
                        var load_distances = new List<double>() { start, end };
                        var load_values = new List<double>() { load.value_1, load.value_2 };
                        var distances = MergeDistances(load_distances, ord_polygon);
                        // Item2 of found supplies the segment positions, which are used for both
                        // the skip test and the from/to range below.
                        var found = F.NajdiHodnoty(load_values, load_distances, distances, false);
                        var averages = GetSegmentAverages(distances, load_values, load_distances);
                        var areas = GetSegmentAreas(distances, polygon, ord_polygon);
                        // The effect of a segment is the polygon area times the mean load
                        // intensity; for example, area 2 with average 3 gives 6.
                        for (int p = 0; p < averages.Count; p++)
                        {
                            // Segments of zero or negative length, such as those at polygon jumps,
                            // contribute nothing and are skipped.
                            if (found[p].Item2 >= found[p + 1].Item2)
                                continue;

                            double effect = areas[p] * averages[p];
                            // Converts absolute positions back to fractions of the macro length.
                            // For example, a start offset of 2, a macro length of 10 and a
                            // position of 4.5 give 0.25.
                            double from = (found[p].Item2 - length_macro_start_elem) / macro_lenght;
                            double to = (found[p + 1].Item2 - length_macro_start_elem) / macro_lenght;
                            // Segments that begin before the load's own distance_1, beyond a 1e-06
                            // tolerance, are not counted.
                            if (load.distance_1 - from > 1e-06)
                                continue;

                            // A positive effect adds effect * max_coeff to max and effect *
                            // min_coeff to min; a negative effect swaps the two coefficients. The
                            // copied segment loads carry the same coefficient as the bound they
                            // belong to.
                            if (effect > 0.0)
                            {
                                max += effect * max_coeff;
                                min += effect * min_coeff;
                                if (add_to_LX)
                                {
                                    member_load_max.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * max_coeff, load.value_2 * max_coeff, from, to));
                                    member_load_min.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * min_coeff, load.value_2 * min_coeff, from, to));
                                }
                            }
                            else if (effect < 0.0)
                            {
                                max += effect * min_coeff;
                                min += effect * max_coeff;
                                if (add_to_LX)
                                {
                                    member_load_max.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * min_coeff, load.value_2 * min_coeff, from, to));
                                    member_load_min.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1 * max_coeff, load.value_2 * max_coeff, from, to));
                                }
                            }
                            else if (add_to_LX)
                            {
                                member_load_max.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1, load.value_2, from, to));
                                member_load_min.Add(new FileLX.MemberLoad.MemberLoadBase(load, load.value_1, load.value_2, from, to));
                            }
                        }
                    }

                    // Item1 accumulates the maximum and Item2 the minimum over all loads of the
                    // element.
                    ven.Item2 += min;
                    ven.Item1 += max;
                }
                else if (elem_id < load.element_number)
                    break;
            }
        }

        /// <summary>
        /// Process-wide static integers: an iteration count, per-group counts and negative ids.
        /// They are public and not readonly, so a change here is seen by every user in the process.
        /// In the nonlinearity group the ids run -1 to -3, which matches its count of 3.
        /// </summary>
        static class IntStr
        {
            public static int lin_phase_and_phased_sections_iterations = 100;

            public static int pocet_typyzovanych_prurezu_prutu = 1;
            public static int id_rigid_member_section = -1;

            public static int pocet_typyzovanych_prurezu_ploch = 1;
            public static int id_rigid_surface_section = -1;

            public static int pocet_typyzovanych_hingu = 1;
            public static int id_truss_hinge = -1;

            public static int pocet_typyzovanych_nelinearit = 3;
            public static int id_failure_in_compresion = -1;
            public static int id_failure_in_tension = -2;
            public static int id_buckling = -3;

            public static int id_tendon_prestressing = -4;
        }

        /// <summary>
        /// Json.NET resolver that omits properties whose serialized names are in the given set.
        /// Json.NET caches contracts per resolver instance, so one instance should not be reused
        /// with a different ignore set.
        /// </summary>
        public class IgnorePropsResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
        {
            private readonly HashSet<string> _propsToIgnore;

            public IgnorePropsResolver(IEnumerable<string> propNamesToIgnore)
            {
                // Case-insensitive comparison, so "Name" and "name" both drop the same property;
                // duplicate names collapse.
                _propsToIgnore = new HashSet<string>(propNamesToIgnore, StringComparer.OrdinalIgnoreCase);
            }

            protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
            {
                // The filter uses PropertyName, the name as it appears in the JSON after renaming
                // attributes, not the CLR member name.
                return base.CreateProperties(type, memberSerialization)
                    .Where(p => !_propsToIgnore.Contains(p.PropertyName))
                    .ToList();
            }
        }

        /// <summary>
        /// Pairs a VelkaData with a lazily built byte[][] snapshot produced by DeepCloneBuff.
        /// </summary>
        public class VD_data
        {
            /// <summary>
            /// Set by UpdateVdBuffer and cleared when the buffer is rebuilt or deleted.
            /// </summary>
            bool update = false;
            /// <summary>
            /// The lock is static, so reads, updates and deletes on all VD_data instances share one
            /// lock and never run concurrently.
            /// </summary>
            static object _Lock_update = new object();

            public VelkaData vd { get; private set; }

            byte[][] _vd_buffer { get; set; }
            public byte[][] vd_buffer
            {
                // Rebuilds the snapshot under the lock when it is marked stale or absent, so
                // concurrent readers wait for a single rebuild. Every caller gets the same array
                // reference until the next rebuild.
                get
                {
                    byte[][] b;
                    lock (_Lock_update)
                    {
                        if (update || _vd_buffer == null)
                        {
                            _vd_buffer = DeepCloneBuff(vd);
                            update = false;
                        }
                        b = _vd_buffer;
                    }
                    return b;
                }
                private set => _vd_buffer = value;
            }


            /// <summary>
            /// Private constructor: instances come only from CreateVD_dataWithoutBuffer.
            /// </summary>
            VD_data() { }

            /// <summary>
            /// After deletion the next vd_buffer read rebuilds the snapshot because it is null;
            /// clearing update avoids a second, redundant rebuild.
            /// </summary>
            public void DeleteBuffer()
            {
                lock (_Lock_update)
                {
                    update = false;
                    vd_buffer = null;
                }
            }

            /// <summary>
            /// No snapshot is built here; the first read of vd_buffer builds it.
            /// </summary>
            public static VD_data CreateVD_dataWithoutBuffer(VelkaData vd)
            {
                return new VD_data() { vd = vd, };
            }

            /// <summary>
            /// Is set state. Is not depended on vd_buffer.
            /// </summary>
            public void UpdateVdBuffer()
            {
                lock (_Lock_update)
                {
                    if (!update)
                    {
                        update = true;
                    }
                }
            }
        }
        #endregion

        [Serializable]
        public partial class Mesh
        {
            public Xyz xyz { get; private set; } // aktualni
            public Xyz xyz0 { get; private set; } // referencni
            public Mto mto { get; private set; }
            public Beams elem1d { get; private set; }
            public Lin lin { get; private set; }
            public Planes elem2d { get; private set; }
            public Solids elem3d { get; private set; }
            public RelmacrTable relmacr { get; private set; }
            public E1dc elem0d { get; private set; }
            public E2dw elem2d_thickness { get; private set; }
            public Sdc soilDepth { get; private set; }
            public Sdc soilDepthNodes { get; private set; }
            public Sds soilDepthSoilin { get; private set; }
            public Sds soilDepthSoilinNodes { get; private set; }
            public e_dimension dimension { get; private set; }

            /// <summary>
            /// Private constructor: a Mesh is obtained only through LoadMesh.
            /// </summary>
            Mesh() { }

            /// <summary>
            /// Returns null when the folder does not exist; otherwise it loads every table for the
            /// given name. Exceptions from the loaders and from the degenerate-element check
            /// propagate to the caller.
            /// </summary>
            public static Mesh LoadMesh(string folder, string name)
            {
                Mesh ret = null;
                if (!Directory.Exists(folder))
                    return ret;

                var mesh = new Mesh();

                // The dimension is read first because LoadXyz needs it.
                mesh.dimension = ReadDimension(folder, name);

                mesh.xyz = Xyz.LoadXyz(folder, name, mesh.dimension);
                // xyz0 comes from its own LoadXyz call rather than being assigned from xyz.
                mesh.xyz0 = Xyz.LoadXyz(folder, name, mesh.dimension);

                mesh.elem1d = Beams.LoadBeams(folder, name);
                mesh.lin = Lin.LoadLin(folder, name);
                mesh.elem2d = Planes.LoadPlanes(folder, name);
                mesh.elem3d = Solids.LoadSolids(folder, name);
                mesh.mto = Mto.LoadMto(folder, name);
                mesh.relmacr = RelmacrTable.LoadRelmacr(folder, name);
                mesh.elem0d = E1dc.LoadE1dc(folder, name);
                mesh.elem2d_thickness = E2dw.LoadE2dw(folder, name);
                mesh.soilDepth = Sdc.LoadSdc(folder, name, Sdc.e_data_type.elements);
                mesh.soilDepthNodes = Sdc.LoadSdc(folder, name, Sdc.e_data_type.nodes);
                mesh.soilDepthSoilin = Sds.LoadSds(folder, name, Sds.e_data_type.elements);
                mesh.soilDepthSoilinNodes = Sds.LoadSds(folder, name, Sds.e_data_type.nodes);
                CheckDegenerate1dElements(mesh);
                ret = mesh;

                return ret;
            }

            /// <summary>
            /// Throws for a 1d element whose start and end node are the same, unless the element is
            /// listed in mto.elem1dWith0d or is the only element of its macro.
            /// </summary>
            private static void CheckDegenerate1dElements(Mesh mesh)
            {
                // Nothing to check without 1d elements or without mto.
                if (mesh?.elem1d == null || mesh.mto == null || mesh.elem1d.count == 0)
                    return;

                HashSet<int> elementsWith0d = null;
                Dictionary<int, Mto.Macro1d> macro1dByElement = null;

                for (int i = 0; i < mesh.elem1d.count; i++)
                {
                    // Each beam row holds the start and end node ids, and the element id is the
                    // row index + 1.
                    int startNodeId = mesh.elem1d.beam[i, 0];
                    int endNodeId = mesh.elem1d.beam[i, 1];
                    // Rows with a node id below 1 or with distinct nodes are skipped.
                    if (startNodeId < 1 || startNodeId != endNodeId)
                        continue;

                    int elementId = i + 1;
                    // The set and the map below are built lazily, only when a degenerate row is
                    // found, and then reused for the remaining rows.
                    elementsWith0d ??= new HashSet<int>(mesh.mto.elem1dWith0d);
                    if (elementsWith0d.Contains(elementId))
                        continue;

                    // Maps each element id in a macro's inclusive firstElem..lastElem range to
                    // that macro.
                    Dictionary<int, Mto.Macro1d> RebuildMacro1dByElement()
                    {
                        var ret = new Dictionary<int, Mto.Macro1d>();
                        foreach (var macro in mesh.mto.macro1d.Values)
                            for (int element = macro.firstElem; element <= macro.lastElem; element++)
                                ret[element] = macro; // Last macro wins for shared elements.

                        return ret;
                    }

                    macro1dByElement ??= RebuildMacro1dByElement();

                    macro1dByElement.TryGetValue(elementId, out var macro);

                    // Allow a zero-length macro1d consisting of a single element.
                    if (macro != null && macro.firstElem == macro.lastElem)
                        continue;

                    // The message includes the macro and line when the element belongs to a macro.
                    throw new Exception(
                        "Degenerated 1d element in the mesh (1d element " + elementId
                        + ", same start and end node " + mesh.elem1d.beam[i, 0] + ")"
                        + (macro == null ? string.Empty : ", macro/member " + macro.macro + ", line " + macro.line)
                        + "! Zero length 1d element is allowed only as a declared 0d element.");
                }
            }

            /// <summary>
            /// Returns early when the MTO file is absent, or when it is empty and Mlink.IsSymbolic
            /// does not report it as symbolic; a symbolic path is read even if its length is zero.
            /// </summary>
            public static void TendonsHack(string folder, string name, VelkaData VD)
            {
                string path = Path.Combine(folder, name + ".MTO");
                if (!File.Exists(path) || !SolverMc.Mlink.IsSymbolic(path) && new FileInfo(path).Length == 0)
                    return;

                try
                {
                    var MTO1 = File.ReadAllLines(path).ToList();
                }
                catch (Exception e)
                {
                    // A read failure is rethrown with the path and the inner exception text.
                    throw new Exception("Unable to read file " + path + "\n" + e.ToString() + "\n");
                }
            }

            /// <summary>
            /// Returns two parallel lists: the from and to nodes of the contact elements behind
            /// release id, for 0d, 1d or 2d contacts.
            /// </summary>
            public (List<int> contNodesFrom, List<int> contNodesTo) GetContactNodes(int contDim, int id)
            {
                (List<int>, List<int>) ret;
                switch (contDim)
                {
                    case 0:
                        {
                            // The release id leads through relmacr.release_0d to a 1d macro; its
                            // first 0d element is used, or its last one if the first is 0.
                            relmacr.release_0d.TryGetValue(id, out var macroId);
                            var macro = mto.GetMacro1d(macroId);
                            var elemId = macro.firstElem;
                            var elemId0d = macro.first0dElem != 0 ? macro.first0dElem : macro.last0dElem;
                            // 0 means the macro has no 0d element.
                            if (elemId0d == 0)
                                throw new Exception($"Missing contact element in the mesh (1d element {elemId})!");

                            if (!elem0d.elements_0d_member.TryGetValue(elemId0d, out var e1dcData))
                                throw new Exception($"Missing 0d contact element in the mesh (0d element {elemId0d})!");
                            // A 0d contact yields exactly one from/to pair.
                            ret = (new List<int>(1) { e1dcData.from }, new List<int>(1) { e1dcData.to });
                            break;
                        }
                    case 1:
                        {
                            // 1d contact: the macro2d's inclusive first1dElem..last1dElem range
                            // indexes elements_0d_surface, and each entry adds one from/to pair.
                            relmacr.release_1d.TryGetValue(id, out var macroId);
                            mto.macro2d.TryGetValue(macroId, out var macro);
                            ret = (new List<int>(macro.last1dElem - macro.first1dElem + 1),
                                new List<int>(macro.last1dElem - macro.first1dElem + 1));
                            for (int i = macro.first1dElem; i < macro.last1dElem + 1; i++)
                            {
                                var e1dcData = elem0d.elements_0d_surface[i];
                                ret.Item1.Add(e1dcData.from);
                                ret.Item2.Add(e1dcData.to);
                            }
                            break;
                        }
                    case 2:
                        {
                            // 2d contact: same as the 1d case but through macro3d, and it also
                            // reads elements_0d_surface.
                            relmacr.release_2d.TryGetValue(id, out var macroId);
                            mto.macro3d.TryGetValue(macroId, out var macro);
                            ret = (new List<int>(macro.last1dElem - macro.first1dElem + 1),
                                new List<int>(macro.last1dElem - macro.first1dElem + 1));
                            for (int i = macro.first1dElem; i < macro.last1dElem + 1; i++)
                            {
                                var e1dcData = elem0d.elements_0d_surface[i];
                                ret.Item1.Add(e1dcData.from);
                                ret.Item2.Add(e1dcData.to);
                            }
                            break;
                        }
                    default:
                        throw new NotImplementedException($"Unsupported contact dimension = {contDim}.");
                }

                return ret;
            }

            /// <summary>
            /// Converts the distance to metres (Percentage multiplies by the total length, so 0.5
            /// is the midpoint) and clamps it to the end nodes. It returns false when no node id
            /// was found (0).
            /// </summary>
            public bool GetClosestNodeOnMemberLine(int member, double distance, distance_type distance_type, out int node)
            {
                node = 0;
                var nodes = GetMacro1dNodes(member, true);
                var lengths = GetMacro1dLenghts(member, true, true, false, false, null);
                var length = lengths.Sum();
                distance = distance_type switch
                {
                    distance_type.Percentage => distance * length,
                    distance_type.Meters => distance,
                    _ => throw new Exception("Unknown distance_type:\"" + distance_type.GetType().ToString() + "\"."),
                };

                if (distance <= 0)
                    node = nodes[0];
                else if (distance >= length)
                    node = nodes.Last();
                else
                {
                    double actual_dist = 0.0;
                    int len = lengths.Length;
                    // Walks the segments to the one containing the distance and takes its nearer
                    // end node, the start on a tie. For example, lengths {2, 3} at 3.8 give diffs
                    // -1.8 and 1.2, so nodes[2].
                    for (int i = 0; i < len; i++)
                    {
                        var act_start_dif = actual_dist - distance;
                        var act_end_dif = (actual_dist + lengths[i]) - distance;
                        if (act_start_dif <= 0 && 0 <= act_end_dif)
                        {
                            if (Math.Abs(act_start_dif) <= Math.Abs(act_end_dif))
                                node = nodes[i];
                            else
                            {
                                if (i == len)
                                    throw new Exception("Some problem.");
                                node = nodes[i + 1];
                            }

                            break;
                        }
                        else
                            actual_dist += lengths[i];
                    }
                }

                return node != 0;
            }

            public long GetTotalNodeElementConnectionsApprox()
            {
                // Estimate using fixed node counts per element from the comments below, plus the
                // count of extra 0d elements.
                return 0
                    + elem1d.count + // 1d elements
                    6 * elem2d.count + // 2d elements with 6 nodes
                    28 * elem3d.count + // 3d elements with 28 nodes max
                    elem0d.GetTotalCount() // additional 0d elements
                    ;
            }
        }
    }
}
