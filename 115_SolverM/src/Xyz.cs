/*
 * Holds node coordinates as rows of a count-by-3 array, loaded from a binary file of packed
 * doubles with three per node in 3D and two otherwise. Files are found by folder and name, or, for
 * LoadXyz0, through the Mesh entry returned by AnalysesInfo. Nodes are read 1-based through
 * GetNodeXYZ and GetNodesXYZ, which always return three values each. ModifyXyz, Transform2D and
 * WriteToFileModifiedXyz change the coordinates in place, and the two write methods produce the
 * binary layout again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SolverMc;


namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Mesh
        {
            [Serializable]
            public class Xyz
            {
                /// <summary>
                /// Row i holds node i+1; there are always three columns, with z left 0 for
                /// two-dimensional data.
                /// </summary>
                public double[,] node { get; set; } = new double[0, 0];
                public int count { get; set; }
                /// <summary>
                /// Set only after a successful read; it decides how many values per node
                /// WriteToFile writes.
                /// </summary>
                e_dimension dimension { get; set; }

                public static Xyz LoadXyz(string folder, string name, e_dimension dimension)
                {
                    string file = Path.Combine(folder, name + ".XYZ");
                    return LoadXyz(file, dimension);
                }

                public static Xyz LoadXyz0(string rootFolder, string name, e_dimension dimension)
                {
                    var file = string.Empty;
                    // The file is looked up in the folder that AnInfo.TryLoadAnInfo returns for
                    // the Mesh entry named name; if the lookup fails, the method throws instead of
                    // returning an empty Xyz.
                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(rootFolder, SolverMc.AnalysesInfo.e_type.Mesh, name, (int?)null, out var mesh0AnInfo, false))
                    {
                        file = Path.Combine(mesh0AnInfo.folder, name + ".XYZ");
                    }
                    else
                    {
                        throw new Exception("Missing mesh!");
                    }
                    return LoadXyz(file, dimension);
                }

                public static Xyz LoadXyz(string file, e_dimension dimension)
                {
                    Xyz xyz = new Xyz();
                    // A missing or zero-length file gives an empty Xyz (count 0, a 0-by-0 array),
                    // not null.
                    if (!File.Exists(file) || (!Mlink.IsSymbolic(file) && new FileInfo(file).Length == 0))
                        return xyz;

                    var fileSize = (Mlink.IsSymbolic(file)) ? Mlink.GetFileSize(file) : new FileInfo(file).Length;
                    try
                    {
                        using (System.IO.BinaryReader reader = new System.IO.BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read)))
                        {
                            long countNodes = default(long);
                            long nodeDOF = 24;
                            if (dimension != e_dimension.three)
                                nodeDOF = 16;
                            // A node takes 24 bytes (three 8-byte doubles) in 3D and 16 otherwise,
                            // so a 48000-byte file holds 2000 nodes in 3D or 3000 in 2D; leftover
                            // bytes are dropped by the integer division.
                            countNodes = fileSize / nodeDOF;
                            xyz.count = Convert.ToInt32(countNodes);
                            // Three columns even in 2D; a new array is zero-filled, so z stays 0
                            // there.
                            xyz.node = new double[countNodes, 3L];
                            if (dimension == e_dimension.three)
                            {
                                for (long i = 0; i < countNodes; i++)
                                {
                                    // BinaryReader reads little-endian 8-byte doubles, filling
                                    // rows in file order.
                                    xyz.node[i, 0] = reader.ReadDouble();
                                    xyz.node[i, 1] = reader.ReadDouble();
                                    xyz.node[i, 2] = reader.ReadDouble();
                                }
                            }
                            else
                            {
                                for (long i = 0; i < countNodes; i++)
                                {
                                    xyz.node[i, 0] = reader.ReadDouble();
                                    xyz.node[i, 1] = reader.ReadDouble();
                                }
                            }
                            xyz.dimension = dimension;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unable to read file " + file + "\n" + ex.ToString() + "\n");
                    }

                    return xyz;
                }

                public void ModifyXyz(double[,] def)
                {
                    // Adds a per-node displacement to all three columns in place; def must have
                    // exactly count rows, else it throws, and at least three columns.
                    int countNodes = def.GetUpperBound(0) + 1;
                    if (countNodes != this.count)
                        throw new Exception("Wrong number of elements for XYZ modification.");

                    for (int i = 0; i < countNodes; i++)
                    {
                        for (int j = 0; j < 3; j++)
                            node[i, j] += def[i, j];
                    }
                }

                public Xyz DeepClone()
                {
                    // Array.Clone of a double[,] copies the values, so the clone's coordinates are
                    // independent of this instance.
                    return new Xyz() { count = this.count, dimension = this.dimension, node = (double[,])this.node.Clone() };
                }

                public void Transform2D(double alfa)
                {
                    // Rotates x-y counterclockwise about the origin by alfa radians, leaving z
                    // unchanged; alfa = π/2 sends (1,0) to (0,1). Both new values are computed
                    // before either is stored, because each needs the old x and y.
                    double cos = Math.Cos(alfa);
                    double sin = Math.Sin(alfa);
                    for (int i = 0; i < count; i++)
                    {
                        double new0 = cos * node[i, 0] - sin * node[i, 1];
                        double new1 = sin * node[i, 0] + cos * node[i, 1];
                        node[i, 0] = new0;
                        node[i, 1] = new1;
                    }
                }

                public void WriteToFileModifiedXyz(string filePath, double[,] def)
                {
                    // Writes node+def for three columns per node, and += also stores the sum in
                    // node, so afterwards this instance holds the modified coordinates and a
                    // second call adds def again.
                    int countNodes = def.GetUpperBound(0) + 1;
                    if (countNodes != this.count)
                        throw new Exception("Wrong number of elements for XYZ modification.");

                    if (File.Exists(filePath))
                        File.Delete(filePath);

                    using (BinaryWriter writer = new BinaryWriter(File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read)))
                    {
                        for (int i = 0; i < countNodes; i++)
                        {
                            for (int j = 0; j < 3; j++)
                                writer.Write(node[i, j] += def[i, j]);
                        }
                    }
                }

                public void WriteToFile(string filePath)
                {
                    if (File.Exists(filePath))
                        File.Delete(filePath);

                    // Writes (int)dimension values per node, row by row, so the file is count
                    // times that times 8 bytes long.
                    int dimens = (int)dimension;
                    using (BinaryWriter writer = new BinaryWriter(File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read)))
                    {
                        for (int i = 0; i < count; i++)
                        {
                            for (int j = 0; j < dimens; j++)
                            {
                                writer.Write(node[i, j]);
                            }
                        }
                    }
                }

                /// <summary>
                /// node_id is 1 based!!!
                /// </summary>
                public double[] GetNodeXYZ(int node_id)
                {
                    double[] xyz = new double[3];
                    // A double[,] is stored row-major, so node_id's row begins (node_id-1)*3
                    // doubles in; node_id 3 starts at byte 48 and 24 bytes are copied. node_id 0
                    // gives a negative offset, and BlockCopy throws.
                    Buffer.BlockCopy(this.node, (node_id - 1) * (3) * sizeof(double), xyz, 0, 3 * sizeof(double));
                    return xyz;
                }

                /// <summary>
                /// node_id is 1 based!!!
                /// </summary>
                public double[] GetNodesXYZ(List<int> node_id)
                {
                    // Concatenates three values per id in list order, so ids [4,2] give node 4's
                    // x,y,z followed by node 2's.
                    double[] xyz = new double[3 * node_id.Count];
                    int i = 0;
                    foreach (var id in node_id)
                    {
                        Buffer.BlockCopy(this.node, (id - 1) * (3) * sizeof(double), xyz, i * (3) * sizeof(double), 3 * sizeof(double));
                        i++;
                    }
                    return xyz;
                }
            }
        }
    }
}
