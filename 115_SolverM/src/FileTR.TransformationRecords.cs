using SolverMc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;
using TaskInfo = SolverM.MinorTask.TaskInfo;

namespace SolverM
{
    /// <summary>
    /// The transformation files of the elements, one record per element in id order, little-endian doubles:
    /// .BTRI 27 (frame, start and end eccentricity matrices, each 3x3 row-major), .BEC 6 (start and end
    /// offsets), .ETRI and .VTRI 9 (frame). .INTN holds the integrated nodes as JSON; .BTRC the relative
    /// eccentricities of section changes as .BTRI; .CTRE the contact frames changed by a geometric imperfection.
    /// </summary>
    public partial class FileTR
    {
        private const int BtriRecord = 27;

        /// <summary>Frame and eccentricities of a 1D element.</summary>
        [Serializable]
        public class BTRI
        {
            public double[] matrix_tr;
            public double[] matrix_ec_1;
            public double[] matrix_ec_2;
            public double[] ec_1;
            public double[] ec_2;

            public BTRI(double[] matrix_tr, double[] matrix_ec_1, double[] matrix_ec_2, double[] ec_1, double[] ec_2)
            {
                this.matrix_tr = matrix_tr;
                this.matrix_ec_1 = matrix_ec_1;
                this.matrix_ec_2 = matrix_ec_2;
                this.ec_1 = ec_1;
                this.ec_2 = ec_2;
            }

            /// <summary>The cross-product matrix [e]ₓ of the offset (row-major), transposed when asked; zero without one.</summary>
            public static double[] ConvertEccVectorToMatrix3D(double[] e, bool transpose)
            {
                if (e == null) return new double[9];
                double[] m = { 0, -e[2], e[1], e[2], 0, -e[0], -e[1], e[0], 0 };
                return transpose ? Functions.MatrixTransformation(m) : m;
            }

            internal double[] Record()
            {
                var r = new double[BtriRecord];
                Array.Copy(matrix_tr ?? new double[9], 0, r, 0, 9);
                Array.Copy(matrix_ec_1 ?? new double[9], 0, r, 9, 9);
                Array.Copy(matrix_ec_2 ?? new double[9], 0, r, 18, 9);
                return r;
            }

            /// <summary>The start and end offsets of the 1D elements (.BEC).</summary>
            public class ECC
            {
                private readonly Dictionary<int, (double[] Start, double[] End)> ecc = new();

                public ECC() { }

                public ECC(Dictionary<int, BTRI> beams)
                {
                    foreach (var b in beams)
                        ecc[b.Key] = (b.Value.ec_1, b.Value.ec_2);
                }

                public void ReadFileBec(string working_folder, string file)
                {
                    double[] all = ReadDoubles(Path.Combine(working_folder, file));
                    for (int i = 0; i + 6 <= all.Length; i += 6)
                        ecc[i / 6 + 1] = (all.Skip(i).Take(3).ToArray(), all.Skip(i + 3).Take(3).ToArray());
                }

                public (double[] Start, double[] End) GetEccOf1dElement(int elem)
                    => ecc.TryGetValue(elem, out var e) ? e : (null, null);
            }

            /// <summary>One member macro while its frames are built.</summary>
            public class El1d
            {
                public Member member;
                public VelkaData.Mesh mesh;
                public List<double> lenghts;
                public List<int> meshNodes;
                /// <summary>1 when the macro has a 0D element at that end.</summary>
                public int first;
                public int last;

                /// <summary>Builds the BTRI of every element of the macro between its 0D ends; ec holds a start and end offset per element.</summary>
                public void AddBtriOfMacro(List<(double[] ecc, coordinete_system coord)> ec, double angle, RotationByNode rot_node, (double[], double[])? rot_vector,
                    FortranFunctions.e_rotation_def axis, double[][] nodeFrames, ref Dictionary<int, BTRI> ven, VelkaData.Mesh.Mto.Macro1d macro)
                {
                    AddBtriOfElements(ven, mesh, lenghts, macro.firstElem, first, lenghts.Count - last, first, angle, ec, axis, rot_node, rot_vector, nodeFrames);
                }
            }
        }

        /// <summary>Frame of a 2D element.</summary>
        [Serializable]
        public class ETRI
        {
            public double[] matrix_tr;
            public ETRI(double[] matrix_tr) { this.matrix_tr = matrix_tr; }
        }

