using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolverMc;

namespace SolverM
{
    public partial class Input
    {
        /// <summary>
        /// name.GINX: the nodes the mesh generator integrated into elements of an independent mesh. Records, little
        /// endian: int node, int dimension of the element (1, 2, 3), int element, 3 doubles (offset of the node from
        /// the element, or its natural coordinates r, s, t), 3 doubles (natural coordinates, or the node's coordinates).
        /// </summary>
        public static class GINXfile
        {
            private const int Record = 12 + 48;

            /// <summary>
            /// Adds the records (creator: external) to data, the node of each to idx (node → elements) when given,
            /// only for the listed nodes when a list is given. A missing file is an error only when required.
            /// </summary>
            public static bool LoadGinxIndependentIntegrationData(string folder, string name, VelkaData.Mesh mesh,
                Dictionary<(int, int), (int, double, double, double, FileTR.INTN.e_creator, double[])> data, Dictionary<int, List<int>> idx, List<int> nodes, bool required)
            {
                string path = Path.Combine(folder, name + ".GINX");
                if (!File.Exists(path))
                {
                    if (required) throw new FileNotFoundException("Missing integration data of the independent mesh.", path);
                    return false;
                }
                byte[] b = Functions.ReadBinaryFile(path);
                for (int p = 0; p + Record <= b.Length; p += Record)
                {
                    int node = BitConverter.ToInt32(b, p), dim = BitConverter.ToInt32(b, p + 4), elem = BitConverter.ToInt32(b, p + 8);
                    if (nodes != null && !nodes.Contains(node)) continue;
                    double[] d = Enumerable.Range(0, 6).Select(i => BitConverter.ToDouble(b, p + 12 + 8 * i)).ToArray();
                    data[(node, dim)] = (elem, d[0], d[1], d[2], FileTR.INTN.e_creator.external, new[] { d[3], d[4], d[5] });
                    if (idx != null) FileTR.AddElementToNode(idx, node, elem);
                }
                return true;
            }
        }

        /// <summary>
        /// name.GIRDB: the integration levels of 1D elements of an independent mesh, for the mesh generator (genex_data)
        /// or the engine (backend_data). Layout: int call type, int count, then per level int element, double distance
        /// tolerance and the three Gauss point lists (int count, ints).
        /// </summary>
        public static class GIRDBfile
        {
            public enum e_call_type { genex_data = 0, backend_data = 1 }

            public static bool CreateGirdbFile(FilesMy files, VelkaData VD, MinorTask.TaskInfo taskInfo, e_call_type type)
            {
                var levels = VD.meshSettings?.independent_mesh?.refinement?.levels1dIntegration;
                if (levels == null || levels.Count == 0) return false;
                using var ms = new MemoryStream();
                using (var w = new BinaryWriter(ms))
                {
                    w.Write((int)type);
                    w.Write(levels.Count);
                    foreach (var level in levels)
                    {
                        w.Write(level.iel);
                        w.Write(level.g_dist_tol);
                        foreach (var list in new[] { level.igauss_1, level.igauss_2, level.igauss_3 })
                        {
                            w.Write(list?.Count ?? 0);
                            list?.ForEach(w.Write);
                        }
                    }
                }
                files.AddFile(new FilesMy.File(taskInfo.name + ".GIRDB", ms.ToArray()));
                return true;
            }
        }
    }
}
