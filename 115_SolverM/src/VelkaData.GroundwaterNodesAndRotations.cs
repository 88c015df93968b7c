/*
 * Turns parsed SolverMi.XML input into the solver's model objects: groundwater definitions,
 * map-mesh settings, node collections and element rotation descriptions. Nodes keeps a list of
 * Node objects alongside a dictionary from node id to stored ix, and each method here that adds or
 * deletes nodes updates both. New ids and ix values are taken as one past the current maximum.
 * Rotation_base.AssignRotation and Rotation2d.ConvertRotation each turn one of several alternative
 * XML rotation inputs into the matching subclass. AssignRotation also allows a plain angle to be
 * stacked on a node or object rotation.
 */
using Serilog.Events;
using SolverMc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.SymbolStore;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Intrinsics.X86;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Xml.Schema;
using static SolverM.VelkaData.Geotechnical_models;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Geotechnical_models
        {
            public partial class SurfaceGroup : GeotechnicalMasive
            {
                public enum SoilDataValueType
                {
                    teren,
                    thickness,
                    BotEdgeSurface,
                    E_modul,
                    Mi,
                    Gamma,
                    StructulStrenght,
                    GammaSat,
                    WaterHeight
                }
                public enum e_type
                {
                    soilin,
                    minCurvaruteFunction
                }
               
            }

            /// <summary>
            /// Holds groundwater levels given either as numeric begin/end pairs or as pairs of
            /// surface id lists; both lists may be filled at once, and the constructor stores the
            /// caller's list references as given.
            /// </summary>
            [Serializable]
            public class UndergroundWater
            {
                public List<(List<int> begin , List<int> end)> surfaces { get; private set; } = new();
                public List<(double begin, double end)> values { get; private set; } = new();
                public UndergroundWater(List<(double begin, double end)> values, List<(List<int> begin, List<int> end)> surfaces)
                {
                    this.values = values;
                    this.surfaces = surfaces;
                }
                /// <summary>
                /// Returns null when the XML element is missing or has no items, so callers must
                /// read null as no groundwater. Otherwise each item is sorted by runtime type into
                /// one of two lists, keeping input order within each kind. For example, items
                /// [values 0..2, surfaces {1}-&gt;{4}, values 3..5] give values [(0,2),(3,5)] and
                /// surfaces [([1],[4])], so the interleaving between the two kinds is not kept. Any
                /// other item type throws.
                /// </summary>
                public static UndergroundWater CreateUndergroundWater(SolverMi.XML.underground_water uw)
                {
                    UndergroundWater uvv = null;
                    if (uw != null)
                    {
                        if (uw.Items != null && uw.Items.Length != 0)
                        {
                            List<(double begin, double end)> valuesList = new();
                            List<(List<int> begin, List<int> end)> surfacesList = new();
                            foreach (var g in uw.Items)
                            {
                                if (g is SolverMi.XML.underground_water_by_values values)
                                {
                                    valuesList.Add((values.from, values.to));
                                }
                                else if (g is SolverMi.XML.underground_water_by_surfaces surfaces)
                                {
                                    // The from and to id arrays go through
                                    // VelkaData.ConvertUintArrayToList so each end is stored as a
                                    // List<int>.
                                    var begin = VelkaData.ConvertUintArrayToList(surfaces.from);
                                    var end = VelkaData.ConvertUintArrayToList(surfaces.to);
                                    surfacesList.Add((begin, end));
                                }
                                else
                                {
                                    throw new Exception("Unknown UndergroundWater type");
                                }
                            }
                            uvv = new UndergroundWater(valuesList, surfacesList);
                        }

                    }
                    return uvv;
                }
            }
            /// <summary>
            /// Settings for meshing a geotechnical massive as one solid; the constructor is
            /// private, so instances come only from Create.
            /// </summary>
            [Serializable]
            public class MapMesh
            {
                public List<int> surfaces { get; private set; } = new();
                public bool connect_up { get; private set; }
                public bool connect_down { get; private set; }
                public bool sphere { get; private set; }
                public double distance { get; private set; }
                public double element_length { get; private set; }
                public double gradient { get; private set; }
                    
                private MapMesh(List<int> surfaces, bool connect_up, bool connect_down, bool sphere, double distance, double element_length, double gradient)
                {
                    this.surfaces = surfaces;
                    this.connect_up = connect_up;
                    this.connect_down = connect_down;
                    this.sphere = sphere;
                    this.distance = distance;
                    this.element_length = element_length;
                    this.gradient = gradient;
                }
                /// <summary>
                /// Returns null unless the massive is generated as one solid and a map-mesh element
                /// exists. Optional XML values fall back when their Specified flag is false:
                /// connect_up and connect_down to false, distance to 1, and element_length and
                /// gradient to -1. For example, an element giving only distance 2.5 yields distance
                /// 2.5, element_length -1 and gradient -1.
                /// </summary>
                public static MapMesh Create(bool generate_as_one_solid, SolverMi.XML.solid_geotechnic_map_mesh mp)
                {
                    MapMesh mm = null;
                    if (generate_as_one_solid && mp != null)
                    {
                        mm = new MapMesh(VelkaData.ConvertUintArrayToList(mp.surfaces), 
                            mp.connect_upSpecified ? mp.connect_up : false, 
                            mp.connect_downSpecified ? mp.connect_down : false, 
                            mp.sphere ? mp.sphere : false,
                            mp.distanceSpecified ? mp.distance : 1,
                            mp.element_lengthSpecified ? mp.element_length : -1,
                            mp.gradientSpecified ? mp.gradient : -1
                            );
                    }
                    return mm;
                }
            }
        }
        
        /// <summary>
        /// Keeps nodes in list order together with nodeIds, which maps each node id to the ix value
        /// recorded when it was added, giving constant-time lookup by id. nodeDiscardedFromMesh
        /// lists the ids added through AddNodeAndDiscardedFromMesh, minus any later deleted.
        /// </summary>
        [Serializable]
        public class Nodes
        {
            public List<Node> node { get; private set; } = new List<Node>(0);
            private Dictionary<int, int> nodeIds { get; set; } = new();
            public List<int> nodeDiscardedFromMesh { get; private set; } = new();

            public Nodes()
            {

            }
            /// <summary>
            /// Builds the model's node list from the input structure. A missing or empty node array
            /// is accepted unless some task is a mesh generation or analysis task, in which case
            /// construction throws. Each XML node becomes a Node whose ix is its position in the
            /// input array, and a repeated id makes nodeIds.Add throw.
            /// </summary>
            public Nodes(ref SolverMi.XML.solver_input SI, ref VelkaData VD)
            {
                if (SI.structure?.nodes == null || SI.structure?.nodes?.Length < 1)
                {
                    if (SI.tasks.Any(x => x is SolverMi.XML.task_mesh_generation || x is SolverMi.XML.task_analysis))
                    {
                        throw new Exception("Solver does not support model without at least one node.");
                    }
                }
                if (SI.structure?.nodes != null)
                {
                    int n = SI.structure.nodes.Length;
                    for (int i = 0; i < n; i++)
                    {
                        AddNode(new Node(SI.structure.nodes, ref SI.structure.nodes[i], i));
                    }
                }
            }
            /// <summary>
            /// Each xy node becomes a two-coordinate Node whose ix is its position in the array.
            /// </summary>
            public Nodes(SolverMi.XML.node_xy[] xy)
            {
                int n = xy.Length;
                for (int i = 0; i < n; i++)
                {
                    AddNode(new Node(xy[i], i));
                }
            }
            /// <summary>
            /// Nodes of a section geometry, with ix equal to each node's position in SG.nodes.
            /// </summary>
            public Nodes(ref SolverMi.XML.member_section_geometry SG)
            {
                int n = SG.nodes.Length;
                for (int i = 0; i < n; i++)
                {
                    AddNode(new Node(SG.nodes[i], i));
                }
            }
            /// <summary>
            /// Same per-node construction as the solver-input constructor but without the
            /// empty-model check; the whole array is passed so a duplicate node can look up its
            /// original.
            /// </summary>
            public Nodes(SolverMi.XML.node_base[] node)
            {
                int n = node.Length;
                for (int i = 0; i < n; i++)
                {
                    AddNode(new Node(node, ref node[i], i));
                }
            }

            /// <summary>
            /// Rotates every node about the origin by alfa radians in its first two coordinates;
            /// see Node.Transform2D.
            /// </summary>
            public void Transform2D(double alfa)
            {
                foreach (var n in node)
                {
                    n.Transform2D(alfa);
                }

            }

            /// <summary>
            /// Shifts every node by d1 along the first coordinate and d2 along the second.
            /// </summary>
            public void Transform2D(double d1,double d2)
            {
                foreach (var n in node)
                {
                    n.Transform2D(d1,d2);
                }

            }
            /// <summary>
            /// Pairs nodes by list position, not by id, so secondNodes must hold at least as many
            /// nodes in the same order. Each coordinate array is replaced by
            /// Functions.LinearInterpolation of the two nodes' coordinates at the given ratio.
            /// </summary>
            public void Interpolate(Nodes secondNodes, double ratio)
            {
                for (int i = 0; i < node.Count; i++)
                {
                    node[i].Interpolate(secondNodes.node[i].coordinate, ratio);
                }
            }

            /// <summary>
            /// Ids come from the dictionary keys, whose enumeration order is not guaranteed to
            /// follow list order.
            /// </summary>
            public List<int> GetNodesIds()
            {
                return nodeIds.Keys.ToList();
            }
            /// <summary>
            /// Maps an id to its stored ix, throwing with the id in the message when it is absent.
            /// </summary>
            private int IdToIxNode(int i)
            {
                if (nodeIds.TryGetValue(i, out int j))
                {
                    return j;
                }

                throw new Exception("Node with ID=\"" + i.ToString() + "\" was not found!");
            }
            /// <summary>
            /// Returns node[j], where j is the stored ix for the id, so it relies on ix matching
            /// the node's position in the list; an unknown id throws instead of returning null.
            /// </summary>
            public Node GetNodeById(int i)
            {
                if (nodeIds.TryGetValue(i, out int j))
                {
                    return node[j];
                }

                throw new Exception("Node with ID=\"" + i.ToString() + "\" was not found!");
            }

            /// <summary>
            /// Appends first and then registers the id; Dictionary.Add throws ArgumentException if
            /// the id is already present.
            /// </summary>
            public void AddNode(Node n)
            {
                node.Add(n);
                nodeIds.Add(n.id, n.ix);
            }

            /// <summary>
            /// The new id is one past the largest existing id and the new ix is one past the
            /// largest stored ix, starting at id 1 and ix 0 for an empty collection. For example,
            /// ids {3,7} with ix {0,1} give id 8 and ix 2. With node_YZ the point's x is ignored
            /// and a 2D node (y,z) is created. Returns the new id.
            /// </summary>
            public int AddNode(SolverMi.XML.point_3d point, bool node_YZ = false)
            {
                int idd = 1;
                int ixd = 0;
                if (nodeIds.Count > 0)
                {
                    idd = nodeIds.Keys.Max() + 1;
                    ixd = nodeIds.Values.Max() + 1;
                }
                if (!node_YZ)
                {
                    node.Add(new Node(idd, ixd, point));
                }
                else
                {
                    node.Add(new Node(idd, ixd, point.y, point.z));
                }
                nodeIds.Add(idd, ixd);
                return idd;
            }
            /// <summary>
            /// Same numbering rule, but the next id and ix are computed from the nodes argument
            /// while the node is added to this collection; when nodes is this collection it matches
            /// AddNode(point).
            /// </summary>
            public int AddNode(ref Nodes nodes, SolverMi.XML.point_3d point)
            {
                int idd = 1;
                int ixd = 0;
                if (nodes.nodeIds.Count > 0)
                {
                    idd = nodes.nodeIds.Keys.Max() + 1;
                    ixd = nodes.nodeIds.Values.Max() + 1;
                }

                node.Add(new Node(idd, ixd, point));
                nodeIds.Add(idd, ixd);
                return idd;
            }
            /// <summary>
            /// Numbering comes from the section geometry's node collection, and the created node is
            /// 2D, built from the point's y and z.
            /// </summary>
            public int AddNode(Section_geometry VDSG, SolverMi.XML.point_3d point)
            {
                int idd = 1;
                int ixd = 0;
                if (VDSG.nodes.nodeIds.Count > 0)
                {
                    idd = VDSG.nodes.nodeIds.Keys.Max() + 1;
                    ixd = VDSG.nodes.nodeIds.Values.Max() + 1;
                }
                node.Add(new Node(idd, ixd, point.y, point.z));
                nodeIds.Add(idd, ixd);
                return idd;
            }

            /// <summary>
            /// Numbers the new node from nodes like the overload above and builds it from the NURBS
            /// control point's x, y and z. Its id is also listed in nodeDiscardedFromMesh.
            /// </summary>
            public int AddNodeAndDiscardedFromMesh(ref Nodes nodes, SolverMi.XML.control_point_nurbs point)
            {
                int idd = 1;
                int ixd = 0;
                if (nodes.nodeIds.Count > 0)
                {
                    idd = nodes.nodeIds.Keys.Max() + 1;
                    ixd = nodes.nodeIds.Values.Max() + 1;
                }

                node.Add(new Node(idd, ixd, point.x, point.y, point.z));
                nodeIds.Add(idd, ixd);
                nodeDiscardedFromMesh.Add(idd);

                return idd;
            }
            /// <summary>
            /// Creates a ghost node with no coordinates. The ix is one past the largest in
            /// VD.nodes, and so is the id unless defId is given. In that case the given id is used
            /// as is, and an id already in this collection makes Dictionary.Add throw.
            /// </summary>
            public int AddNode(ref VelkaData VD, int? defId = null)
            {
                int idd = 1;
                int ixd = 0;
                if (VD.nodes.nodeIds.Count > 0)
                {
                    idd = VD.nodes.nodeIds.Keys.Max() + 1;
                    ixd = VD.nodes.nodeIds.Values.Max() + 1;
                }
                if (defId != null && defId.HasValue)
                {
                    idd = defId.Value;
                }
                node.Add(new Node(idd, ixd));
                nodeIds.Add(idd, ixd);
                return idd;
            }
            /// <summary>
            /// Same as AddNode(ref VD) without defId, but returns the ghost Node itself instead of
            /// its id.
            /// </summary>
            public Node AddAndGetNode(ref VelkaData VD)
            {
                Node result = null;
                int newId = 1;
                int newIx = 0;
                if (VD.nodes.nodeIds.Count > 0)
                {
                    newId = VD.nodes.nodeIds.Keys.Max() + 1;
                    newIx = VD.nodes.nodeIds.Values.Max() + 1;
                }
                result = new Node(newId, newIx);
                node.Add(result);
                nodeIds.Add(newId, newIx);
                return result;
            }
            /// <summary>
            /// Removes every node whose id is in nodesIds, then rebuilds nodeIds from scratch so
            /// each remaining id maps to its new list position. For example, deleting id 5 from ids
            /// [4,5,6] maps 4-&gt;0 and 6-&gt;1, while the Node objects keep their own ix values.
            /// Deleted ids are also dropped from nodeDiscardedFromMesh.
            /// </summary>
            public void DeleteNodes(List<int> nodesIds)
            {
                node = node.Where(x => !nodesIds.Contains(x.id)).ToList();
                nodeIds = new();
                int n = node.Count;
                for (int i = 0; i < n; i++)
                {
                    nodeIds.Add(node[i].id, i);
                }
                nodeDiscardedFromMesh = nodeDiscardedFromMesh.Except(nodesIds).ToList();
            }
        }

        [Serializable]
        public partial class Node
        {
            public int id { get; private set; }
            public int ix { get; private set; }
            /// <summary>
            /// Set only for nodes read from a duplicate_node: holds the id of the original node
            /// whose coordinates were copied.
            /// </summary>
            public int? duplicate { get; private set; } = null;
            /// <summary>
            /// True only for nodes made by the (id, ix) constructor, which also leaves coordinate
            /// null.
            /// </summary>
            public bool ghost { get; private set; } = false;
            /// <summary>
            /// Three entries by default; the 2D constructors replace it with a two-element array
            /// and ghost nodes set it to null, so code reading index 2 must know which kind of node
            /// it has.
            /// </summary>
            public double[] coordinate { get; private set; } = new double[3];

            /// <summary>
            /// A normal_node supplies its own coordinates. A duplicate_node is resolved by a linear
            /// search in SI_nodes for the node whose id equals its original; x, y and z are copied
            /// from that node and its id is stored in duplicate. The original must itself be a
            /// normal_node or the cast throws InvalidCastException, and a missing original throws
            /// with both ids. The node keeps its own id through a checked cast, so an id outside
            /// the int range throws OverflowException.
            /// </summary>
            public Node(SolverMi.XML.node_base[] SI_nodes, ref SolverMi.XML.node_base SI_Node, int index)
            {
                int n;
                SolverMi.XML.normal_node n1;
                if (SI_Node is SolverMi.XML.normal_node n__1)
                {
                    n1 = n__1;
                }
                else if (SI_Node is SolverMi.XML.duplicate_node d1)
                {
                    n = Array.FindIndex(SI_nodes, x => x.id == d1.original);
                    if (n >= 0 && n <= SI_nodes.Length)
                    {
                        n1 = (SolverMi.XML.normal_node)SI_nodes[n];
                        duplicate = (int)n1.id;
                    }
                    else
                    {
                        throw new Exception("Duplicate Node id: \"" + d1.id.ToString() + "\" refers to the original node id: \"" + d1.original.ToString() + "\" that is not specified in mesh.");
                    }
                }
                else
                {
                    throw new Exception("Unknown Node: \"" + SI_Node.ToString() + "\".");
                }
                id = checked((int)SI_Node.id);
                coordinate[0] = n1.x;
                coordinate[1] = n1.y;
                coordinate[2] = n1.z;
                ix = index;
            }

            public Node(int id, int ix, SolverMi.XML.point_3d node)
            {

                this.id = id;
                this.ix = ix;
                coordinate[0] = node.x;
                coordinate[1] = node.y;
                coordinate[2] = node.z;
            }

            public Node(int id, int ix, double x, double y, double z)
            {
                this.id = id;
                this.ix = ix;
                coordinate[0] = x;
                coordinate[1] = y;
                coordinate[2] = z;
            }
            /// <summary>
            /// 2D node in the y-z plane: coordinate[0] holds y and coordinate[1] holds z.
            /// </summary>
            public Node(SolverMi.XML.node_yz SI_Node, int index)
            {
                id = checked((int)SI_Node.id);
                coordinate = new double[2];
                coordinate[0] = SI_Node.y;
                coordinate[1] = SI_Node.z;
                ix = index;
            }

            /// <summary>
            /// 2D node in the x-y plane with a two-element coordinate array.
            /// </summary>
            public Node(SolverMi.XML.node_xy SI_Node, int index)
            {
                id = checked((int)SI_Node.id);
                coordinate = new double[2];
                coordinate[0] = SI_Node.x;
                coordinate[1] = SI_Node.y;
                ix = index;
            }
            /// <summary>
            /// 2D node built from explicit y and z values, stored at indices 0 and 1.
            /// </summary>
            public Node(int id, int ix, double y, double z)
            {
                this.id = id;
                this.ix = ix;
                coordinate = new double[2];
                coordinate[0] = y;
                coordinate[1] = z;
            }
            public void Interpolate(double[] secondValues, double distance)
            {
                coordinate = Functions.LinearInterpolation(coordinate, secondValues, distance);
            }

            /// <summary>
            /// Ghost node: it carries id and ix only, and with coordinate null, Transform2D would
            /// throw NullReferenceException on it.
            /// </summary>
            public Node(int id, int ix)
            {
                this.id = id;
                this.ix = ix;
                ghost = true;
                coordinate = null;
            }

            public int GetId()
            {
                return (int)id;
            }
            /// <summary>
            /// Counter-clockwise rotation by alfa radians about the origin, using only the first
            /// two coordinates. Both new values are computed before either is written, because
            /// writing x first would feed the rotated x into the y formula. For example, (1, 0)
            /// with alfa = π/2 gives approximately (0, 1). A third coordinate, if present, is left
            /// unchanged.
            /// </summary>
            public void Transform2D(double alfa)
            {
                var cosa = Math.Cos(alfa);
                var sina = Math.Sin(alfa);
                var a_rotx = cosa * coordinate[0] - sina * coordinate[1];
                var a_roty = sina * coordinate[0] + cosa * coordinate[1];
                coordinate[0] = a_rotx;
                coordinate[1] = a_roty;
            }

            public void Transform2D(double d1, double d2)
            {
                coordinate[0] += d1;
                coordinate[1] += d2;
            }

        }
        /// <summary>
        /// Base of the 1D rotation descriptions; additional_rotation, when set, supplies a matrix
        /// applied together with whatever matrix a caller passes to AddAdditionalRotation.
        /// </summary>
        [Serializable]
        public class Rotation_base
        {
            public Rotation additional_rotation = null;

            /// <summary>
            /// Counts how many of the seven optional inputs are non-null. More than one is accepted
            /// only when exactly two are given and one of them is ra, the plain angle. The first
            /// matching branch wins in the order rn, id_object, ra, raa, v, za, rm, and ra is added
            /// as an extra angle when paired with rn or id_object. For example, ra + rn gives a
            /// RotationByNode with the angle added, ra + raa passes the count check but throws in
            /// the ra branch, and raa + v throws at the count check. With no inputs the result is
            /// null.
            /// </summary>
            public static Rotation_base AssignRotation(VelkaData vd, SolverMi.XML.rotation_angle ra = null, SolverMi.XML.rotation_angle_around_axis raa = null, SolverMi.XML.rotation_help_node rn = null, int? id_object = null, SolverMi.XML.line_axes_direction_vectors v = null, SolverMi.XML.vector_3d za = null, SolverMi.XML.rotation_base rm = null)
            {
                Rotation_base rotation = null;
                int count = 0;
                bool additionalrot = false;

                if (ra != null)
                {
                    count++;
                    // additionalrot starts false, so this sets it to true exactly when ra is
                    // present.
                    additionalrot = !additionalrot;
                }
                if (raa != null)
                {
                    count++;
                }
                if (rn != null)
                {
                    count++;
                }
                if (id_object != null)
                {
                    count++;
                }
                if (v != null)
                {
                    count++;
                }
                if (za != null)
                {
                    count++;
                }
                if (rm != null)
                {
                    count++;
                }
                if (count > 1)
                {
                    if (count > 2 || !additionalrot)
                    {
                        throw new Exception("Wrong input rotation. There are more than three rotations or incompatible combination of rotations defined for one element.\"");
                    }
                }
                if (rn != null)
                {
                    RotationByNode rbn = new(rn);
                    if (additionalrot)
                    {
                        rbn.ExtraAngle(ra.angle);
                    }
                    rotation = rbn;
                }
                else if (id_object != null)
                {
                    var rbio = new RotationByIdObject(id_object.Value);
                    if (additionalrot)
                    {
                        rbio.ExtraAngle(ra.angle);
                    }
                    rotation = rbio;
                }
                else if (ra != null)
                {
                    rotation = new RotationByAngle(ra.angle);
                    // The ra branch is reached only when rn and id_object are null, so any second
                    // input here is one of these four, which cannot be combined with a plain
                    // angle.
                    if (raa != null || v != null || za != null || rm != null)
                    {
                        throw new Exception("Wrong rotation types combination for one element.\"");
                    }
                }
                else if (raa != null)
                {
                    rotation = new RotationByAngleAroundAxis(raa);
                }
                else if (v != null)
                {
                    rotation = new RotationByVectors(v);
                }
                else if (za != null)
                {
                    // A single vector becomes a RotationByVectors with axis z, a zero angle and no
                    // end vector.
                    rotation = new RotationByVectors(za);
                }
                else if (rm != null)
                {
                    rotation = VelkaData.Rotation.AssignRotation(rm, vd);
                }
                return rotation;
            }
            /// <summary>
            /// Without an additional rotation the result is Functions.CopyArray(arrayOrg).
            /// Otherwise it is the product from Functions.TryMatrixMultiplication, with the
            /// additional rotation's matrix as the first operand and arrayOrg as the second. A null
            /// input or a failed multiplication throws.
            /// </summary>
            public double[] AddAdditionalRotation(double[] arrayOrg)
            {
                if (arrayOrg == null)
                {
                    throw new Exception("Problem in rotation matrix calculation, input rotation matrix = NULL.");
                }
                var arrayResult = Functions.CopyArray(arrayOrg);
                if (additional_rotation != null)
                {
                    if (!Functions.TryMatrixMultiplication(additional_rotation.AssignRotationMatrixArray(), arrayOrg, out arrayResult))
                    {
                        throw new Exception("Problem in rotation matrix calculation.");
                    }
                }
                return arrayResult;
            }
        }

        /// <summary>
        /// Carries only an additional rotation and no base rotation of its own.
        /// </summary>
        [Serializable]
        public class RotationAdditionOnly : Rotation_base
        {
            public RotationAdditionOnly(Rotation rotation)
            {
                additional_rotation = rotation;
            }
        }

        /// <summary>
        /// Common base for the 1D rotation kinds that AssignRotation builds; it adds no members of
        /// its own.
        /// </summary>
        [Serializable]
        public class Rotation1d : Rotation_base
        {
            public Rotation1d()
            {

            }
        }
        /// <summary>
        /// Orients the element by a helper point and an axis; any coordinate component not
        /// specified in the XML stays 0.
        /// </summary>
        [Serializable]
        public class RotationByNode : Rotation1d
        {
            public direction axis { get; private set; }
            public double[] coordinates { get; private set; } = new double[3];
            public double? rotation_angle { get; private set; } = null;
            /// <summary>
            /// A rotation_angle whose magnitude is 1e-20 or less is treated as absent and leaves
            /// rotation_angle null; for example, 0 stays null while 0.1 is stored.
            /// </summary>
            public RotationByNode(SolverMi.XML.rotation_help_node r)
            {
                axis = VelkaData.ConvertDirection(r.axis);
                if (r.xSpecified)
                {
                    coordinates[0] = r.x;
                }
                if (r.ySpecified)
                {
                    coordinates[1] = r.y;
                }
                if (r.zSpecified)
                {
                    coordinates[2] = r.z;
                }
                if (r.rotation_angleSpecified && Math.Abs(r.rotation_angle) > 1e-20)
                {
                    rotation_angle = r.rotation_angle;
                }
            }
            /// <summary>
            /// The line-connection variant reads no rotation angle, so rotation_angle stays null
            /// until ExtraAngle is called.
            /// </summary>
            public RotationByNode(SolverMi.XML.line_connection_rotation_help_node r)
            {
                axis = VelkaData.ConvertDirection(r.axis);
                if (r.xSpecified)
                {
                    coordinates[0] = r.x;
                }
                if (r.ySpecified)
                {
                    coordinates[1] = r.y;
                }
                if (r.zSpecified)
                {
                    coordinates[2] = r.z;
                }
            }

            /// <summary>
            /// Stores the vector's components multiplied by 1e9 as the helper point, with the axis
            /// fixed to z; unspecified components stay 0.
            /// </summary>
            public RotationByNode(SolverMi.XML.vector_3d r)
            {
                axis = direction.z;
                if (r.xSpecified)
                {
                    coordinates[0] = r.x * 1e9;
                }
                if (r.ySpecified)
                {
                    coordinates[1] = r.y * 1e9;
                }
                if (r.zSpecified)
                {
                    coordinates[2] = r.z * 1e9;
                }
            }
            /// <summary>
            /// Adds to any stored angle instead of replacing it: a stored 0.3 plus ExtraAngle(0.2)
            /// gives 0.5, and with no stored angle the result is 0.2.
            /// </summary>
            public void ExtraAngle(double angle)
            {
                this.rotation_angle = rotation_angle == null ? angle : rotation_angle.Value + angle;
            }
        }

        [Serializable]
        public class RotationByAngle : Rotation1d
        {
            public double angle { get; private set; }
            public RotationByAngle(double r)
            {
                angle = r;
            }
        }

        [Serializable]
        public class RotationByAngleAroundAxis : Rotation1d
        {
            public direction? around_axis { get; private set; } = null;// x,y,z
            public double angle { get; private set; }
            public RotationByAngleAroundAxis(SolverMi.XML.rotation_angle_around_axis ra)
            {
                around_axis = VelkaData.ConvertDirection(ra.axis);
                angle = ra.angle;
            }
        }
        [Serializable]
        public class RotationByIdObject : Rotation1d
        {
            public int id_object { get; private set; }
            public double? rotation_angle { get; private set; } = null;

            public RotationByIdObject(int r)
            {
                id_object = r;
            }
            /// <summary>
            /// Same accumulation rule as RotationByNode.ExtraAngle: a null angle becomes the given
            /// one, otherwise the two are summed.
            /// </summary>
            public void ExtraAngle(double angle)
            {
                this.rotation_angle = rotation_angle == null ? angle : rotation_angle.Value + angle;
            }
        }

        [Serializable]
        public class RotationByVectors : Rotation1d
        {

            public direction axis { get; private set; }
            public double angle { get; private set; }

            public double[] start_vector { get; private set; }
            public double[] end_vector { get; private set; }
            /// <summary>
            /// Keeps the axis, the x_rotation angle, and both direction vectors as converted by
            /// ConvertVector.
            /// </summary>
            public RotationByVectors(SolverMi.XML.line_axes_direction_vectors v)
            {
                axis = VelkaData.ConvertDirection(v.axis);
                angle = v.x_rotation;
                start_vector = ConvertVector(v.start_vector);
                end_vector = ConvertVector(v.end_vector);
            }

            /// <summary>
            /// Single-vector form: axis z, angle 0 and a null end_vector, so readers of end_vector
            /// must allow null.
            /// </summary>
            public RotationByVectors(SolverMi.XML.vector_3d v)
            {
                axis = direction.z;
                angle = 0;
                start_vector = ConvertVector(v);
                end_vector = null;
            }
        }

        [Serializable]
        public partial class Rotation2d
        {
            /// <summary>
            /// Null when the XML did not specify an additional rotation, which differs from an
            /// explicit 0.
            /// </summary>
            public double? additional_rotation { get; private set; } = null;

            public Rotation2d(double? additional_rotation)
            {
                this.additional_rotation = additional_rotation;
            }
            public Rotation2d(SolverMi.XML.axes_rotation_base rb)
            {
                if (rb.additional_rotationSpecified)
                {
                    additional_rotation = rb.additional_rotation;
                }
            }
            /// <summary>
            /// Maps each XML rotation subtype to its nested Rotation2d class by runtime type. A
            /// null input returns null, and a type not listed throws with its name. Only the
            /// coordinate-system case needs VD, which it passes on to Rotation.AssignRotation.
            /// </summary>
            public static Rotation2d ConvertRotation(SolverMi.XML.axes_rotation_base rotation, VelkaData VD)
            {
                Rotation2d Vrot = null;
                if (rotation != null)
                {
                    if (rotation is SolverMi.XML.axis_rotation_angle ara)
                    {
                        Vrot = new Rotation2d.RotationByAngle(ara);
                    }
                    else if (rotation is SolverMi.XML.axis_rotation_to_point atp)
                    {
                        Vrot = new Rotation2d.RotationByNode(atp);
                    }
                    else if (rotation is SolverMi.XML.axis_rotation_parallel_to_lines approxxx)
                    {
                        Vrot = new Rotation2d.RotationParallelTolines(approxxx);
                    }
                    else if (rotation is SolverMi.XML.axis_rotation_parallel_to_coordinate_system spzyz)
                    {
                        Vrot = new Rotation2d.RotationParallelToCoordinateSystem(spzyz, VD);
                    }
                    else if (rotation is SolverMi.XML.axes_rotation_parallel_to_surface psz)
                    {
                        Vrot = new Rotation2d.axes_rotation_parallel_to_surface(psz);
                    }
                    else if (rotation is SolverMi.XML.axes_rotation_nonparallel_to_line aa)
                    {
                        Vrot = new Rotation2d.axes_rotation_nonparallel_to_line(aa);
                    }
                    else if (rotation is SolverMi.XML.axes_rotation_to_vector_in_plane fg)
                    {
                        Vrot = new Rotation2d.axes_rotation_to_vector_in_plane(fg);
                    }
                    else if (rotation is SolverMi.XML.axes_rotation_to_vector_in_plane_defined_by_point bb)
                    {
                        Vrot = new Rotation2d.axes_rotation_to_vector_in_plane_defined_by_point(bb);
                    }
                    else if (rotation is SolverMi.XML.axes_rotation_to_vector_in_plane_normal_to_line cc)
                    {
                        Vrot = new Rotation2d.axes_rotation_to_vector_in_plane_normal_to_line(cc);
                    }
                    else
                    {
                        throw new Exception("Unknown rotation type : \"" + rotation.GetType().ToString() + "\".");
                    }
                }
                return Vrot;
            }
            [Serializable]
            public class RotationByAngle : Rotation2d
            {
                public double angle { get; private set; } = 0;

                public RotationByAngle(SolverMi.XML.axis_rotation_angle r) : base(r)
                {
                    angle = r.angle;
                }
            }
            [Serializable]
            public class RotationByNode : Rotation2d
            {
                public direction axis { get; private set; }
                public double[] coordinate_1 { get; private set; } = new double[3];
                public double[] coordinate_2 { get; private set; } = new double[3];
                /// <summary>
                /// Two points define the orientation; each component left unspecified in the XML
                /// stays 0.
                /// </summary>
                public RotationByNode(SolverMi.XML.axis_rotation_to_point r) : base(r)
                {
                    axis = VelkaData.ConvertDirection(r.axis);
                    if (r.point_1.xSpecified)
                    {
                        coordinate_1[0] = (double)r.point_1.x;
                    }
                    if (r.point_1.ySpecified)
                    {
                        coordinate_1[1] = (double)r.point_1.y;
                    }
                    if (r.point_1.zSpecified)
                    {
                        coordinate_1[2] = (double)r.point_1.z;
                    }
                    if (r.point_2.xSpecified)
                    {
                        coordinate_2[0] = (double)r.point_2.x;
                    }
                    if (r.point_2.ySpecified)
                    {
                        coordinate_2[1] = (double)r.point_2.y;
                    }
                    if (r.point_2.zSpecified)
                    {
                        coordinate_2[2] = (double)r.point_2.z;
                    }
                }
            }

            [Serializable]
            public class RotationParallelTolines : Rotation2d
            {
                public direction axis { get; private set; }
                public int[] line { get; private set; }
                /// <summary>
                /// Copies the line ids with a checked cast, so an id outside the int range throws
                /// OverflowException.
                /// </summary>
                public RotationParallelTolines(SolverMi.XML.axis_rotation_parallel_to_lines r) : base(r)
                {
                    axis = VelkaData.ConvertDirection(r.axis);

                    var n = r.lines.Length;
                    line = new int[n];
                    for (int i = 0; i < n; i++)
                    {
                        line[i] = checked((int)r.lines[i]);
                    }


                }
            }
            [Serializable]
            public class RotationParallelToCoordinateSystem : Rotation2d
            {
                public double[] coordinate_1 { get; private set; } = new double[3];
                public double[] coordinate_2 { get; private set; } = new double[3];
                /// <summary>
                /// coordinate_1 is the referenced system's origin, and coordinate_2 is that origin
                /// plus the vector that Functions.MatrixTransXVector returns for the system's
                /// rotation matrix and (1,0,0). For example, origin (10,0,0) with an identity
                /// matrix gives coordinate_2 (11,0,0).
                /// </summary>
                public RotationParallelToCoordinateSystem(SolverMi.XML.axis_rotation_parallel_to_coordinate_system r, VelkaData VD) : base(r)
                {
                    Rotation rot = Rotation.AssignRotation(r.rotation, VD);
                    coordinate_1 = rot.coordinate_origin;
                    var point1 = new double[] { 1, 0, 0 };
                    var point = Functions.MatrixTransXVector(rot.AssignRotationMatrixArray(), point1);

                    for (int i = 0; i < coordinate_1.Length; i++)
                    {
                        coordinate_2[i] = coordinate_1[i] + point[i];
                    }
                }
            }
            [Serializable]
            public partial class axes_rotation_parallel_to_surface : Rotation2d
            {
                public direction axis { get; private set; }
            }
        }
    }
}