        /// <summary>Frame of a 3D element.</summary>
        [Serializable]
        public class VTRI
        {
            public double[] matrix_tr;
            public VTRI(double[] matrix_tr) { this.matrix_tr = matrix_tr; }
        }

        /// <summary>
        /// The contact frames a geometric imperfection turned (.CTRE): links (contact element, pool index) per
        /// dimension and the pool of 3x3 matrices. Layout: four link counts, the links as int pairs, the pool
        /// count, 9 doubles a matrix, then the 0D and 1D offsets: a count and (contact element, 6 doubles) each.
        /// </summary>
        public class CtreData
        {
            public List<Tuple<int, int>> Links0D = new();
            public List<Tuple<int, int>> Links1D = new();
            public List<Tuple<int, int>> Links2D = new();
            public List<Tuple<int, int>> Links3D = new();
            public List<double[]> MatrixPool = new();
            /// <summary>Offsets (start and end, 6 values) of contact elements, by contact element.</summary>
            public Dictionary<int, double[]> Ecc0D = new();
            public Dictionary<int, double[]> Ecc1D = new();
        }

        #region Reading

        private static double[] ReadDoubles(string path)
        {
            byte[] b = Functions.ReadBinaryFile(path, FileShare.ReadWrite);
            double[] r = new double[b.Length / 8];
            Buffer.BlockCopy(b, 0, r, 0, r.Length * 8);
            return r;
        }

        private static double[] Slice(byte[] content, int elem, int record, int count)
        {
            if (content == null || elem < 1 || (long)elem * record * 8 > content.Length) return new double[0];
            double[] r = new double[count];
            Buffer.BlockCopy(content, (elem - 1) * record * 8, r, 0, count * 8);
            return r;
        }

        /// <summary>Reads the transformation files of the task (name.BTRI&lt;ending&gt; ...). The .BEC and .INTN files are optional.</summary>
        public static FileTR Read(VelkaData VD, TaskInfo taskInfo, string ending)
        {
            var tr = new FileTR { model_type = (int)VD.globalStructureSettings.model };
            string folder = taskInfo.WorkingFolder, name = taskInfo.name;
            if (VD.mesh.elem1d?.count > 0)
                tr.ReadFileBtri(folder, name + ".BTRI" + ending, VD.mesh.elem1d.count);
            if (VD.mesh.elem2d?.count > 0)
                tr.ReadFileEtri(folder, name + ".ETRI" + ending, VD.mesh.elem2d.count);
            if (VD.mesh.elem3d?.count > 0)
                tr.ReadFileVtri(folder, name + ".VTRI" + ending);
            if (File.Exists(Path.Combine(folder, name + ".BEC")))
                tr.ReadFileBec(folder, name + ".BEC");
            if (File.Exists(Path.Combine(folder, name + ".INTN")))
                tr.ReadFileIntn(folder, name + ".INTN");
            return tr;
        }

        /// <summary>Frame, start and end eccentricity matrices of the 1D element (27 values), or an empty array.</summary>
        public double[] GetTrMatrixOf1dElement(int elem)
        {
            if (beam_trn.TryGetValue(elem, out var b)) return b.Record();
            return Slice(tr_1d_b, elem, BtriRecord, BtriRecord);
        }

        /// <summary>The frame of the 1D element (9 values), or an empty array.</summary>
        public double[] GetTrMatrixOf1dElementWithoutEcc(int elem)
        {
            if (beam_trn.TryGetValue(elem, out var b)) return b.matrix_tr;
            return Slice(tr_1d_b, elem, BtriRecord, 9);
        }

        /// <summary>The frame of the 2D element (9 values), or an empty array.</summary>
        public double[] GetTrMatrixOf2dElement(int elem)
        {
            if (elem_trn.TryGetValue(elem, out var e)) return e.matrix_tr;
            return Slice(tr_2d_b, elem, 9, 9);
        }

        #endregion

        #region Building

