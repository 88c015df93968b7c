/*
 * Builds the model's lines from XML input and indexes them by id. The Lines constructors pass each
 * XML line through ConvertLine, which picks a Line subclass from the runtime type and records
 * cut-line ids. Each line's id is mapped to its position in the list for lookups. Static helpers
 * walk the mesh nodes of a sequence of lines: one joins them into a single oriented node list, and
 * the other gives each node-to-node segment a quaternion built from that line's rotation
 * definition. Line holds resolved node references, extra node ids, integrated ids and a
 * Rotation1d.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using static SolverMi.XML;
using static SolverMc.Functions;
using System.Dynamic;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Owns every Line of a model in input order and indexes them by id.
        /// </summary>
        [Serializable]
        public class Lines
        {
            /// <summary>
            /// A line's position in this list equals the index stored in lineIds and passed to
            /// ConvertLine as the line's ix.
            /// </summary>
            public List<Line> line { get; private set; } = new List<Line>();

            /// <summary>
            /// Maps a line id to its position in line. Dictionary.Add throws on a repeated id, so
            /// ids in the input must be unique.
            /// </summary>
            private Dictionary<int, int> lineIds { get; set; } = new Dictionary<int, int>();

            /// <summary>
            /// Ids of lines built from cut_line entries, filled by ConvertLine.
            /// </summary>
            public HashSet<int> cutLines { get; private set; } = new HashSet<int>();

            public Lines()
            {
            }

            /// <summary>
            /// An empty or absent line array is allowed unless a mesh-generation or analysis task
            /// is present. In that case construction throws before any line is built.
            /// </summary>
            public Lines(ref solver_input SI, ref VelkaData VD)
            {
                if (SI.structure?.lines == null || SI.structure?.lines.Length < 1)
                {
                    if (SI.tasks.Any(x => x is task_mesh_generation || x is task_analysis))
                        throw new Exception("Solver does not support model without at least one line.");
                }

                if (SI.structure?.lines!=null)
                {
                    int l = SI.structure.lines.Length;
                    for (int i = 0; i < l; i++)
                    {
                        line.Add(ConvertLine(SI.structure.lines[i], VD.nodes, i, cutLines));
                        // line[i] is the line just added, because the list starts empty and grows
                        // by one per iteration.
                        lineIds.Add(line[i].id, i);
                    }
                }
            }

            /// <summary>
            /// Builds from a bare array with no task check. lines must not be null, and node_YZ is
            /// forwarded to each line constructor.
            /// </summary>
            public Lines(line_base[] lines, Nodes nodes, bool node_YZ = false)
            {
                int l = lines.Length;

                for (int i = 0; i < l; i++)
                {
                    line.Add(ConvertLine(lines[i], nodes, i, cutLines, node_YZ));
                    lineIds.Add(line[i].id, i);
                }
            }

            /// <summary>
            /// Dispatches on the XML runtime type. Arc, circle, poly and single lines receive the
            /// base-typed reference; the others receive their typed pattern variable. i becomes the
            /// line's index. CutLine gets no node_YZ, and its id is recorded only when cutLines is
            /// not null. Types that are not listed throw.
            /// </summary>
            public static Line ConvertLine(line_base line, Nodes nodes, int i, HashSet<int> cutLines, bool node_YZ = false)
            {
                Line LL;
                switch (line)
                {
                    case SolverMi.XML.arc_line _:
                        LL = new Arc_line(ref line, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.B_spline_line _r:
                        LL = new B_spline_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.bezier_spline_line _r:
                        LL = new Bezier_spline_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.circle_line _:
                        LL = new Circle_line(ref line, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.conical_line _r:
                        LL = new Conical_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.inter_section_line _r:
                        LL = new Inter_section_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.local_cubic_spline_line _r:
                        LL = new Local_cubic_spline_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.nurbs_line _r:
                        LL = new Nurbs_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.on_surface_line _r:
                        LL = new On_surface_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.poly_line _:
                        LL = new Poly_line(ref line, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.single_line _:
                        LL = new Straight_line(ref line, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.spline_line _r:
                        LL = new Spline_line(ref _r, nodes, i, node_YZ);
                        break;

                    case SolverMi.XML.traject_line _r:
                        LL = new Traject_line(ref _r, nodes, i, node_YZ);
                        break;
                    case SolverMi.XML.duplicate_line _r:
                        LL = new Duplicated_line(ref _r, nodes, i, node_YZ);
                        break;
                    case SolverMi.XML.cut_line _r:
                        LL = new CutLine(_r, nodes, i);
                        if (cutLines != null)
                            cutLines.Add(LL.id);
                        break;
                    default:
                        throw new Exception("Unknown line type \"" + line.GetType().ToString() + "\"!");
                }
                return LL;
            }

            /// <summary>
            /// Does the same lookup as GetLineById but returns the index; a missing id throws.
            /// </summary>
            private int IdToIxLine(int i)
            {
                if (lineIds.TryGetValue(i, out int index))
                { return index; }
                else
                    throw new Exception("Line with ID=\"" + i.ToString() + "\" was not found!");
            }

            public Line GetLineById(int i)
            {
                if (lineIds.TryGetValue(i, out int index))
                {
                    return line[index];
                }
                else
                    throw new Exception("Line with ID=\"" + i.ToString() + "\" was not found!");
            }

            /// <summary>
            /// Lookup that does not throw: on a miss it returns false and line is null.
            /// </summary>
            public bool TryGetLineById(int i, out Line line)
            {
                line = null;
                bool b= lineIds.TryGetValue(i, out int index);
                if (b)
                {
                    line = this.line[index];
                }
                return b;
            }

            /// <summary>
            /// Definition nodes come first, then nodes lying on the line. Ids that appear in both
            /// are kept twice.
            /// </summary>
            public static List<int> GetNodesDefinedOnLine(Line line)
            {
                List<int> nodes = new List<int>();
                for (int j = 0; j < line.node.Count; j++)
                    nodes.Add(line.node[j].id);
                for (int j = 0; j < line.node_on_line.Count; j++)
                    nodes.Add(line.node_on_line[j].id);
                return nodes;
            }

            /// <summary>
            /// The new line's ix is the current count, so it matches its position. The id must not
            /// already be in lineIds.
            /// </summary>
            public void AddLine(int id, List<Node> nodes)
            {
                int index = line.Count;
                line.Add(new Line(id, index, nodes));
                lineIds.Add(id, index);
            }

            /// <summary>
            /// Collects mesh node ids along the given lines in sequence. From the second line on, a
            /// line whose first mesh node differs from the last collected node is reversed.
            /// Example: nodes [1,2,3] then [5,4,3]; 3 differs from 5, so the second becomes [3,4,5]
            /// and the result is [1,2,3,3,4,5], with the shared node kept twice. Lines with no mesh
            /// nodes add nothing.
            /// </summary>
            public static List<int> GetNodeFromSurfaceOrOpen(Line[] line_objekt, Mesh mesh, bool reverse_list)
            {
                List<int> node_list = new List<int>();
                List<int> sNodes;

                List<int> nodesFromSurface = new List<int>();
                for (int j = 0; j < line_objekt.Length; j++)
                {
                    // node_list only records line ids, so that Last() yields the current line's
                    // id.
                    node_list.Add(line_objekt[j].id);
                    sNodes = mesh.lin.GetNodesOnLine(node_list.Last());
                    if (sNodes.Count > 0)
                    {
                        if (j != 0 && nodesFromSurface.Count > 0 && (nodesFromSurface.Last() != sNodes[0]))
                        {
                            sNodes.Reverse();
                        }

                        for (int n = 0; n < sNodes.Count; n++)
                        {
                            nodesFromSurface.Add(sNodes[n]);
                        }
                    }
                }
                // When Mesh.IsClockwiseInPlaneByNodes returns true and reverse_list is false, the
                // list is reversed. With reverse_list true, the order stays as collected.
                if (Mesh.IsClockwiseInPlaneByNodes(mesh, nodesFromSurface))
                    if (!reverse_list)
                        nodesFromSurface.Reverse();

                return nodesFromSurface;
            }

            /// <summary>
            /// Gives each consecutive pair of mesh nodes along the listed lines a quaternion
            /// describing the local axes of that segment, keyed by the ordered pair (start, end).
            /// Entries may be negative; line lookups use their absolute value.
            /// </summary>
            public static Dictionary<(int, int), Quaternion> GetNodesWithTransformations(List<int> line_list, Mesh mesh, Lines lines)
            {
                Dictionary<(int, int), Quaternion> nodesWithTransformations = new Dictionary<(int, int), Quaternion>();

                int firstNsign = line_list.First();
                int lastNsign = line_list.Last();

                List<int> nodesFirstLine = mesh.lin.GetNodesOnLine(Math.Abs(firstNsign));
                List<int> nodesLastLine = mesh.lin.GetNodesOnLine(Math.Abs(lastNsign));

                int firstNodeInLine_1 = (firstNsign >= 0) ? nodesFirstLine.First() : nodesFirstLine.Last();
                int lastNodeInLine_2 = (lastNsign >= 0) ? nodesLastLine.Last() : nodesLastLine.First();

                for (int i = 0; i < line_list.Count; i++)
                {
                    int line = line_list[i];
                    List<int> sNodes = mesh.lin.GetNodesOnLine(Math.Abs(line));
                    if (sNodes.Count > 0)
                    {
                        double[] vector = null;
                        double[] coords;
                        double[] coords_r = null;
                        double[] localCoord = null;


                        // Walks consecutive node pairs; a node id of 0 at either end skips the
                        // pair.
                        for (int j = 0; j < sNodes.Count - 1; j++)
                        {
                            if (sNodes[j] == 0)
                            {
                                continue;
                            }

                            CopyArray(localCoord);
                            coords = null;
                            coords_r = null;
                            localCoord = null;

                            int startIndex = j;
                            int endIndex = j + 1;

                            if (sNodes[startIndex] != 0 && sNodes[endIndex] != 0)
                            {
                                // Segment direction from the start node to the end node. Its
                                // length feeds the angle-based cases below.
                                vector = mesh.CalcVector(sNodes[startIndex], sNodes[endIndex], true);


                                double length = SolverMc.Functions.CalcLenghtOfVector(vector);

                                // The lookup uses the absolute value of the entry, so a negative
                                // entry is looked up under its line id.
                                if (lines.GetLineById(Math.Abs(line)).rotation != null)
                                {
                                    // Other Rotation1d types match no case. They leave coords
                                    // null, so no transformation is added for the segment.
                                    switch (lines.GetLineById(Math.Abs(line)).rotation)
                                    {
                                        case RotationByNode r:
                                            // Local Z points from the segment's start node to the
                                            // rotation's helper point. When rotation_angle is
                                            // given, it is first turned about the segment by that
                                            // angle using Rodrigues' formula.
                                            double[] localZ_n = CreateVectorAB(mesh.GetNodeCoordinate(sNodes[startIndex]), r.coordinates);

                                            if (r.rotation_angle.HasValue)
                                            {
                                                localZ_n = RodriguesRotateVector(localZ_n, vector, r.rotation_angle.Value);
                                            }

                                            coords = FortranFunctions.TransB(vector,
                                                 null, null, coordinete_system.Global,
                                                 double.NaN, localZ_n, null, coordinete_system.Global,
                                                 FortranFunctions.axis_rotation(r.axis))
                                                 .Item1;
                                            break;

                                        case RotationByAngle r:
                                            // Converts radians to degrees before TransB; for
                                            // example, π/2 becomes 90.
                                            double angle = r.angle / Math.PI * 180.0;
                                            coords = FortranFunctions.TransB(vector, null, null,
                                                coordinete_system.Global, angle, null, length, coordinete_system.Global,
                                                FortranFunctions.e_rotation_def.Angle).Item1;
                                            break;

                                        case RotationByAngleAroundAxis r:
                                            // Uses the same degree conversion, but with the
                                            // Y_by_point definition instead of Angle.
                                            double angle_2 = r.angle / Math.PI * 180.0;
                                            coords = FortranFunctions.TransB(vector, null, null,
                                                coordinete_system.Global, angle_2, null, length, coordinete_system.Global,
                                                FortranFunctions.e_rotation_def.Y_by_point)
                                                .Item1;
                                            break;
                                    }
                                }
                                else
                                {
                                    // Without a rotation, the axes come from TransB with angle 0
                                    // and the Angle definition.
                                    coords = FortranFunctions.TransB(vector, null, null,
                                                 coordinete_system.Global, 0.0, null, null, coordinete_system.Global,
                                                 FortranFunctions.e_rotation_def.Angle).Item1;
                                }

                                coords_r = coords;
                                // localCoord is set only when TransB returned axes, so a null
                                // result skips the quaternion.
                                if (coords_r != null)
                                {
                                    localCoord = coords_r;
                                }
                                if (localCoord != null)
                                {
                                    // The local axes become a rotation matrix and then a
                                    // quaternion, wrapped with -1 and a zero offset.
                                    var m = new Quaternion(-1, SolverMc.Functions.Quaternion.RotationMatrix3DToQuaternion(MatrixTransformation(localCoord)), [0, 0, 0]);
                                    // An ordered pair seen twice throws. (a, b) and (b, a) are
                                    // different keys, so only a segment repeated in the same
                                    // direction fails.
                                    void AddTransformation((int n1,int n2) nodes, Quaternion q)
                                    {
                                        if (nodesWithTransformations.TryGetValue(nodes, out Quaternion q2))
                                            throw new Exception("MovingLoad polygon error!");
                                        else
                                            nodesWithTransformations.Add(nodes, q);

                                    }
                                    AddTransformation((sNodes[startIndex], sNodes[endIndex]), m);
                                }
                            }
                        }
                    }
                }

                return nodesWithTransformations;
            }

        }

        [Serializable]
        public partial class Line
        {
            /// <summary>
            /// False unless the XML sets persistentSpecified, in which case it takes the XML value.
            /// </summary>
            public bool persistent = false;

            public int id { get; private set; }

            /// <summary>
            /// Position of this line in Lines.line, also stored in Lines.lineIds.
            /// </summary>
            public int ix { get; private set; }

            public List<Node> node { get; private set; } = new List<Node>();

            /// <summary>
            /// Ids of extra nodes: existing ids given directly, or nodes newly created from points
            /// in Items.
            /// </summary>
            public List<int> addnodes { get; private set; } = new List<int>();

            public List<Node> node_on_line { get; private set; } = new List<Node>();

            /// <summary>
            /// Ids copied through ConvertUint from the XML; nothing here checks that they exist.
            /// </summary>
            public List<int> integrated_nodes_independent { get; set; } = new List<int>();

            public List<int> integrated_lines_independent { get; set; } = new List<int>();

            public Rotation1d rotation { get; private set; }

            /// <summary>
            /// Copies the node references into this line's own list, so later changes to the passed
            /// list do not affect it.
            /// </summary>
            public Line(int id, int index, List<Node> nodes)
            {
                this.id = id;
                ix = index;
                nodes.ForEach(x => node.Add(x));
            }

            /// <summary>
            /// Resolves node ids to Node objects through VD, so the nodes must already be in VD
            /// when lines are built.
            /// </summary>
            public Line(line_base RFL, ref VelkaData VD, int index)
            {
                id = (int)RFL.id;
                ix = index;
                if (RFL.persistentSpecified)
                {
                    persistent = RFL.persistent;
                }

                // definition_nodes is read by name through GetObjectValueDyName. A non-null value
                // that is not a uint[] makes the cast throw.
                uint[] definition_nodes = (uint[])GetObjectValueDyName(RFL, "definition_nodes");
                if (definition_nodes != null)
                {
                    for (int i = 0; i < definition_nodes.Length; i++)
                    {
                        node.Add(VD.GetNodeById((int)definition_nodes[i]));
                    }
                }
                else if (RFL is duplicate_line || RFL is cut_line)
                {

                }
                else
                {
                    // Only duplicate and cut lines may lack definition nodes; any other line type
                    // without them is rejected here.
                    throw new Exception("Missing definition_nodes at line " + id.ToString() + "!");
                }


                if (RFL.nodes_on_line != null)
                {
                    for (int i = 0; i < RFL.nodes_on_line.Length; i++)
                    {
                        node_on_line.Add(VD.GetNodeById((int)RFL.nodes_on_line[i]));
                    }
                }

                if (RFL.integrated_nodes_independent != null)
                {
                    for (int i = 0; i < RFL.integrated_nodes_independent.Length; i++)
                    {
                        integrated_nodes_independent.Add(ConvertUint(RFL.integrated_nodes_independent[i]));
                    }
                }

                if (RFL.integrated_lines_independent != null)
                {
                    for (int i = 0; i < RFL.integrated_lines_independent.Length; i++)
                    {
                        integrated_lines_independent.Add(ConvertUint(RFL.integrated_lines_independent[i]));
                    }
                }

                if (RFL.Items != null)
                {
                    for (int j = 0; j < RFL.Items.Length; j++)
                    {
                        switch (RFL.Items[j])
                        {
                            case point_3d _RFL:
                                // A point creates a new node in VD.nodes, and its id is also added
                                // to nodeDiscardedFromMesh.
                                addnodes.Add(VD.nodes.AddNode(ref VD.nodes, _RFL));
                                VD.nodes.nodeDiscardedFromMesh.Add(addnodes.Last());
                                break;
                            case uint _RFL:
                                addnodes.Add(ConvertUint(_RFL));
                                break;
                            default:
                                // Items may hold only points or node ids; any other item type
                                // throws.
                                throw new NotImplementedException("Type " + RFL.Items[j].GetType().ToString() + " at line id=" + id.ToString() + " is not implemented.");
                        }
                    }
                }

                // The rotation is built from the XML rotation angle and helper node, with the
                // other inputs left null.
                rotation = AddRotation1d(RFL.rotation_angle, null, RFL.rotation_help_node, null, null, null);
            }
        }
    }
}
