using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    /// <summary>
    /// The supports file (.SUPX): one record per supported node and component. Layout, little-endian: the
    /// header (64 ints, see <see cref="Header.e_ix"/>), the case name (32 ASCII bytes), the support records at
    /// SPX_SUP_TAB (SPX_SUP_POC of them; int index, node, NPAR, ISUR, ITYP, KSUPP, double CSPRING, int type),
    /// then the transformation matrices at SPX_TR_TAB (SPX_TR_POC of them, 9 doubles each).
    /// </summary>
    [Serializable]
    public class FileSUPX
    {
        public class Header
        {
            public enum e_ix
            {
                SPX_VERSION = 0,
                SPX_NODES = 1,
                SPX_SUP_TAB = 2,
                SPX_SUP_POC = 3,
                SPX_SUP_ADD_POC = 4,
                SPX_TR_TAB = 5,
                SPX_TR_POC = 6,
                SPX_MODEL = 7,
            }

            public const int Size = 64;
            public const int Version = 1;
        }

        /// <summary>
        /// A support of one node in one component. NPAR is the component (1..6 displacements and rotations, 7
        /// warping), ISUR the transformation matrix (1-based, 0 for the global axes), ITYP 0 linear and 1
        /// nonlinear, KSUPP 0 fixed (an imposed deformation acts on it) and 1 a spring of stiffness CSPRING.
        /// Supports added by the program (type other than None) follow the model's own.
        /// </summary>
        [Serializable]
        public class Data
        {
            public enum type_add { None = 0, ImposedDeformation = 1, Geotechnical2dModel = 2, Soilin = 3, Pasternak = 4 }

            public int index { get; set; }
            public int node_id { get; set; }
            public int NPAR { get; set; }
            public int ISUR { get; set; }
            public int ITYP { get; set; }
            public int KSUPP { get; set; }
            public double CSPRING { get; set; }
            public type_add type { get; set; }

            /// <summary>Scales the spring stiffness.</summary>
            public void CspringCoef(double factor) => CSPRING *= factor;
        }

        public int[] header_array { get; private set; } = new int[Header.Size];
        public List<Data> support { get; private set; } = new();
        public List<double[]> transformation { get; private set; } = new();

        private void Add(int node, int npar, int isur, int ityp, int ksupp, double c, Data.type_add type)
            => support.Add(new Data { index = support.Count + 1, node_id = node, NPAR = npar, ISUR = isur, ITYP = ityp, KSUPP = ksupp, CSPRING = c, type = type });

        /// <summary>The 1-based number of the transformation matrix, added when new; 0 for none.</summary>
        private int Transformation(double[] matrix)
        {
            if (matrix == null) return 0;
            int i = transformation.FindIndex(m => Functions.CompareTwoArrays(m, matrix, 1e-12));
            if (i >= 0) return i + 1;
            transformation.Add(matrix);
            return transformation.Count;
        }

        /// <summary>The matrix of a transformation number, or null for 0 or an unknown number.</summary>
        public double[] GetTransformationMatrixByValue(int isur) => isur > 0 && isur <= transformation.Count ? transformation[isur - 1] : null;

        private static int Component(direction d) => d switch
        {
            direction.x => 1,
            direction.y => 2,
            direction.z => 3,
            direction.phi_x => 4,
            direction.phi_y => 5,
            direction.phi_z => 6,
            direction.dof_7 => 7,
            _ => 0,
        };

        /// <summary>Adds the components of a support at a node; a spring's stiffness is multiplied by factor (the length a line support carries at the node).</summary>
        private void AddComponents(int node, List<Spring_base> components, int isur, double factor)
        {
            foreach (var s in components)
            {
                int npar = Component(s.direction);
                if (npar == 0 || s.stav == Spring_base.e_stav.Off || s is not Spring_linear l) continue;
                bool nonlinear = s is Spring_nonlinear;
                if (l.rigid == true)
                    Add(node, npar, isur, nonlinear ? 1 : 0, 0, 0, Data.type_add.None);
                else if (!double.IsNaN(l.c) && (l.c != 0 || nonlinear))
                    Add(node, npar, isur, nonlinear ? 1 : 0, 1, l.c * (l.multiplier ?? 1) * (s.modified ?? 1) * factor, Data.type_add.None);
            }
        }

        /// <summary>
        /// The supports of the model for the task: nodal supports at their nodes, line supports at the mesh nodes
        /// on their lines (springs times the length each node carries), in the support's rotation when it has
        /// one; the supports of the previous run are carried over by the caller.
        /// </summary>
        public static bool TryCreate(AnalysisTask task, MinorTask.TaskInfo taskInfo, FilesMy files, int indexTask, VelkaData VD, HeaderFile header,
            bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis, List<Loads> loads, Dictionary<(int material_id, int? layerId), int> list_material_viscosity_id,
            FileSUPX oldSup, out FileSUPX supx,
            ref SortedDictionary<Tuple<int, int>, double> tmp_new_sys, ref SortedDictionary<Tuple<int, int>, double> tmp_old_sys,
            ref SortedDictionary<Tuple<int, int, int>, double> tmp_old_beam, ref SortedDictionary<Tuple<int, int, int>, double> tmp_new_finl,
            Dictionary<int, (double min, double max)> geotechNodesInfo)
        {
            supx = new FileSUPX();
            supx.header_array[(int)Header.e_ix.SPX_NODES] = header?.number_nodes ?? VD.mesh.xyz?.count ?? 0;
            supx.header_array[(int)Header.e_ix.SPX_MODEL] = (int)VD.globalStructureSettings.model;
            foreach (var ns in VD.supports.nodal_support.Values)
            {
                int isur = supx.Transformation(ns.rotation?.AssignRotationMatrixArray(false));
                foreach (int node in ns.GetNodesIds())
                    supx.AddComponents(node, ns.components, isur, 1);
            }
            foreach (var ls in VD.supports.line_support.Values)
            {
                int isur = supx.Transformation(ls.rotation?.AssignRotationMatrixArray(false));
                foreach (var (lineId, _) in ls.line)
                {
                    var nodes = VD.mesh.lin.GetNodesOnLine(lineId);
                    if (nodes.Count == 0) continue;
                    bool closed = nodes.First() == nodes.Last();
                    if (closed) nodes = nodes.Take(nodes.Count - 1).ToList();
                    double[] lengths = VD.mesh.lin.GetLenghtSberna(VD.mesh.lin.GetLenghtLineParts(lineId, VD.mesh, true, true, true, true, true), closed);
                    for (int i = 0; i < nodes.Count; i++)
                        supx.AddComponents(nodes[i], ls.components, isur, i < lengths.Length ? lengths[i] : 0);
                }
            }
            return true;
        }

        /// <summary>Fixes the nodes (of a minimum-curvature region) in z, the component the ordinates are imposed on.</summary>
        public static bool TryCreate(List<int> nodes, HeaderFile header, bool global_axis_down, out FileSUPX supx)
        {
            supx = new FileSUPX();
            supx.header_array[(int)Header.e_ix.SPX_NODES] = header?.number_nodes ?? 0;
            foreach (int node in nodes ?? new List<int>())
                supx.Add(node, 3, 0, 0, 0, 0, Data.type_add.None);
            return nodes != null;
        }

        /// <summary>
        /// The record that carries a deformation imposed on the node's component: its fixed support, or a fixed
        /// support added for it. Components beyond the displacements (heat, seepage) go on the node itself.
        /// </summary>
        public int FindIndexForDef(int kind, int entity_id, int node, int component, FileLX.def_type type)
        {
            if (type != FileLX.def_type.deformation) return node;
            var s = support.FirstOrDefault(x => x.node_id == node && x.NPAR == component && x.KSUPP == 0);
            if (s != null) return s.index;
            Add(node, component, 0, 0, 0, 0, Data.type_add.ImposedDeformation);
            return support.Count;
        }

        #region Soil springs at the edges

        /// <summary>
        /// The springs the soil around a slab on a two-parameter foundation puts on its free edges: √(C1·C2) per
        /// length, times the length each edge node carries, in z. Only the given lines when some are chosen.
        /// </summary>
        private static void AddEdgeSprings(FileSUPX supx, Dictionary<int, (List<FileSP.Dataa>, int)> margin_elem, FileSP0 fileSP0,
            Dictionary<int, Dictionary<int, double>> line_nodes, List<int> lines, Data.type_add type, HashSet<int> added)
        {
            var springs = new SortedDictionary<int, double>();
            foreach (var (elem, (edges, _)) in margin_elem)
            {
                FileSP0.Data d = fileSP0.elem_stiffness_soil.TryGetValue(elem, out var e) ? e
                    : elem - 1 < fileSP0.stiffness_soil.Count ? fileSP0.stiffness_soil[elem - 1] : null;
                if (d == null) continue;
                double k = Math.Sqrt(Math.Max(0, d.C1 * 0.5 * (d.C2x + d.C2y)));
                foreach (var edge in edges)
                {
                    if (edge.sousedi || edge.line_id == 0 || (lines?.Count > 0 && !lines.Contains(edge.line_id))) continue;
                    if (!line_nodes.TryGetValue(edge.line_id, out var lengths)) continue;
                    foreach (int node in new[] { edge.node_1, edge.node_2 })
                        if (lengths.TryGetValue(node, out double l))
                            springs[node] = Math.Max(springs.TryGetValue(node, out double old) ? old : 0, k * l);
                }
            }
            foreach (var s in springs)
            {
                supx.Add(s.Key, 3, 0, 0, 1, s.Value, type);
                added?.Add(s.Key);
            }
            supx.header_array[(int)Header.e_ix.SPX_SUP_ADD_POC] = supx.support.Count(x => x.type != Data.type_add.None);
        }

        public static bool TryAddSoilinSupports(ref FileSUPX supx, FileSUPX supx_orig, FileSSTIF fileSSTIF, VelkaData.Mesh mesh, Dictionary<int, (List<FileSP.Dataa>, int)> margin_elem,
            FileSP0 fileSP0, Dictionary<int, Dictionary<int, double>> list_data, bool spread, List<int> line_id_manual_selection)
        {
            if (fileSP0 == null) return false;
            AddEdgeSprings(supx, margin_elem, fileSP0, list_data, line_id_manual_selection, Data.type_add.Soilin, fileSSTIF?.support_node_add_suboil);
            return true;
        }

        public static bool TryAddPasternakSupports(ref FileSUPX supx, VelkaData.Mesh mesh, FileSP0 fileSP0, Dictionary<int, (List<FileSP.Dataa>, int)> margin_elem,
            List<(int, double)> node_angle, Dictionary<int, Dictionary<int, double>> line_id_node_sberna, bool spread)
        {
            if (fileSP0 == null) return false;
            AddEdgeSprings(supx, margin_elem, fileSP0, line_id_node_sberna, null, Data.type_add.Pasternak, null);
            return true;
        }

        #endregion

        #region File

        /// <summary>Adds the file to files (named fileName under the folder); set is the caller's file set.</summary>
        public static bool TryWrite(FileSUPX supx, string folder, string fileName, string casename, FilesMy files, int set = 0)
        {
            if (supx == null) return false;
            using var ms = new MemoryStream();
            using (var w = new BinaryWriter(ms))
            {
                int[] h = supx.header_array;
                h[(int)Header.e_ix.SPX_VERSION] = Header.Version;
                w.Seek(Header.Size * 4, SeekOrigin.Begin);
                w.Write(Encoding.ASCII.GetBytes((casename ?? string.Empty).PadRight(32).Substring(0, 32)));
                h[(int)Header.e_ix.SPX_SUP_TAB] = (int)w.BaseStream.Position;
                h[(int)Header.e_ix.SPX_SUP_POC] = supx.support.Count;
                h[(int)Header.e_ix.SPX_SUP_ADD_POC] = supx.support.Count(x => x.type != Data.type_add.None);
                foreach (var s in supx.support)
                {
                    w.Write(s.index); w.Write(s.node_id); w.Write(s.NPAR); w.Write(s.ISUR); w.Write(s.ITYP); w.Write(s.KSUPP);
                    w.Write(s.CSPRING);
                    w.Write((int)s.type);
                }
                h[(int)Header.e_ix.SPX_TR_TAB] = (int)w.BaseStream.Position;
                h[(int)Header.e_ix.SPX_TR_POC] = supx.transformation.Count;
                foreach (var m in supx.transformation)
                    for (int i = 0; i < 9; i++) w.Write(m[i]);
                w.Seek(0, SeekOrigin.Begin);
                foreach (int v in h) w.Write(v);
            }
            var file = new FilesMy.File(Path.IsPathRooted(fileName) ? fileName : Path.Combine(folder, fileName), ms.ToArray());
            if (files != null) files.AddFile(file);
            else file.Write(folder);
            return true;
        }

        public static bool TryRead(string path, out FileSUPX supx)
        {
            supx = null;
            if (!File.Exists(path)) return false;
            try
            {
                byte[] b = Functions.ReadBinaryFile(path);
                var r = new FileSUPX();
                for (int i = 0; i < Header.Size; i++) r.header_array[i] = BitConverter.ToInt32(b, 4 * i);
                int p = r.header_array[(int)Header.e_ix.SPX_SUP_TAB];
                for (int i = 0; i < r.header_array[(int)Header.e_ix.SPX_SUP_POC]; i++, p += 36)
                    r.support.Add(new Data
                    {
                        index = BitConverter.ToInt32(b, p), node_id = BitConverter.ToInt32(b, p + 4), NPAR = BitConverter.ToInt32(b, p + 8), ISUR = BitConverter.ToInt32(b, p + 12),
                        ITYP = BitConverter.ToInt32(b, p + 16), KSUPP = BitConverter.ToInt32(b, p + 20), CSPRING = BitConverter.ToDouble(b, p + 24), type = (Data.type_add)BitConverter.ToInt32(b, p + 32),
                    });
                p = r.header_array[(int)Header.e_ix.SPX_TR_TAB];
                for (int i = 0; i < r.header_array[(int)Header.e_ix.SPX_TR_POC]; i++, p += 72)
                    r.transformation.Add(Enumerable.Range(0, 9).Select(j => BitConverter.ToDouble(b, p + 8 * j)).ToArray());
                supx = r;
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        #endregion
    }
}
