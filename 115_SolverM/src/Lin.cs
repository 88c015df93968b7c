/*
 * Reads a whitespace-separated .LIN text file into a Lin and answers queries on the node lists it
 * holds. Each record starts with a tag. LI records become entries in lines, indexed through
 * line_table. CL records go into columns, keyed by their id. CU numbers are collected into the
 * curves set. Lines with no tag continue the last open record, until a non-numeric token or
 * another tag ends it. GetNodesOnLine hands out copies of stored lines. GetLenghtLineParts
 * measures consecutive node pairs through the mesh, treating zero entries as gaps, and
 * GetLenghtSberna spreads such segment lengths onto the nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SolverMc;




namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Mesh
        {
            [Serializable]
            public class Lin
            {
                /// <summary>
                /// Remembers which record kind the numbers being read belong to, so untagged
                /// continuation lines are appended to the last LI, CL or CU record.
                /// </summary>
                enum typ
                {
                    NONE, LI, CL, CU
                }

                /// <summary>
                /// obsahuje indexy na line a columns
                /// </summary>
                public Dictionary<int, int> line_table { get; set; } = new();
                /// <summary>
                /// list of list of nodes representing lines (1 based)
                /// </summary>
                public List<List<int>> lines { get; set; } = new();
                /// <summary>
                /// Unlike lines, keyed directly by the id written after CL, so no separate index
                /// table is needed.
                /// </summary>
                public Dictionary<int, List<int>> columns { get; set; } = new();
                /// <summary>
                /// strucsny index krivkovych operatorov (iba cez index v inp)
                /// </summary>
                public HashSet<int> curves { get; set; } = new();

                /*
                LI Line Identifikátor Node_1 Node_2 … Node_20

                LI 0 0 3 17 4 0 0 1 5 18 9 0 0 2 6 19 14 0 0        70 61 52 43 53 62 71 80 79 78 77 68 59 50 49 64 74 84 82 81
                20        
                */
                public static Lin LoadLin(string folder, string name)
                {
                    // lin stays null until the whole file has been parsed, so a missing file, or a
                    // zero-length one that Mlink.IsSymbolic does not report, returns null rather
                    // than an empty Lin.
                    Lin lin = null;
                    var def = typ.NONE;
                    Lin _lin = new();

                    string file = Path.Combine(folder, name + ".LIN");
                    if (!File.Exists(file) || (!Mlink.IsSymbolic(file) && new FileInfo(file).Length == 0))
                        return lin;
                    try
                    {
                        int id;
                        int idxFirstNode = 0;
                        int idxAfterLastNode = 0;
                        bool isNext = false;
                        int listId = 0;
                        using (StreamReader sr = new StreamReader(File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read)))
                        {
                            while (!sr.EndOfStream)
                            {
                                // An empty separator array splits on any whitespace, and
                                // RemoveEmptyEntries drops runs of spaces, so "LI 7  1 2" gives
                                // ["LI","7","1","2"]; a blank line gives an empty array and is
                                // skipped.
                                string[] named = sr.ReadLine().Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                if (named.Length == 0)
                                    continue;

                                switch (named[0])
                                {
                                    case "LI":
                                        listId = 0;
                                        if (int.TryParse(named[1], out id))
                                        {
                                            // Maps the id to the position of the list added next,
                                            // e.g. the third LI record gets index 2; a repeated id
                                            // makes Dictionary.Add throw, which reaches the catch
                                            // below.
                                            _lin.line_table.Add(id, _lin.lines.Count);
                                            // Node numbers start after the tag and the id.
                                            idxFirstNode = 2;
                                            idxAfterLastNode = named.Length;
                                            _lin.lines.Add(new List<int>());
                                            listId = _lin.lines.Count - 1;
                                            isNext = true;
                                            def = typ.LI;
                                        }
                                        else
                                            isNext = false;
                                        break;

                                    case "CL":
                                        listId = 0;
                                        if (int.TryParse(named[1], out id))
                                        {
                                            _lin.columns.Add(id, new List<int>());
                                            idxFirstNode = 2;
                                            idxAfterLastNode = named.Length;
                                            // Here listId is the CL id itself, used as the columns
                                            // key in the loop below rather than as a list
                                            // position.
                                            listId = id;
                                            isNext = true;
                                            def = typ.CL;
                                        }
                                        else
                                            isNext = false;
                                        break;

                                    case "CU":
                                        if (int.TryParse(named[1], out id))
                                        {
                                            // Starting at index 1 puts the number right after CU
                                            // into curves as well; the HashSet drops repeats.
                                            idxFirstNode = 1;
                                            idxAfterLastNode = named.Length;
                                            isNext = true;
                                            def = typ.CU;
                                        }
                                        else
                                            isNext = false;
                                        break;
                                    // These tags end the current record, so numeric lines after
                                    // them are not taken as continuations.
                                    case "PO":
                                    case "TO":
                                    case "CB":
                                    case "LM":
                                    case "FR":
                                    case "B":
                                    case "M":
                                        isNext = false;
                                        break;

                                    // An untagged line continues the open record from its first
                                    // token; if that token is not a number the loop below closes
                                    // the record. With isNext false such a line is ignored.
                                    default:
                                        if (isNext)
                                        {
                                            idxFirstNode = 0;
                                            idxAfterLastNode = named.Length;
                                        }
                                        break;

                                }
                                if (isNext)
                                {


                                    // Each number goes to the list chosen by def; zeros are kept,
                                    // and GetLenghtLineParts reads them as gaps.
                                    for (int i = idxFirstNode; i < idxAfterLastNode; i++)
                                    {
                                        if (int.TryParse(named[i], out id))
                                        {
                                            switch (def)
                                            {
                                                case typ.LI:
                                                    _lin.lines[listId].Add(id);
                                                    break;
                                                case typ.CL:
                                                    _lin.columns[listId].Add(id);
                                                    break;
                                                case typ.CU:
                                                    _lin.curves.Add(id);
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // A non-numeric token closes the record: the rest of
                                            // this line and any later untagged lines are skipped
                                            // until the next LI, CL or CU.
                                            isNext = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        lin = _lin;
                    }
                    catch (Exception ex)
                    {
                        // Any failure is rethrown with the file path and the inner exception text,
                        // and the partly filled _lin is dropped.
                        throw new Exception("Unable to read file " + file + "\n" + ex.ToString() + "\n");
                    }

                    return lin;
                }

                /// <summary>
                /// Returns a copy, so callers such as OrientedAreaFromPolygon can reverse it or
                /// strip zeros without changing the stored line; an unknown id gives an empty list.
                /// </summary>
                public List<int> GetNodesOnLine(int lineId)
                {
                    List<int> res;
                    if (line_table.TryGetValue(lineId, out int line_index))
                    {
                        res = new List<int>(lines[line_index]);
                    }
                    else
                    {
                        res = new List<int>();
                    }
                    return res;
                }
                /// <summary>
                /// Turns n segment lengths into n+1 node shares, each node taking half of each
                /// adjacent segment. Open, [2,4,6] gives [1,3,5,3]. Closed, both end entries get
                /// 2/2+6/2 = 4, giving [4,3,5,4]. An empty array makes First() throw.
                /// </summary>
                public double[] GetLenghtSberna(double[] lenght_line_part, bool close_line)
                {
                    int count = lenght_line_part.Length;
                    double[] length = new double[count + 1];
                    if (close_line == false)
                    {
                        length[0] = lenght_line_part.First() / 2;
                        length[count] = lenght_line_part.Last() / 2;
                    }
                    else
                    {
                        length[0] = lenght_line_part.First() / 2 + lenght_line_part.Last() / 2;
                        length[count] = lenght_line_part.First() / 2 + lenght_line_part.Last() / 2;
                    }
                    for (int i = 0; i < count - 1; i++)
                    {
                        length[i + 1] = lenght_line_part[i] / 2 + lenght_line_part[i + 1] / 2;
                    }
                    return length;
                }

                public int AddLine(int? id, List<int> nodes)
                {
                    // With no id, the new id is one above the largest key, so an empty line_table
                    // makes Max() throw; the nodes list is stored as passed, not copied.
                    int lineId = id.HasValue ? id.Value : line_table.Keys.Max() + 1;
                    lines.Add(nodes);
                    line_table.Add(lineId, lines.Count - 1);
                    return lineId;
                }
                /// <summary>
                /// Returns one length per consecutive node pair, so n nodes give n-1 values, each
                /// measured by mesh.CalcDistanceXYZ with the axis flags and useOrigMesh passed
                /// through. An unknown line id gives an empty node list, rozmer -1, and the array
                /// allocation then throws.
                /// </summary>
                public double[] GetLenghtLineParts(int lineId, Mesh mesh, bool x = true, bool y = true, bool z = true, bool useOrigMesh = true, bool skip_space = true)
                {
                    List<int> nodesIds = this.GetNodesOnLine(lineId);
                    int rozmer = nodesIds.Count - 1;
                    double[] partsLength = new double[rozmer];
                    for (int i = 0; i < rozmer; i++)
                    {
                        if (nodesIds[i] == 0 || nodesIds[i + 1] == 0)
                        {
                            // With skip_space, every segment touching a zero is 0. Otherwise the
                            // whole span of a gap is put on the segment that leaves the last real
                            // node, so nodes [5,0,0,8] give [dist(5,8),0,0].
                            if (skip_space)
                                partsLength[i] = 0;
                            else if (nodesIds[i] == 0)
                            {
                                // The gap length is already counted at the first segment of the
                                // gap, so the remaining gap segments are 0.
                                partsLength[i] = 0;
                            }
                            else
                            if (nodesIds[i + 1] == 0)
                            {
                                // Scans forward for the first non-zero node after the gap; if
                                // there is none, the segment stays 0.
                                for (int j = i; j < rozmer; j++)
                                {
                                    if (nodesIds[j + 1] != 0)
                                    {
                                        partsLength[i] = mesh.CalcDistanceXYZ(nodesIds[i], nodesIds[j + 1], x, y, z, useOrigMesh, null);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            partsLength[i] = mesh.CalcDistanceXYZ(nodesIds[i], nodesIds[i + 1], x, y, z, useOrigMesh, null);
                        }
                    }

                    return partsLength;
                }
            }
        }
    }
}