        /// <summary>The frames of all elements of the model.</summary>
        public static FileTR Create(TaskInfo taskInfo, VelkaData.model_type model, VelkaData VD)
        {
            var tr = new FileTR { model_type = (int)model };
            if (VD.mesh.elem1d?.count > 0)
                tr.beam_trn = CreateBTRI(VD.members, VD.mesh, VD);
            if (VD.mesh.elem2d?.count > 0)
                tr.elem_trn = CreateETRI(VD.surfaces, VD.mesh, model);
            if (VD.mesh.elem3d?.count > 0)
                tr.solid_trn = CreateVTRI(VD.mesh);
            tr.ecc = new BTRI.ECC(tr.beam_trn);
            tr.integrated_nodes = INTN.CreateINTN(taskInfo, VD, tr);
            return tr;
        }

        /// <summary>
        /// The frames of the 2D elements of a macro: z the normal of the element (from its diagonals), x its
        /// first edge turned about z by the element's axis angle (.E2DL, radians) when the mesh gives one.
        /// </summary>
        public static void CreateETRI(Dictionary<int, ETRI> elem_trn, VelkaData.Surfaces surfaces, VelkaData.Mesh mesh, VelkaData.Mesh.Mto.Macro2d macro, VelkaData.model_type model_type)
        {
            for (int e = macro.firstElem; e <= macro.lastElem; e++)
            {
                int n1 = mesh.elem2d.plane[e - 1, 0], n2 = mesh.elem2d.plane[e - 1, 1], n3 = mesh.elem2d.plane[e - 1, 2], n4 = mesh.elem2d.plane[e - 1, 3];
                double[] p1 = mesh.GetNodeCoordinate(n1, true), p2 = mesh.GetNodeCoordinate(n2, true), p3 = mesh.GetNodeCoordinate(n3, true);
                double[] p4 = n4 == n3 || n4 == 0 ? p1 : mesh.GetNodeCoordinate(n4, true);
                double[] z = n4 == n3 || n4 == 0 ? Functions.VectorSoucin(p1, p2, p3)
                    : Functions.VectorSoucin(Functions.CreateVectorAB(p1, p3), Functions.CreateVectorAB(p2, p4));
                z = Functions.Mathematical.NormVectorToOne(z);
                double[] x = Functions.CreateVectorAB(p1, p2);
                x = Functions.Mathematical.NormVectorToOne(Functions.CreateVectorAB(Functions.MultiplyVector(Functions.ScalarProduct(x, z), z), x));
                if (mesh.elem2d.rotation_axis_x.Length >= e && mesh.elem2d.rotation_axis_x[e - 1] != 0)
                    x = Functions.RodriguesRotateVector(x, z, mesh.elem2d.rotation_axis_x[e - 1] * 180 / Math.PI);
                double[] y = Functions.VectorSoucin(z, x);
                elem_trn[e] = new ETRI(new[] { x[0], x[1], x[2], y[0], y[1], y[2], z[0], z[1], z[2] });
            }
        }

        /// <summary>The frames of the 3D elements: the edge directions the mesh gives, else the global axes.</summary>
        public static Dictionary<int, VTRI> CreateVTRI(VelkaData.Mesh mesh)
        {
            var r = new Dictionary<int, VTRI>();
            var s = mesh.elem3d;
            for (int e = 1; e <= s.count; e++)
            {
                double[] x = { 1, 0, 0 }, y = { 0, 1, 0 };
                if (s.cos_axis_x.GetLength(0) >= e && s.cos_axis_y.GetLength(0) >= e)
                {
                    x = new[] { s.cos_axis_x[e - 1, 0], s.cos_axis_x[e - 1, 1], s.cos_axis_x[e - 1, 2] };
                    y = new[] { s.cos_axis_y[e - 1, 0], s.cos_axis_y[e - 1, 1], s.cos_axis_y[e - 1, 2] };
                }
                double[] z = Functions.VectorSoucin(x, y);
                r[e] = new VTRI(new[] { x[0], x[1], x[2], y[0], y[1], y[2], z[0], z[1], z[2] });
            }
            return r;
        }

        /// <summary>The relative eccentricities of section changes, or null when the model has none.</summary>
        public static FileTR CreateSectionChange(FileTR fileTR, FilPXDS filPXDS, VelkaData.model_type model, VelkaData VD)
        {
            var ven = CreateBTRC(fileTR, filPXDS, VD.mesh);
            return ven.Count == 0 ? null : new FileTR { beam_trn = ven, model_type = (int)model };
        }

        #endregion

