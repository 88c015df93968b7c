/*
 * Gathers nodal deformations and heat or seepage values, writes and reads the nodal tables of the
 * LX file, and adds load cases together. Deformation and physic contributions are first collected
 * per node in averaging objects through AddDeformationInNode and AddPhysicInNode. The
 * Fill…FromAverage methods then move the results into the final tables and empty the collecting
 * dictionaries, so they belong after all Add calls of a batch. Each writer notes the stream
 * position before its records and sets the TAB and POC header slots only when it wrote at least
 * one record. Each reader walks the byte array from the stored offset for the stored count, and
 * each combiner adds factor-scaled values into a result table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    /// <summary>
    /// The nodal tables of the LX file. Each table starts at the offset its TAB header slot gets and holds the
    /// count of records its POC slot gets, little-endian: loads, masses and deformations int node (or, for a
    /// deformation, the support record), int component, double value; eccentric loads int node, int component,
    /// int load, ndim doubles of the offset, double value; heat and seepage int node, int position, int count
    /// and the doubles; pore pressures int node, double value.
    /// </summary>
    public partial class FileLX
    {
        public partial class NodalLoad
        {
            /// <summary>
            /// Values that several entities (nodes, lines, surfaces) put on one node and component: each entity's
            /// contributions add up, and the entities are then averaged (a deformation is one state, not a sum).
            /// </summary>
            [Serializable]
            public class DeformationSumOfAverages
            {
                /// <summary>
                /// One entry per entity, keyed by its kind and id, holding the running sum of that
                /// entity's contributions.
                /// </summary>
                public Dictionary<(int kind, int id), double> entities { get; private set; } = new();

                /// <summary>
                /// Starts the entity's sum or adds to it. Example: node entity (0,5) adds 2 then 3,
                /// giving 5; line entity (1,7) adds 1; Value is then (5 + 1) / 2 = 3.
                /// </summary>
                public void Add(int kind, int id, double value)
                    => entities[(kind, id)] = entities.TryGetValue((kind, id), out double old) ? old + value : value;

                /// <summary>
                /// Zero when no entity has contributed.
                /// </summary>
                public double Value => entities.Count == 0 ? 0 : entities.Values.Average();
            }

            /// <summary>
            /// Heat and seepage values on a node: temperatures and pressures (states) are averaged over the
            /// entities, fluxes add up.
            /// </summary>
            [Serializable]
            public class PhysicSumOfAverages
            {
                /// <summary>
                /// Fixed at construction; it decides whether Value sums or averages the entities.
                /// </summary>
                public def_type type { get; private set; }
                /// <summary>
                /// One running sum per entity, keyed by its dimension and id.
                /// </summary>
                public Dictionary<(int dim, int id), double> entities { get; private set; } = new();

                public PhysicSumOfAverages(def_type type) { this.type = type; }

                public void Add(int dim, int id, double value)
                    => entities[(dim, id)] = entities.TryGetValue((dim, id), out double old) ? old + value : value;

                /// <summary>
                /// Only the two flux types sum. Example: entities holding 20 and 30 give 50 for
                /// thermal_flux but 25 for thermal, fluid or any other type.
                /// </summary>
                public double Value => entities.Count == 0 ? 0
                    : type == def_type.thermal_flux || type == def_type.fluid_flux ? entities.Values.Sum() : entities.Values.Average();
            }

            public partial class NodalLoadBase
            {
                /// <summary>A deformation the entity (kind 0 node, 1 line, 2 surface; id) imposes on the node's component; added is the separate additional set.</summary>
                public static void AddDeformationInNode(FileSUPX supx, int kind, int entity_id, int node, int component, double value, FileLX lx, (int, int) load_case, bool added = false)
                {
                    // The additional set is gathered apart so it can reach its own table. Only the
                    // first item of load_case goes into the key.
                    var dic = added ? lx.nodal_deformation_average_add_dic : lx.nodal_deformation_average_dic;
                    var key = (node, component, load_case.Item1);
                    // The gatherer is created on the first contribution for this node, component
                    // and load case.
                    if (!dic.TryGetValue(key, out var sum)) dic.Add(key, sum = new DeformationSumOfAverages());
                    sum.Add(kind, entity_id, value);
                }

                /// <summary>A heat or seepage value the entity (dim, id) puts on the node at the position.</summary>
                public static void AddPhysicInNode(def_type type, int dim, int entity_id, int node, int position, double value, FileLX lx, (int, int) load_case)
                {
                    // Any def_type other than the four mapped ones has no dictionary, so its value
                    // is dropped without notice.
                    var dic = PhysicAverages(lx, type);
                    if (dic == null) return;
                    // Unlike deformations, the key holds no load case, only node and position.
                    var key = (node, position);
                    if (!dic.TryGetValue(key, out var sum)) dic.Add(key, sum = new PhysicSumOfAverages(type));
                    sum.Add(dim, entity_id, value);
                }

                /// <summary>
                /// Maps each of the four physic types to its gathering dictionary in lx.
                /// </summary>
                private static SortedDictionary<(int, int), PhysicSumOfAverages> PhysicAverages(FileLX lx, def_type type) => type switch
                {
                    def_type.thermal => lx.nodal_thermal_average_dic,
                    def_type.thermal_flux => lx.nodal_thermal_flux_average_dic,
                    def_type.fluid => lx.nodal_fluid_average_dic,
                    def_type.fluid_flux => lx.nodal_fluid_flux_average_dic,
                    _ => null,
                };

                /// <summary>Moves the gathered deformations onto the support records of their nodes; true when there were any.</summary>
                public static bool FillNodalDeformationFromAverage(FileLX lx, FileSUPX supx)
                {
                    bool any = false;
                    // The main set goes to nodal_load_deformation and the additional set to
                    // nodal_load_deformation_add, each handled the same way.
                    foreach (var (dic, target) in new[] { (lx.nodal_deformation_average_dic, lx.nodal_load_deformation), (lx.nodal_deformation_average_add_dic, lx.nodal_load_deformation_add) })
                    {
                        foreach (var item in dic)
                        {
                            // The support record index that supx gives for node and component
                            // becomes the table key in place of the node. The load-case item of
                            // the key is not used here.
                            int index = supx.FindIndexForDef(0, 0, item.Key.Item1, item.Key.Item2, def_type.deformation);
                            // Only the combined value leaves the gatherer: summed per entity, then
                            // averaged over entities.
                            AddValue(index, item.Key.Item2, item.Value.Value, target);
                            any = true;
                        }
                        // Emptied so that a later call does not write the same values again.
                        dic.Clear();
                    }
                    return any;
                }

                /// <summary>Moves the gathered heat and seepage values into the nodal tables (key node and position); true when there were any.</summary>
                public static bool FillNodalPhysicFromAverage(FileLX lx, FileSUPX supx)
                {
                    bool any = false;
                    foreach (def_type type in new[] { def_type.thermal, def_type.thermal_flux, def_type.fluid, def_type.fluid_flux })
                    {
                        var dic = PhysicAverages(lx, type);
                        // Any type other than the first three falls to the fluid-flux table; only
                        // the four listed types reach this switch.
                        var target = type switch
                        {
                            def_type.thermal => lx.nodal_load_thermal,
                            def_type.thermal_flux => lx.nodal_load_thermal_flux,
                            def_type.fluid => lx.nodal_load_fluid,
                            _ => lx.nodal_load_fluid_flux,
                        };
                        foreach (var item in dic)
                        {
                            var key = Tuple.Create(item.Key.Item1, item.Key.Item2);
                            // When the key already exists, the value is added to the first element
                            // of its list only.
                            if (target.TryGetValue(key, out var list)) list[0] += item.Value.Value;
                            else target.Add(key, new List<double> { item.Value.Value });
                            any = true;
                        }
                        dic.Clear();
                    }
                    return any;
                }

                /// <summary>
                /// Adds the six values (forces then moments, or deformations) at each node: a deformation goes on the
                /// node's support record for the component, a force or mass on the node. A rotation turns the values
                /// from its local axes into the global ones.
                /// </summary>
                public static void FillOrAddNodalLoadFMD(LoadType type, FileSUPX supx, SortedDictionary<Tuple<int, int>, double> load, VelkaData.Rotation rotation,
                    double[] eccentricity, List<int> nodes, double[] values, VelkaData.Mesh mesh, FileTR fileTR, VelkaData.direction? direction,
                    VelkaData.projection? projection, double[] axis, int first_component)
                {
                    // The array is cloned so that rotating it leaves the caller's array unchanged.
                    double[] v = (double[])values.Clone();
                    if (rotation != null)
                    {
                        // Forces (the first three values) and moments (the next three) are turned
                        // separately by the same matrix. With a rotation, values past the sixth
                        // are dropped.
                        double[] r = rotation.AssignRotationMatrixArray(true);
                        double[] f = SolverMc.Functions.MatrixXVector(r, v.Take(3).ToArray());
                        double[] m = SolverMc.Functions.MatrixXVector(r, v.Skip(3).Take(3).ToArray());
                        v = f.Concat(m).ToArray();
                    }
                    foreach (int node in nodes)
                        for (int j = 0; j < v.Length; j++)
                        {
                            // Zero components are skipped, so they add no record.
                            if (v[j] == 0) continue;
                            // Components count from first_component + 1. Example: first_component
                            // 0 and j = 4 give component 5.
                            int component = first_component + j + 1;
                            // A deformation is keyed by the support record of node and component;
                            // a force or mass is keyed by the node itself.
                            int key = type == LoadType.Deformation ? supx.FindIndexForDef(0, 0, node, component, def_type.deformation) : node;
                            AddValue(key, component, v[j], load);
                        }
                }
            }

            #region Writing

            /// <summary>
            /// Only records where the table's records will begin; the header is set later in End.
            /// </summary>
            private static void Start(BinaryWriter br, ref int[] header_array, int tab, out long start) => start = br.BaseStream.Position;

            private static void End(ref int[] header_array, int tab, int poc, long start, int count)
            {
                // An empty table leaves both header slots unchanged. The offset is stored as an
                // int, so the stream position has to fit in one.
                if (count == 0) return;
                header_array[tab] = (int)start;
                header_array[poc] = count;
            }

            /// <summary>Writes the loads; masses and dampers (absolute) as magnitudes; zero values left out when asked.</summary>
            public static void WriteNodalLoad(BinaryWriter br, ref int[] header_array, int tab, int poc, SortedDictionary<Tuple<int, int>, double> load, bool absolute,
                VelkaData.model_type model_type, bool skip_zero = false)
            {
                Start(br, ref header_array, tab, out long start);
                int count = 0;
                // A null table writes nothing and, through End, leaves the header unchanged.
                foreach (var item in load ?? new())
                {
                    if (skip_zero && item.Value == 0) continue;
                    br.Write(item.Key.Item1);
                    br.Write(item.Key.Item2);
                    // Example: with absolute, a value of -3.5 is written as 3.5.
                    br.Write(absolute ? Math.Abs(item.Value) : item.Value);
                    count++;
                }
                End(ref header_array, tab, poc, start, count);
            }

            /// <summary>
            /// Deformations keep their sign, and zero values are written.
            /// </summary>
            public static void WriteNodalLoadDeformation(BinaryWriter br, ref int[] header_array, int tab, int poc, SortedDictionary<Tuple<int, int>, double> load, VelkaData.model_type model_type)
                => WriteNodalLoad(br, ref header_array, tab, poc, load, false, model_type);

            public static void WriteNodalEccLoad(BinaryWriter br, ref int[] header_array, int tab, int poc, SortedDictionary<Tuple<int, int, int>, (double[], double)> load, bool absolute,
                VelkaData.model_type model_type, int ndim)
            {
                Start(br, ref header_array, tab, out long start);
                int count = 0;
                foreach (var item in load ?? new())
                {
                    br.Write(item.Key.Item1);
                    br.Write(item.Key.Item2);
                    br.Write(item.Key.Item3);
                    // The offset is padded with zeros up to ndim or cut at ndim, so each record
                    // takes 12 + 8·ndim + 8 bytes.
                    for (int i = 0; i < ndim; i++) br.Write(item.Value.Item1 != null && i < item.Value.Item1.Length ? item.Value.Item1[i] : 0.0);
                    br.Write(absolute ? Math.Abs(item.Value.Item2) : item.Value.Item2);
                    count++;
                }
                End(ref header_array, tab, poc, start, count);
            }

            /// <summary>Writes heat or seepage values; fix_bug leaves out nodes without values.</summary>
            public static void WriteNodalLoadPhysic(BinaryWriter br, ref int[] header_array, int tab, int poc, SortedDictionary<Tuple<int, int>, List<double>> load,
                VelkaData.model_type model_type, bool absolute, bool fix_bug = false)
            {
                Start(br, ref header_array, tab, out long start);
                int count = 0;
                foreach (var item in load ?? new())
                {
                    // Without fix_bug, a null or empty list still writes a record whose count is
                    // 0.
                    if (fix_bug && (item.Value == null || item.Value.Count == 0)) continue;
                    br.Write(item.Key.Item1);
                    br.Write(item.Key.Item2);
                    // The count is written before the values so that the reader can tell where the
                    // record ends.
                    br.Write(item.Value?.Count ?? 0);
                    item.Value?.ForEach(x => br.Write(absolute ? Math.Abs(x) : x));
                    count++;
                }
                End(ref header_array, tab, poc, start, count);
            }

            public static void WriteNodalLoadPore(BinaryWriter br, ref int[] header_array, int tab, int poc, SortedDictionary<int, double> load)
            {
                Start(br, ref header_array, tab, out long start);
                int count = 0;
                foreach (var item in load ?? new())
                {
                    br.Write(item.Key);
                    br.Write(item.Value);
                    count++;
                }
                End(ref header_array, tab, poc, start, count);
            }

            #endregion

            #region Reading

            /// <summary>
            /// adress is the byte offset of the table and n its record count. Each record takes 16
            /// bytes: int node, int component and double value.
            /// </summary>
            public static void ReadNodalLoad(byte[] array, int adress, int n, SortedDictionary<Tuple<int, int>, double> load)
            {
                int index = adress;
                for (int j = 0; j < n; j++)
                {
                    int node = BitConverter.ToInt32(array, index); index += 4;
                    int component = BitConverter.ToInt32(array, index); index += 4;
                    double value = BitConverter.ToDouble(array, index); index += 8;
                    NodalLoadBase.AddValue(node, component, value, load);
                }
            }

            public static void ReadNodalEccLoad(byte[] array, int adress, int n, SortedDictionary<Tuple<int, int, int>, (double[], double)> load, int ndim)
            {
                int index = adress;
                for (int j = 0; j < n; j++)
                {
                    // The three key ints are read at +0, +4 and +8, and ndim offset doubles follow
                    // them.
                    var key = Tuple.Create(BitConverter.ToInt32(array, index), BitConverter.ToInt32(array, index + 4), BitConverter.ToInt32(array, index + 8));
                    index += 12;
                    double[] ecc = new double[ndim];
                    for (int i = 0; i < ndim; i++, index += 8) ecc[i] = BitConverter.ToDouble(array, index);
                    double value = BitConverter.ToDouble(array, index); index += 8;
                    // A later record with the same key replaces the earlier one.
                    load[key] = (ecc, value);
                }
            }

            private static void ReadNodalLoadPhysic(byte[] array, int adress, int n, SortedDictionary<Tuple<int, int>, List<double>> load)
            {
                int index = adress;
                for (int j = 0; j < n; j++)
                {
                    var key = Tuple.Create(BitConverter.ToInt32(array, index), BitConverter.ToInt32(array, index + 4));
                    // The record length varies, 12 + 8·count bytes, so index has to follow each
                    // count exactly.
                    int count = BitConverter.ToInt32(array, index + 8);
                    index += 12;
                    var values = new List<double>(count);
                    for (int i = 0; i < count; i++, index += 8) values.Add(BitConverter.ToDouble(array, index));
                    // An existing key is replaced rather than added to.
                    load[key] = values;
                }
            }

            public static void ReadNodalLoadHeat(byte[] array, int adress, int n, SortedDictionary<Tuple<int, int>, List<double>> load) => ReadNodalLoadPhysic(array, adress, n, load);

            public static void ReadNodalLoadFluid(byte[] array, int adress, int n, SortedDictionary<Tuple<int, int>, List<double>> load) => ReadNodalLoadPhysic(array, adress, n, load);

            public static void ReadNodalLoadPore(byte[] array, int adress, int n, SortedDictionary<int, double> load)
            {
                int index = adress;
                for (int j = 0; j < n; j++)
                {
                    // Each pore record takes 12 bytes: int node at +0 and double value at +4.
                    int node = BitConverter.ToInt32(array, index);
                    load[node] = BitConverter.ToDouble(array, index + 4);
                    index += 12;
                }
            }

            #endregion

            #region Combining

            /// <summary>
            /// Each input value is scaled by factor before it is added into result.
            /// </summary>
            public static void CombinateNodalLoad(double factor, SortedDictionary<Tuple<int, int>, double> input, SortedDictionary<Tuple<int, int>, double> result)
            {
                foreach (var item in input ?? new())
                    NodalLoadBase.AddValue(item.Key.Item1, item.Key.Item2, item.Value * factor, result);
            }

            /// <summary>Eccentric loads are kept apart by their key; the values of one key add up, the offset is the first one's.</summary>
            public static void CombinateNodalEccLoad(double factor, SortedDictionary<Tuple<int, int, int>, (double[], double)> input, SortedDictionary<Tuple<int, int, int>, (double[], double)> result)
            {
                foreach (var item in input ?? new())
                    result[item.Key] = result.TryGetValue(item.Key, out var old) ? (old.Item1, old.Item2 + factor * item.Value.Item2) : (item.Value.Item1, factor * item.Value.Item2);
            }

            private static void CombinateNodalLoadPhysic(double factor, SortedDictionary<Tuple<int, int>, List<double>> input, SortedDictionary<Tuple<int, int>, List<double>> result)
            {
                foreach (var item in input ?? new())
                {
                    // A key missing from result starts as an empty list.
                    if (!result.TryGetValue(item.Key, out var list)) result.Add(item.Key, list = new List<double>());
                    for (int i = 0; i < item.Value.Count; i++)
                    {
                        // A longer input list extends the result. Example: result [1] and input
                        // [2, 3] with factor 2 give [5, 6].
                        if (i < list.Count) list[i] += factor * item.Value[i];
                        else list.Add(factor * item.Value[i]);
                    }
                }
            }

            public static void CombinateNodalLoadHeat(double factor, SortedDictionary<Tuple<int, int>, List<double>> input, SortedDictionary<Tuple<int, int>, List<double>> result)
                => CombinateNodalLoadPhysic(factor, input, result);

            public static void CombinateNodalLoadFluid(double factor, SortedDictionary<Tuple<int, int>, List<double>> input, SortedDictionary<Tuple<int, int>, List<double>> result)
                => CombinateNodalLoadPhysic(factor, input, result);

            #endregion
        }
    }
}
