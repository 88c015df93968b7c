/*
 * Turns XML definitions from SolverMi.XML into solver-side objects nested in VelkaData: line and
 * radial connections, radial mesh refinements and nodal constraints. The line connection, radial
 * connection and radial mesh wrappers only forward to their bases, which copy fields from the XML
 * subtype they recognise. NodalConstraint carries most of the logic. TryCreateNodalConstraint
 * builds one from XML with its constrained directions, rotation and optional hinge releases.
 * Calculate later resolves its nodes, lines and surfaces against a mesh into an ordered nodes_path
 * and writes it to a JSON file, and LoadFromFile reads such a result back instead of recomputing.
 * GetSplitForCentralNode then breaks a constraint with a central node into one two-node constraint
 * per connected node.
 */
using static SolverM.MinorTask;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolverMc;
using SolverMi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using ArgumentException = System.ArgumentException;
using Exception = System.Exception;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class LineConnection : Connection
        {
            /// <summary>
            /// Adds no state and forwards to Connection, passing index before VD as the base
            /// constructor takes them. The ref parameters are only read, never reassigned.
            /// </summary>
            public LineConnection(ref SolverMi.XML.line_connection_base RS, ref VelkaData VD, int index, int general_id, bool old_merge = false) : base(RS, index, VD, general_id, old_merge)
            { }
        }

        /// <summary>
        /// Holds one radial connection read from XML. Only the radial_conenction subtype fills the
        /// surface, central node, connection code and line list. For any other subtype these keep
        /// their defaults, while id, index, general id, connection_typ and the release are always
        /// set.
        /// </summary>
        [Serializable]
        public class ConnectionRadial
        {
            public bool radial_connection_of_rods_and_contacts { get; private set; }
            public input_type input { get; private set; }
            public int general_id { get; private set; }
            public int suface_number { get; private set; }
            public uint number_of_segments { get; private set; }
            public uint number_of_layers { get; private set; }
            public int central_node { get; private set; }
            public int type_of_connection { get; private set; }
            public uint line_release { get; private set; }
            public uint[] radls_list { get; private set; }
            public int id { get; private set; }
            public int ix { get; private set; }
            public bool confirm_release { get; private set; }

            public enum input_type
            {
                radial_connection
            }

            public enum connection_type
            {
                line_line,
                surface_line,
                line_surface,
                node_line_in_surface
            }

            public connection_type connection_typ { get; private set; }

            public ConnectionRadial(SolverMi.XML.radial_connection_base RC, int index, VelkaData VD, int general_id, bool radial_connection_of_rods_and_contacts = false)
            {
                this.general_id = general_id;
                // A checked cast: an id too large for int throws OverflowException instead of
                // wrapping to a negative value.
                this.id = checked((int)RC.id);
                this.ix = index;
                SolverMi.XML.radial_conenction RConn = RC as SolverMi.XML.radial_conenction;
                if (RConn != null)
                {
                    input = input_type.radial_connection;
                    this.radial_connection_of_rods_and_contacts = radial_connection_of_rods_and_contacts;
                    suface_number = RConn.surface;
                    central_node = RConn.node;
                    // Maps the XML contact kind to a code: NODE gives 1, EDGE gives 2 and ELEMENT
                    // gives 3. Any other value throws, so a new contact kind must be added here
                    // before it can be read.
                    type_of_connection = RConn.type == SolverMi.XML.radial_contact.NODE
                        ? 1
                        : RConn.type == SolverMi.XML.radial_contact.EDGE
                        ? 2 :
                        RConn.type == SolverMi.XML.radial_contact.ELEMENT
                        ? 3
                        : throw new ArgumentOutOfRangeException("type", $"Not expected type in radial connection: {RConn.type}");
                    radls_list = RConn.lines;
                }
                // Set for every input, whatever the XML subtype.
                connection_typ = connection_type.node_line_in_surface;
                // line_release is 0 when the XML has no release, and confirm_release tells that
                // case apart from an explicit release of 0.
                line_release = RC.line_release != null ? (uint)RC.line_release : 0u;
                if (RC.line_release != null)
                {
                    confirm_release = true;
                }
                else
                {
                    confirm_release = false;
                }
            }
        }

        [Serializable]
        public class RadialMeshRefinement
        {
            public List<int> radmesh_list { get; private set; } = [];

            /// <summary>
            /// Surface defining axis of meshing (for axisymmetric compute redundant).
            /// </summary>
            public int suface_number { get; private set; }
            public uint number_of_segments { get; private set; }
            public uint number_of_layers { get; private set; }

            public RadialMeshRefinement(SolverMi.XML.radial_mesh_refinement_base RM, VelkaData VD)
            {
                // Without a line list the object keeps an empty radmesh_list and zero surface,
                // segments and layers, even when RM is a radial_mesh.
                if (RM.lines != null)
                {
                    radmesh_list = ConvertUintArrayToList(RM.lines);
                    // Surface, segment and layer counts exist only on the radial_mesh subtype;
                    // other subtypes contribute just the lines.
                    if (RM is SolverMi.XML.radial_mesh RMr)
                    {
                        this.suface_number = RMr.surface;
                        this.number_of_segments = RMr.segments;
                        this.number_of_layers = RMr.layers;
                    }
                }
            }
        }

        /// <summary>
        /// Wrapper
        /// </summary>
        [Serializable]
        public class RadialConnection : ConnectionRadial
        {
            /// <summary>
            /// Forwards the same values to ConnectionRadial. RC and VD are passed by ref but never
            /// reassigned here.
            /// </summary>
            public RadialConnection(ref SolverMi.XML.radial_connection_base RC, ref VelkaData VD, int index, int general_id, bool radial_connection_of_rods_and_contacts = false)
                : base(RC, index, VD, general_id, radial_connection_of_rods_and_contacts)
            { }
        }

        /// <summary>
        /// Wrapper
        /// </summary>
        [Serializable]
        public class RadialMesh : RadialMeshRefinement
        {
            /// <summary>
            /// Forwards to RadialMeshRefinement; VD is handed on, but that constructor does not
            /// read it.
            /// </summary>
            public RadialMesh(ref SolverMi.XML.radial_mesh_refinement_base RM, ref VelkaData VD)
                : base(RM, VD)
            { }
        }

        [Serializable]
        public class NodalConstraint
        {
            /// <summary>
            /// The numeric values are explicit. TryCreateNodalConstraint produces only diaphragm,
            /// equal_condition and rigid_body, and CreateFromWarpingConnection produces
            /// equal_condition.
            /// </summary>
            public enum e_type
            {
                rigid_lines = -1,
                diaphragm = 2,
                equal_condition = 0,
                rigid_body = 1
            }
            public e_type typ { get; private set; }
            public bool node_on_member { get; private set; }

            /// <summary>
            /// ID of constraint type or hash from group id of constraint types.
            /// </summary>
            /// <value>
            /// The nc identifier.
            /// </value>
            public int id { get; private set; }
            public int ix { get; private set; }
            public Rotation rotation { get; private set; }
            public bool calculated { get; private set; }
            /// <summary>
            /// Null when the XML names no central node. Calculate and LoadFromFile can overwrite it
            /// with another node id: a contact node or the first saved path entry.
            /// </summary>
            public int? central_node { get; private set; }

            public List<int> nodes { get; private set; } = [];
            public List<int> lines { get; private set; } = [];
            public List<int> surfaces { get; private set; } = [];
            /// <summary>
            /// Constrained directions. Every creation path in this file stores a weight of 1 for
            /// each direction.
            /// </summary>
            public Dictionary<direction, double> vazby { get; private set; } = [];

            /// <summary>
            /// Release in direction defined by tuple value, integer key is Node/Meber/Surface definition 
            /// </summary>
            /// <value>
            /// The head has node identifiers in nodes Item1, line identifiers in nodes Item2 and surfaces in Item3
            /// </value>
            /// <value>
            /// The releases.
            /// </value>
            public (Dictionary<int, int>, Dictionary<int, int>, Dictionary<int, int>)? releases { get; private set; }
            /// <summary>
            /// If the the central node is defined, all nodes are connected directly with central node.</summary>
            /// <value>
            /// The nodes path.
            /// </value>
            public List<int> nodes_path { get; private set; } = new List<int>(0);

            /// <summary>
            /// Null lists and a null vazby keep the empty defaults, so the collections are never
            /// null afterwards. Passed lists are stored, not copied, so the caller and this object
            /// share them. Unless the two short cases below apply, nodes_path stays empty and
            /// calculated stays false until Calculate or LoadFromFile runs.
            /// </summary>
            public NodalConstraint(int id, int ix, e_type typ, Dictionary<direction, double> vazby, List<int> nodes, List<int> lines, List<int> surfaces, Rotation? rotation = null, int? central_node = null, (Dictionary<int, int>, Dictionary<int, int>, Dictionary<int, int>)? releases = null)
            {
                this.id = id;
                this.ix = ix;
                this.typ = typ;
                if (nodes != null)
                {
                    this.nodes = nodes;
                }
                if (lines != null)
                {
                    this.lines = lines;
                }
                if (surfaces != null)
                {
                    this.surfaces = surfaces;
                }
                if (vazby != null)
                {
                    this.vazby = vazby;
                }
                this.rotation = rotation;
                this.central_node = central_node;
                if (releases != null)
                {
                    this.releases = releases;
                }
                // With no lines, surfaces or releases, the path is known without a mesh. Two nodes
                // and no central node give a copy of nodes. One node with a central node gives
                // [central, node]; for example, central 7 and nodes [3] give [7, 3]. Both cases
                // mark the constraint calculated.
                if (this.lines.Count + this.surfaces.Count == 0 && this.releases == null)
                {
                    if (this.nodes.Count == 2 && !this.central_node.HasValue)
                    {
                        nodes_path = this.nodes.ToList();
                        this.calculated = true;
                    }
                    else if (this.nodes.Count == 1 && this.central_node != null)
                    {
                        nodes_path = [(int)this.central_node, this.nodes[0]];
                        this.calculated = true;
                    }
                }
            }

            /// <summary>
            /// Creates a nodal constraint from XML definition. Note, that the definition is not added to VelkaData.globalSupport.nodalConstraints.
            /// </summary>
            /// <param name="nc">The nc.</param>
            /// <param name="ix">The ix.</param>
            /// <param name="vd">The vd.</param>
            /// <param name="nodalConstraint">The nodal constraint.</param>
            /// <returns></returns>
            public static bool TryCreateNodalConstraint(SolverMi.XML.nodal_constraint_base nc, int ix, VelkaData vd, [NotNullWhen(true)] out NodalConstraint? nodalConstraint, bool nodeOnMember = false)
            {
                // Every branch that does not throw sets ret to true, so the method either returns
                // true or throws. The XML subtype chooses the constraint type, directions and
                // rotation. Unsupported subtypes and unsupported structure models throw.
                bool ret = false;
                nodalConstraint = null;
                Dictionary<direction, double>? vazby = null;
                Rotation? rotation = null;
                (Dictionary<int, int>, Dictionary<int, int>, Dictionary<int, int>)? releases = null;
                e_type typ = e_type.diaphragm;
                if (nc is SolverMi.XML.diaphragm_constraint DC)
                {
                    typ = e_type.diaphragm;
                    // Without a rotation in the XML, a default Quaternion with fixed arguments is
                    // used, the same one the other constraint types get.
                    rotation = DC.rotation != null ? Rotation.AssignRotation(DC.rotation, vd) : new Quaternion(0, 0, 0, 0, 1, new double[3]);
                    // Constrains the two in-plane translations plus the rotation about the plane
                    // normal; for example, XZ gives x, z and phi_y.
                    vazby = DC.constraint_plane switch
                    {
                        SolverMi.XML.constraint_plane.XY => new Dictionary<direction, double>(capacity: 6) { { direction.x, 1 }, { direction.y, 1 }, { direction.phi_z, 1 } },
                        SolverMi.XML.constraint_plane.XZ => new Dictionary<direction, double>(capacity: 6) { { direction.x, 1 }, { direction.z, 1 }, { direction.phi_y, 1 } },
                        SolverMi.XML.constraint_plane.YZ => new Dictionary<direction, double>(capacity: 6) { { direction.y, 1 }, { direction.z, 1 }, { direction.phi_x, 1 } },
                        _ => throw new Exception("Unknown constraint_plane: " + DC.constraint_plane.ToString() + " in nodal_constraint id:" + DC.id)
                    };
                    double[]? Rx = null;
                    // For XZ and YZ, Rodrigues is applied to a slice of the rotation matrix array
                    // with a quarter turn (-π/2 for XZ, +π/2 for YZ), then control jumps to the XY
                    // case. If the matrix product succeeds, the constraint is stored in the turned
                    // frame with the XY direction set. If the product fails, the original rotation
                    // and the plane's own directions are kept. For XY itself Rx stays null and
                    // nothing changes.
                    switch (DC.constraint_plane)
                    {
                        case SolverMi.XML.constraint_plane.XZ:
                            Rx = Functions.Rodrigues(Functions.CopyArray(rotation.AssignRotationMatrixArray(), 0, 2), -Math.PI / 2);
                            goto case SolverMi.XML.constraint_plane.XY;


                        case SolverMi.XML.constraint_plane.YZ:
                            Rx = Functions.Rodrigues(Functions.CopyArray(rotation.AssignRotationMatrixArray(), 3, 5), Math.PI / 2);
                            goto case SolverMi.XML.constraint_plane.XY;
                        case SolverMi.XML.constraint_plane.XY:
                            if (Rx != null && Functions.TryMatrixMultiplication(rotation.AssignRotationMatrixArray(), Rx, out double[] Rnew))
                            {
                                rotation = new RotationMatrix(0, Rnew, rotation.coordinate_origin);
                                vazby = new Dictionary<direction, double>(capacity: 6) { { direction.x, 1 }, { direction.y, 1 }, { direction.phi_z, 1 } };
                            }
                            ret = true;
                            break;
                        default:
                            throw new Exception("Unknown constraint_plane: " + DC.constraint_plane.ToString() + " in nodal_constraint id:" + DC.id);
                    }
                }
                else if (nc is SolverMi.XML.equal_condition_constraint ECC)
                {
                    typ = e_type.equal_condition;
                    rotation = new Quaternion(0, 0, 0, 0, 1, new double[3]);
                    vazby = new Dictionary<direction, double>();
                    // Each listed direction is constrained with weight 1. A direction listed twice
                    // throws instead of being overwritten.
                    foreach (SolverMi.XML.constraint_condition supp in ECC.constraint_condition)
                    {
                        direction D = ConvertDirection(supp.direction);
                        if (vazby.ContainsKey(D))
                        {
                            throw new Exception("Direction " + supp.direction.ToString() + " is defined multiple times in " + ECC.ToString());
                        }
                        else
                        {
                            vazby.Add(D, 1);
                        }
                    }
                    ret = true;
                }
                else if (nc is SolverMi.XML.rigid_body_constraint RBC)
                {
                    typ = e_type.rigid_body;
                    rotation = new Quaternion(0, 0, 0, 0, 1, new double[3]);
                    bool warp = false;
                    // SHELL constrains all six DOFs. WARPING adds dof_7, giving seven entries, so
                    // the dictionary grows past its capacity hint of 6. Any other model throws.
                    switch (vd.globalStructureSettings.model)
                    {
                        case model_type.SHELL:
                            vazby = new Dictionary<direction, double>(capacity: 6) { { direction.x, 1 }, { direction.y, 1 }, { direction.z, 1 }, { direction.phi_x, 1 }, { direction.phi_y, 1 }, { direction.phi_z, 1 } };
                            break;
                        case model_type.WARPING:
                            warp = true;
                            vazby = new Dictionary<direction, double>(capacity: 6) { { direction.x, 1 }, { direction.y, 1 }, { direction.z, 1 }, { direction.phi_x, 1 }, { direction.phi_y, 1 }, { direction.phi_z, 1 }, { direction.dof_7, 1 } };
                            break;
                        default:
                            throw new Exception("Unsupported model " + vd.globalStructureSettings.model.ToString() + " for NodalConstraint " + nc.ToString());
                    }
                    // Releases are created only when the hinges element has at least one non-empty
                    // node, line or surface list; otherwise releases stays null. The warp flag is
                    // passed to CreateReleases together with the three id lists.
                    if (RBC.hinges != null && (RBC.hinges.nodes?.Length > 0 || RBC.hinges.lines?.Length > 0 || RBC.hinges.surfaces?.Length > 0))
                    {
                        releases = vd.contacts.CreateReleases(true, warp, ConvertUintArrayToList(RBC.hinges.nodes),
                                ConvertUintArrayToList(RBC.hinges.lines), ConvertUintArrayToList(RBC.hinges.surfaces));
                    }
                    ret = true;
                }
                else
                {
                    throw new Exception("Unsupported NodalConstraint " + nc.ToString());
                }

                if (ret)
                {
                    // Rejects a constraint with no central node and no node, line or surface list.
                    // Only null is tested, so empty arrays pass this check.
                    if (!nc.central_nodeSpecified
                        && nc.lines == null
                    && nc.nodes == null
                        && nc.surfaces == null)
                    {
                        throw new Exception("NodalConstraint id " + nc.id.ToString() + " is empty! Delete it from XML or define!");
                    }
                    else
                    {
                        nodalConstraint = new NodalConstraint(
                            ConvertUint(nc.id),
                            ix,
                            typ,
                            vazby,
                            ConvertUintArrayToList(nc.nodes),
                            ConvertUintArrayToList(nc.lines),
                            ConvertUintArrayToList(nc.surfaces),
                            rotation,
                            !nc.central_nodeSpecified ? new int?() : ConvertUint(nc.central_node),
                            releases
                            );
                    }
                }

                // Reached only with ret true, so nodalConstraint has been assigned above.
                nodalConstraint.node_on_member = nodeOnMember;
                return ret;
            }

            /// <summary>
            /// Resolves the constraint's entities to mesh node ids, orders them into nodes_path and
            /// then writes the result with SaveToFile. Where releases exist, a released node, line
            /// or surface is replaced by the contact nodes the mesh made for it (GetContactNodes
            /// with 0, 1 or 2). For a node, only the first contact node is taken. The hash set
            /// removes duplicates, so a node shared by two lines appears once.
            /// </summary>
            public void Calculate(VelkaData.Mesh mesh, TaskInfo taskInfo)
            {
                var nodes_path_hashset = new HashSet<int>();
                if (central_node != null)
                {
                    // A released central node is moved to its first contact node, and central_node
                    // itself is overwritten with that id.
                    if (releases != null && releases.Value.Item1.TryGetValue((int)central_node, out int central_id))
                    {
                        var secondary_id = mesh.GetContactNodes(0, central_id).Item2.First();
                        nodes_path_hashset.Add(secondary_id);
                        central_node = secondary_id;
                    }
                    else
                    {
                        nodes_path_hashset.Add((int)central_node);
                    }
                }
                var contacts = new List<double>();
                if (releases != null)
                {
                    foreach (int n in nodes)
                    {
                        if (releases.Value.Item1.TryGetValue(n, out int node_id))
                        {
                            nodes_path_hashset.Add(mesh.GetContactNodes(0, node_id).Item2.First());
                        }
                        else
                        {
                            nodes_path_hashset.Add(n);
                        }
                    }
                }
                else
                {
                    nodes_path_hashset.UnionWith(nodes);
                }
                int id;
                for (int i = 0; i < lines.Count; i++)
                {
                    if (releases != null && releases.Value.Item2.TryGetValue((int)lines[i], out id))
                    {
                        nodes_path_hashset.UnionWith(mesh.GetContactNodes(1, id).Item2);
                    }
                    else if (mesh.lin.line_table.TryGetValue(lines[i], out id))
                    {
                        nodes_path_hashset.UnionWith(mesh.lin.lines[id]);
                    }
                }
                for (int i = 0; i < surfaces.Count; i++)
                {
                    if (releases != null && releases.Value.Item3.TryGetValue((int)surfaces[i], out id))
                    {
                        nodes_path_hashset.UnionWith(mesh.GetContactNodes(2, id).Item2);
                    }
                    else
                    {
                        nodes_path_hashset.UnionWith(mesh.GetMacro2dNodes(surfaces[i]));
                    }
                }
                // Node id 0 is dropped from the result, whichever entity supplied it.
                nodes_path_hashset.Remove(0);
                nodes_path = nodes_path_hashset.ToList();

                // A path of two or fewer nodes is saved in set order without any reordering.
                if (nodes_path.Count > 2)
                {
                    // Without a central node, the path is rotated to start at the node closest to
                    // the centroid of all path nodes. For example, path [a, b, c, d] with c
                    // closest gives index 2 and the path [c, d, a, b]. When the first node is
                    // already closest, index is 0 and nothing moves.
                    if (central_node == null)
                    {
                        double[] pos = new double[3];
                        for (int i = 0; i < nodes_path.Count; i++)
                        {
                            double[] point = mesh.GetNodeCoordinate(nodes_path[i], true);
                            pos[0] += point[0];
                            pos[1] += point[1];
                            pos[2] += point[2];
                        }
                        pos[0] /= nodes_path.Count;
                        pos[1] /= nodes_path.Count;
                        pos[2] /= nodes_path.Count;
                        double min = double.MaxValue;
                        int index = -1;
                        for (int i = 0; i < nodes_path.Count; i++)
                        {
                            double[] point = mesh.GetNodeCoordinate(nodes_path[i], true);
                            var dist = Functions.CalcDistance(pos, point);
                            if (dist < min)
                            {
                                min = dist;
                                index = i;
                            }
                        }
                        if (index > 0)
                        {
                            var list = nodes_path.ToList();
                            nodes_path.Clear();
                            nodes_path.AddRange(list.GetRange(index, list.Count - index));
                            nodes_path.AddRange(list.GetRange(0, index));
                        }
                    }

                    // contacts holds the upper triangle of the distance matrix row by row,
                    // diagonal included, so n nodes give n(n+1)/2 values. For 3 nodes the order is
                    // d00, d01, d02, d11, d12, d22. center_points keeps only the x and y of each
                    // node.
                    List<(double, double)> center_points = new List<(double, double)>(nodes_path.Count);
                    for (int i = 0; i < nodes_path.Count; i++)
                    {
                        for (int j = i; j < nodes_path.Count; j++)
                        {
                            contacts.Add(mesh.CalcDistance(nodes_path[i], nodes_path[j]));
                        }
                        var pos = mesh.GetNodeCoordinate(nodes_path[i], true);
                        center_points.Add((pos[0], pos[1]));
                    }

                    // usePath0 is fixed to true, so a returned path is accepted only if it has one
                    // entry per nodes_path node. Its entries index into the current nodes_path,
                    // which is rebuilt in that order. If the solver fails or the count differs,
                    // the order built above is kept.
                    bool usePath0 = true;
                    var tsp = new Input.TSP();
                    if (tsp.Try_TSP_ACO(taskInfo, center_points, contacts, out List<int> path, true, null, usePath0, true))
                    {
                        if ((usePath0 && path.Count == nodes_path.Count) || (!usePath0 && path.Count == nodes.Count + 1))
                        {
                            var list = nodes_path.ToArray();
                            nodes_path.Clear();
                            for (int i = 0; i < path.Count; i++)
                            {
                                nodes_path.Add(list[path[i]]);
                            }
                        }
                    }
                }

                // SaveToFile returns true or throws, so a completed call leaves calculated true.
                calculated = SaveToFile(taskInfo);
            }

            /// <summary>
            /// Gets a split constraint for central node. One constraint per connection to the central node.
            /// </summary>
            /// <returns>The constraint for central node.</returns>
            public List<NodalConstraint> GetSplitForCentralNode()
            {
                // With a central node, each other node of nodes_path yields a new constraint with
                // negated id and ix and the path [-central, node]. For central 7 and path [7, 3,
                // 5] this gives [-7, 3] and [-7, 5]. The copies share this object's vazby and its
                // node, line and surface lists, and carry no releases. Without a central node, the
                // list holds this object itself. nodes_path is read as it stands, so before
                // Calculate or LoadFromFile it may be empty.
                var ret = new List<NodalConstraint>();
                if (central_node != null)
                {
                    var nodes_list = nodes_path.ToList();
                    nodes_list.RemoveAll(x => x == central_node);
                    foreach (var item in nodes_list)
                    {
                        NodalConstraint nc = new NodalConstraint(-id, -ix, typ, vazby, nodes, lines, surfaces, rotation, central_node);
                        nc.nodes_path = new List<int>(new[] { -(int)central_node, item });
                        ret.Add(nc);
                    }
                }
                else
                {
                    ret.Add(this);
                }
                return ret;
            }
            public bool SaveToFile(TaskInfo ti)
            {
                bool ret = false;
                // Writes <name>.NoCo<id> in the task's working folder as UTF-16 JSON holding
                // version 1, the id and nodes_path.
                var file = Path.Combine(ti.WorkingFolder, ti.name + ".NoCo" + id.ToString());
                try
                {
                    var content = new JObject(
                        new JProperty("version", 1),
                        new JProperty("id", id),
                        new JProperty("nodes", nodes_path));
                    System.IO.File.WriteAllText(file, content.ToString(), Encoding.Unicode);
                    ret = true;
                }
                catch (Exception e)
                {
                    throw new Exception("Unable to write result of NodalConstraint to file " + file, e);
                }
                return ret;
            }
            public bool LoadFromFile(string name, string rootWorkingFolder)
            {
                bool ret = false;
                // Returns false without changing the object when no analysis info is found, and
                // also when the file has no version key. A missing file, another version, a
                // different id or a null node list throw instead.
                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(rootWorkingFolder, SolverMc.AnalysesInfo.e_type.NodalConstraints, name, id, out var info))
                {
                    var file = Path.Combine(info.folder, name + "." + SolverMc.Manager.Files.NodalConstraint.GetResultExt(id));
                    if (System.IO.File.Exists(file))
                    {
                        var content = JObject.Parse(System.IO.File.ReadAllText(file, Encoding.Unicode));
                        if (content.ContainsKey("version"))
                        {
                            var version = (int)content["version"];
                            if (version == 1)
                            {
                                int file_id = (int)content["id"];
                                if (file_id != this.id)
                                {
                                    throw new Exception("File contains definition of Nodal Constraint id=" + file_id.ToString() + " instead of id=" + this.id.ToString() + " (in " + file + ")");
                                }
                                var nodes = content["nodes"].ToObject(typeof(List<int>)) as List<int>;
                                if (nodes == null)
                                {
                                    throw new Exception("File contains null nodes of Nodal Constraint id=" + id.ToString() + " (in " + file + ")");
                                }
                                this.nodes_path = nodes;

                                // A constraint with a central node takes the first saved path
                                // entry as its central node.
                                if (this.central_node != null)
                                {
                                    this.central_node = nodes[0];
                                }
                                this.calculated = true;
                                ret = true;
                            }
                            else
                            {
                                throw new Exception("Unsupported version \"" + version.ToString() + "\" of the file " + file);
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Missing result file " + file);
                    }
                }
                return ret;
            }

            /// <summary>
            /// Builds an equal-condition constraint on dof_7 only, with id and ix 0. nodes_path is
            /// the very list passed in, so it is usable without Calculate. calculated is still set
            /// only when the constructor's two-node case applies.
            /// </summary>
            public static NodalConstraint CreateFromWarpingConnection(List<int> nodes)
            {
                var ret = new NodalConstraint(0, 0, e_type.equal_condition, new Dictionary<direction, double>(capacity: 1) { { direction.dof_7, 1 } }, nodes, null, null);
                ret.nodes_path = ret.nodes;
                return ret;
            }
        }

        public partial class Supports
        {
            /// <summary>
            /// The private setter means only Supports members can change this flag.
            /// </summary>
            public bool convert_member_load_to_nodal { get; private set; }
        }
    }
}