        #region Writing

        private static byte[] ToBytes(IEnumerable<double> values)
        {
            double[] v = values.ToArray();
            byte[] b = new byte[v.Length * 8];
            Buffer.BlockCopy(v, 0, b, 0, b.Length);
            return b;
        }

        private static IEnumerable<double> Records<T>(Dictionary<int, T> items, Func<T, double[]> record, int size)
        {
            int count = items.Count == 0 ? 0 : items.Keys.Max();
            for (int e = 1; e <= count; e++)
            {
                double[] r = items.TryGetValue(e, out var item) ? record(item) : new double[size];
                foreach (double d in r) yield return d;
            }
        }

        private static double[] Ecc(double[] e) => e == null ? new double[3] : e;

        /// <summary>Adds the .BTRI, .BEC, .ETRI, .VTRI and .INTN files of tr to files.</summary>
        public static bool TryWrite(FileTR tr, VelkaData.model_type model, TaskInfo taskInfo, FilesMy files)
            => TryWrite(tr, model, taskInfo, files, false, string.Empty, true);

        /// <summary>
        /// Adds the transformation files to files, named name.EXT&lt;ending&gt;; with writeNow they are written at
        /// once to the working folder, and the integrated nodes only when asked.
        /// </summary>
        public static bool TryWrite(FileTR tr, VelkaData.model_type model, TaskInfo taskInfo, FilesMy files, bool writeNow, string ending, bool writeIntn)
        {
            if (tr == null) return false;
            var list = new List<FilesMy.File>
            {
                new FilesMy.File(taskInfo.name + ".BTRI" + ending, ToBytes(Records(tr.beam_trn, b => b.Record(), BtriRecord))),
                new FilesMy.File(taskInfo.name + ".BEC" + ending, ToBytes(Records(tr.beam_trn, b => Ecc(b.ec_1).Concat(Ecc(b.ec_2)).ToArray(), 6))),
                new FilesMy.File(taskInfo.name + ".ETRI" + ending, ToBytes(Records(tr.elem_trn, e => e.matrix_tr, 9))),
                new FilesMy.File(taskInfo.name + ".VTRI" + ending, ToBytes(Records(tr.solid_trn, e => e.matrix_tr, 9))),
            };
            if (writeIntn && tr.integrated_nodes != null && !tr.integrated_nodes.IsEmpty())
                list.Add(new FilesMy.File(taskInfo.name + ".INTN", tr.integrated_nodes.CreateFileContent()));
            if (writeNow)
                list.ForEach(f => f.Write(taskInfo.WorkingFolder));
            else
                files.AddRange(list);
            return true;
        }

        /// <summary>Adds the .BTRC file of the section changes; true with nothing to write.</summary>
        public static bool TryWriteSectionChange(FileTR sectionChange, VelkaData.model_type model, TaskInfo taskInfo, FilesMy files)
        {
            if (sectionChange == null) return true;
            files.AddFile(new FilesMy.File(taskInfo.name + ".BTRC", ToBytes(Records(sectionChange.beam_trn, b => b.Record(), BtriRecord))));
            return true;
        }

        /// <summary>Writes the .BTRI of the 1D elements that the hinges and section changes of the PXDS modified.</summary>
        public static bool TryWriteBtriExc(FilPXDS pxds, FileTR tr, VelkaData.model_type model, TaskInfo taskInfo, FilesMy files, string fileName)
        {
            files.AddFile(new FilesMy.File(fileName, ToBytes(Records(tr.beam_trn, b => b.Record(), BtriRecord))));
            return true;
        }

        #endregion

        #region Geometric imperfection

        /// <summary>
        /// The nodal displacements (rows of the mesh nodes; x, y, z) of the geometric deformation imperfections:
        /// level shifts interpolated along the level direction, and static deformations scaled to their reference
        /// value, each times its factor. Null without such an imperfection.
        /// </summary>
        public static double[,] BuildCombinedDeformationField(IEnumerable<VelkaData.Loads> loads, VelkaData.Mesh mesh, TaskInfo taskInfo)
        {
            int n = mesh.xyz?.count ?? 0;
            double[,] field = null;
            foreach (var load in loads)
            {
                var ic = load.imperfectionCase;
                for (int k = 0; k < ic.imp.Count; k++)
                {
                    double factor = ic.factors[k];
                    switch (ic.imp[k])
                    {
                        case ImperfectionDeformationTable t when t.method == Imperfection_base.imperfection_method.geometric && t.shifts?.Count > 0:
                            field ??= new double[n, 3];
                            var shifts = t.shifts.OrderBy(s => s.coordinate).ToList();
                            int axis = (int)t.direction % 3;
                            for (int i = 0; i < n; i++)
                            {
                                double c = mesh.GetNodeCoordinate(i + 1, true)[axis];
                                double[] s = LevelShift(shifts, c);
                                for (int j = 0; j < 3; j++) field[i, j] += factor * s[j];
                            }
                            break;
                        case ImperfectionDeformationStatic st when st.method == Imperfection_base.imperfection_method.geometric:
                            double[,] d = FemBase.ReadDeformation(taskInfo.RootWorkingFolder, taskInfo.name, new List<(int, double)> { (st.analysis, 1.0) }, new List<int> { -1 }, new List<int?> { null });
                            if (d == null) break;
                            field ??= new double[n, 3];
                            int dir = (int)st.value_direction % 3;
                            double reference = 0;
                            if (st.reference == ImperfectionDeformationStatic.e_reference.Node)
                                reference = d[st.node - 1, dir];
                            else
                                for (int i = 0; i < d.GetLength(0); i++)
                                    if (Math.Abs(d[i, dir]) > Math.Abs(reference)) reference = d[i, dir];
                            double scale = Math.Abs(reference) < 1e-300 ? 0 : st.value / reference;
                            for (int i = 0; i < Math.Min(n, d.GetLength(0)); i++)
                                for (int j = 0; j < Math.Min(3, d.GetLength(1)); j++)
                                    field[i, j] += factor * scale * d[i, j];
                            break;
                    }
                }
            }
            return field;
        }

        private static double[] LevelShift(List<ImperfectionDeformationTable.LevelShift> shifts, double c)
        {
            if (c <= shifts[0].coordinate) return new[] { shifts[0].shift_x, shifts[0].shift_y, shifts[0].shift_z };
            var last = shifts[^1];
            if (c >= last.coordinate) return new[] { last.shift_x, last.shift_y, last.shift_z };
            int i = shifts.FindIndex(s => s.coordinate > c);
            var a = shifts[i - 1];
            var b = shifts[i];
            double t = (c - a.coordinate) / (b.coordinate - a.coordinate);
            return new[] { a.shift_x + t * (b.shift_x - a.shift_x), a.shift_y + t * (b.shift_y - a.shift_y), a.shift_z + t * (b.shift_z - a.shift_z) };
        }

        /// <summary>Turns the frame of every 1D element by the rotation that carries its axis onto the axis of the displaced nodes.</summary>
        public static void CalculateRotationChange(double[,] deformation, VelkaData.Mesh mesh, FileTR tr, FilPXDS pxds, TaskInfo taskInfo)
        {
            for (int e = 1; e <= (mesh.elem1d?.count ?? 0); e++)
            {
                double[] t = tr.GetTrMatrixOf1dElementWithoutEcc(e);
                if (t.Length < 9) continue;
                int a = mesh.elem1d.beam[e - 1, 0], b = mesh.elem1d.beam[e - 1, 1];
                if (a < 1 || b < 1 || a > deformation.GetLength(0) || b > deformation.GetLength(0)) continue;
                double[] pa = mesh.GetNodeCoordinate(a, true), pb = mesh.GetNodeCoordinate(b, true);
                double[] x0 = Functions.CreateVectorAB(pa, pb);
                double[] x1 = new double[3];
                for (int j = 0; j < 3; j++) x1[j] = x0[j] + deformation[b - 1, j] - deformation[a - 1, j];
                double[] n = Functions.VectorSoucin(x0, x1);
                if (Functions.CalcLenghtOfVector(n) < 1e-15) continue;
                double[] r = Functions.Rodrigues(n, Functions.VectorAngle(x0, x1));
                Functions.TryMatrixTransformation(r, out double[] rt);
                Functions.TryMatrixMultiplication(t, rt, out double[] turned);
                if (tr.beam_trn.TryGetValue(e, out var btri))
                    btri.matrix_tr = turned;
                else
                {
                    double[] rec = tr.GetTrMatrixOf1dElement(e);
                    tr.beam_trn[e] = new BTRI(turned, rec.Skip(9).Take(9).ToArray(), rec.Skip(18).Take(9).ToArray(), null, null);
                }
            }
            tr.modified_1d = true;
        }

        /// <summary>Writes the contact frames of the PXDS data to name.CTRE.</summary>
        public static void CreateCTREFile(FilPXDS.BlockData data, TaskInfo taskInfo)
        {
            var ctre = new CtreData();
            void Add(List<Tuple<int, int>> links, int elem, double[] matrix)
            {
                links.Add(Tuple.Create(elem, ctre.MatrixPool.Count));
                ctre.MatrixPool.Add(matrix);
            }
            int line = -1;
            for (int i = 0; i < data.contact_0d.contact0d.Count; i++)
                if (data.contact_0d.contact0d[i].typ != FilePKON.Contact0D.Contact0dData.e_type.plastic_hinge && ++line < data.contact_0d.transformation_matrix.Count)
                    Add(ctre.Links0D, data.contact_0d.contact0d[i].elem_kont_id, data.contact_0d.transformation_matrix[line].matrix);
            for (int i = 0; i < Math.Min(data.contact_1d.contact1d.Count, data.contact_1d.transformation_matrix.Count); i++)
                Add(ctre.Links1D, data.contact_1d.contact1d[i].elem_kont_id, data.contact_1d.transformation_matrix[i].matrix);
            for (int i = 0; i < Math.Min(data.contact_2d.contact2d.Count, data.contact_2d.transformation_matrix.Count); i++)
                Add(ctre.Links2D, data.contact_2d.contact2d[i].elem_kont_id, data.contact_2d.transformation_matrix[i].matrix);
            for (int i = 0; i < Math.Min(data.contact_3d.contact3d.Count, data.contact_3d.transformation_matrix.Count); i++)
                Add(ctre.Links3D, data.contact_3d.contact3d[i].elem_kont_id, data.contact_3d.transformation_matrix[i].matrix);

            using var w = new BinaryWriter(new FileStream(Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".CTRE"), FileMode.Create, FileAccess.Write));
            var all = new[] { ctre.Links0D, ctre.Links1D, ctre.Links2D, ctre.Links3D };
            foreach (var l in all) w.Write(l.Count);
            foreach (var l in all)
                foreach (var t in l) { w.Write(t.Item1); w.Write(t.Item2); }
            w.Write(ctre.MatrixPool.Count);
            foreach (var m in ctre.MatrixPool)
                for (int j = 0; j < 9; j++) w.Write(j < m.Length ? m[j] : 0.0);
            foreach (var ecc in new[] { ctre.Ecc0D, ctre.Ecc1D })
            {
                w.Write(ecc.Count);
                foreach (var e in ecc)
                {
                    w.Write(e.Key);
                    for (int j = 0; j < 6; j++) w.Write(e.Value[j]);
                }
            }
        }

        /// <summary>Reads name.CTRE; false when it is missing or broken.</summary>
        public static bool TryReadCTRE(TaskInfo taskInfo, out CtreData data)
        {
            data = new CtreData();
            string path = Path.Combine(taskInfo.WorkingFolder, taskInfo.name + ".CTRE");
            if (!File.Exists(path)) return false;
            try
            {
                using var r = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                var all = new[] { data.Links0D, data.Links1D, data.Links2D, data.Links3D };
                int[] counts = all.Select(_ => r.ReadInt32()).ToArray();
                for (int k = 0; k < 4; k++)
                    for (int i = 0; i < counts[k]; i++)
                        all[k].Add(Tuple.Create(r.ReadInt32(), r.ReadInt32()));
                int pool = r.ReadInt32();
                for (int i = 0; i < pool; i++)
                    data.MatrixPool.Add(Enumerable.Range(0, 9).Select(_ => r.ReadDouble()).ToArray());
                foreach (var ecc in new[] { data.Ecc0D, data.Ecc1D })
                {
                    int count = r.ReadInt32();
                    for (int i = 0; i < count; i++)
                        ecc[r.ReadInt32()] = Enumerable.Range(0, 6).Select(_ => r.ReadDouble()).ToArray();
                }
                return true;
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }

        #endregion
    }
}
