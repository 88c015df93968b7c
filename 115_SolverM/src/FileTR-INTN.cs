/*
 * Builds, for nodes that must follow other parts of a mesh, lists of (node, weight) pairs that
 * express each such node as a weighted combination of other nodes. TryCreateWeightData does this
 * for sphere-region sets. It gathers slave geometry (nodes, lines, surfaces) and its masters,
 * finds master nodes within a radius of each slave node and computes their weights. It also writes
 * the element each slave node lies in into the data dictionary passed by ref.
 * TryCreateWeightDataFromShapeFunctions reads that same dictionary: where sphere weights are
 * passed in as sphRegionData it uses them, otherwise it evaluates element shape functions at the
 * stored local coordinates. AddComplexDependency then flattens chained dependencies, so the data
 * dictionary is the state the two public methods share, one adding and removing entries that the
 * other consumes.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using static SolverM.MinorTask;
using static SolverMc.Functions.FEM;

namespace SolverM {
    public partial class FileTR {
        public partial class INTN {

            /// <summary>
            /// Groups a node id and a weight with a list of (node id, weight) pairs.
            /// </summary>
            private class NodeWeights {
                public int node = 0;
                public double weight = 0;
                public List<(int, double)> weights = new List<(int, double)>();
            }

            /// <summary>
            /// Writes weight depencies data to a given dictionary based on a given set of parameters.
            /// </summary>
            /// <param name="taskInfo">mct file</param>
            /// <param name="ims">independent_mesh_settings</param>
            /// <param name="VD">velka calc data</param>
            /// <param name="rosettes">rosettes</param>
            /// <param name="data">vgenerovat vazene integracni zavislosti prostredni uzly</param>
            /// <returns>a dictionary of constrained nodes(integer number) and the dependencies associated with it.</returns>
            public static Dictionary<int, List<(int, double)>> TryCreateWeightData(TaskInfo taskInfo, VelkaData.IndependentMeshSettings ims,
                VelkaData VD, FileTR fileTr, Dictionary<int, List<int>> rosettes,
                ref Dictionary<(int, int), (int, double, double, double, e_creator, double[])> data) {

                // sphere_region_data(result of weights_method : 2) contains key of node with item with vector of dependencies            
                Dictionary<int, List<(int, double)>> sphere_region_data = new Dictionary<int, List<(int, double)>>();

                // Maps a slave key (dimension, id) to every master (dimension, id) registered for
                // it. Dimension 0 is a node, 1 a line, 2 a surface and 3 a solid; a slave
                // registered under several masters keeps all of them in call order.
                Dictionary<(int, int), List<Tuple<int, int>>> slavesAndMasters = new Dictionary<(int, int), List<Tuple<int, int>>>();

                // Never reassigned below, so the boundary test further down depends only on the
                // boundary flag returned by the element search.
                bool setRadius = true;
                try {
                    // Only sphere-region subsets are processed. slavesAndMasters is not cleared
                    // between sets, so a later set's pair loop also walks earlier sets' slaves,
                    // though nodes already in sphere_region_data are skipped there.
                    foreach (var set in ims.subset.Where(x => x.type == VelkaData.e_independent_mesh_type.Sphregion)) {
                        // pokud je vybrano, bude obal definovan pouze u telies.
                        List<int> selected_solids = set.selected_solids ??
                            VD.solids.solid.Select(x => x.id).ToList();
                        // A null selected_solids list means every solid takes part; the solid is
                        // the dimension-3 master of its integrated nodes, lines and surfaces.
                        foreach (var solid in VD.solids.solid) {
                            // obal koule budu pocitat pouze pro telesa, ktera jsou v selected_solids
                            if (selected_solids.Contains(solid.id)) {
                                // Nastaveni a naplneni velkych slaves a masters
                                // poparade nody, linie, plosky u telesa
                                int masterDimension = 3;
                                int slaveDimension = -1;
                                foreach (var item in solid.integrated_nodes_independent) {
                                    slaveDimension = 0;
                                    FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, item, masterDimension, solid.id);
                                }
                                foreach (int lineId in solid.integrated_lines_independent) {
                                    slaveDimension = 1;
                                    List<int> temp = VD.mesh.lin.GetNodesOnLine(lineId);
                                    int count = temp.Count;

                                    for (int i = count - 1; i > -1; i--) {
                                        if (rosettes.TryGetValue(temp[i], out List<int> rosette)) {
                                            foreach (int vertex in rosette) {
                                                // Takes the first line whose node list contains both
                                                // the rosette key node and the vertex.
                                                VelkaData.Line connectedLine = VD.lines.line.FirstOrDefault(
                                                    x => x.node.Any(y => y.id == temp[i]) &&
                                                    x.node.Any(y => y.id == vertex));
                                                FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, connectedLine.id, masterDimension, solid.id);
                                            }
                                            temp.RemoveAt(i);
                                        }
                                    }
                                    // The whole line is registered only when none of its nodes was
                                    // a rosette key; otherwise its connecting lines stand in for
                                    // it.
                                    if (temp.Count == count) {
                                        FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, lineId, masterDimension, solid.id);
                                    }
                                }
                                foreach (int surfaceId in solid.integrated_surfaces_independent) {
                                    slaveDimension = 2;
                                    FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, surfaceId, masterDimension, solid.id);
                                }
                                // Modelling surfaces of the solid add their own integrated nodes
                                // and lines. masterDimension is reset to 3, so these node and line
                                // slaves still get a dimension-3 master; for lines the master id
                                // is the surface id.
                                foreach (VelkaData.Surface_modelling surface in solid.surface.OfType<VelkaData.Surface_modelling>()) {
                                    masterDimension = 3;
                                    foreach (int item in surface.geometry.integrated_nodes_independent) {
                                        slaveDimension = 0;
                                        FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, item, masterDimension, solid.id);
                                    }
                                    // When this flag is set, the surface's integrated line list is
                                    // not read at all.
                                    if (!surface.geometry.integrated_lines_independent_useGenex) {
                                        foreach (int line in surface.geometry.integrated_lines_independent) {
                                            slaveDimension = 1;
                                            VelkaData.Line iLine = VD.lines.line.Where(x => x.id == line).First();
                                            // First surface whose geometry holds this line object;
                                            // First throws if there is none. The line is
                                            // registered only when that surface is not one of this
                                            // surface's integrated surfaces.
                                            VelkaData.Surface iSurface = VD.surfaces.surface.Where(x => x.geometry.lines.Contains(iLine)).First();
                                            if (!surface.geometry.integrated_surfaces_independent.Contains(iSurface.id)) {
                                                FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, line, masterDimension, surface.id);
                                            }
                                        }
                                    }
                                    foreach (int surfaceId in surface.geometry.integrated_surfaces_independent) {
                                        HashSet<int> constrainedMacro2dsNodes = new HashSet<int>();
                                        slaveDimension = 2;
                                        int surfaceMasterDimension = 2;
                                        // Here the modelling surface itself becomes the
                                        // dimension-2 slave and the integrated surface its
                                        // dimension-2 master, the reverse of the node and line
                                        // cases where the solid or surface is the master.
                                        FillSlavesAndMastersWF(ref slavesAndMasters, slaveDimension, surface.id, surfaceMasterDimension, surfaceId);
                                        constrainedMacro2dsNodes.UnionWith(VD.mesh.GetMacro2dNodes(surfaceId));
                                        // The loop variable holds node ids: every node of the
                                        // integrated surface loses its (node, 3) entry in data, so
                                        // it is no longer tied to a 3D element.
                                        foreach (int surfId in constrainedMacro2dsNodes) {
                                            if (data.ContainsKey((surfId, 3))) {
                                                data.Remove((surfId, 3));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // At least 2 surrounding nodes are required unless the set gives a
                        // positive minimum; zero or negative values keep 2.
                        int minimalNumberOfNodes = 2;
                        if (set.sphregion_min_nodes > 0) {
                            // sphregion_min_nodes problem : couldn't set to 0 or -1
                            minimalNumberOfNodes = set.sphregion_min_nodes;
                        }
                        bool modifyWeights = set.sphregion_modify_equations;
                        bool projectedDist = set.sphregion_projected_distance;
                        // Coordinates are keyed by 1-based node number: row 0 of the xyz table
                        // becomes node 1, row i becomes node i+1. GetSurroundingNodes and the
                        // weight helper look nodes up by these keys.
                        Dictionary<int, List<double>> nodeCoor = new Dictionary<int, List<double>>();
                        int nodesCount = VD.mesh.xyz.count;

                        for (int i = 0; i < nodesCount; i++) {
                            List<double> node = new List<double>() { VD.mesh.xyz.node[i, 0],
                                VD.mesh.xyz.node[i, 1], VD.mesh.xyz.node[i, 2] };
                            nodeCoor.Add(i + 1, node);
                        }

                        foreach (KeyValuePair<(int, int), List<Tuple<int, int>>> pair in slavesAndMasters) {
                            // A NaN radius in the set means the radius is derived from mesh
                            // element sizes, separately for each slave; otherwise the set's fixed
                            // radius is used.
                            bool set_radius = double.IsNaN(set.sphregion_radius);

                            int slave_dim = pair.Key.Item1;
                            int slave = pair.Key.Item2;
                            List<int> allSlaveNodes = new List<int>();
                            List<Tuple<int, int>> masters = pair.Value;
                            // One radius per slave, shared by all nodes of that slave for the
                            // neighbour search and the weights.
                            double regionRadius = CalcRegionRadius(set, VD, slave, slave_dim, masters, set_radius);
                            switch (slave_dim) {
                                case 0: {
                                        // When the slave is a node, we do not need to compute anything else
                                        allSlaveNodes.Add(slave);
                                        break;
                                    }
                                case 1: {
                                        // get all nodes of slave member
                                        VelkaData.Member m = VD.members.member.Where(x => x.line.id == slave).FirstOrDefault();
                                        if (m is not null) {
                                            // Member path: nodes of the member's 1D macro. When
                                            // rosettes exist, nodes that are rosette keys are
                                            // dropped, walking backwards so removals keep the
                                            // remaining indexes valid.
                                            allSlaveNodes = VD.mesh.GetMacro1dNodes(m.id, false).ToList();
                                            if (rosettes.Count != 0) {
                                                for (int i = allSlaveNodes.Count - 1; i > -1; i--) {
                                                    // check if member node is endpoint
                                                    if (rosettes.ContainsKey(allSlaveNodes.ElementAt(i))) {
                                                        allSlaveNodes.RemoveAt(i);
                                                    }
                                                }
                                            }
                                        }
                                        else {
                                            // No member lies on the line, so the mesh nodes on the
                                            // line are used instead.
                                            allSlaveNodes = VD.mesh.lin.GetNodesOnLine(slave);
                                        }
                                        break;
                                    }
                                case 2: {
                                        allSlaveNodes = VD.mesh.GetMacro2dNodes_List(slave);
                                        break;
                                    }
                                case 3: {
                                        allSlaveNodes = VD.mesh.GetMacro3dNodes(slave);
                                        break;
                                    }
                            }

                            foreach (int slaveNode in allSlaveNodes) {
                                // A node reached from several slaves is handled once; the first
                                // slave that reaches it decides its masters and radius.
                                if (!sphere_region_data.ContainsKey(slaveNode)) {
                                    List<int> surroundingNodes = GetSurroundingNodes(VD, slaveNode, masters, nodeCoor, rosettes, regionRadius);
                                    // Nodes with too few neighbours go to the else branch, which
                                    // clears their data entries instead of giving them weights.
                                    if (surroundingNodes.Count >= minimalNumberOfNodes) {
                                        // Target for the sum of the weights; it is passed to the
                                        // weight helper and checked against the result.
                                        double overlapRatio = 1;

                                        KeyValuePair<int, List<int>> surroundingNodesKeyValuePair = new KeyValuePair<int, List<int>>(slaveNode, surroundingNodes);
                                        List<double> weightParams = CalculateWeightParameter(surroundingNodesKeyValuePair, nodeCoor,
                                            regionRadius, overlapRatio, modifyWeights, projectedDist);
                                        double wPSum = weightParams.Sum();
                                        // The sum is rounded to 6 decimals and must lie within
                                        // 0.001 of the ratio. Weights 0.5, 0.3 and 0.2 pass, while
                                        // a sum of 0.998, off by 0.002, throws.
                                        if (Math.Abs(Math.Round(wPSum, 6) - overlapRatio) > 0.001) {
                                            throw new Exception("Problem with modified weights for node " + slaveNode +
                                                ". The summation condition is not fulfilled. The sum equals to " + wPSum + ", contact HolmesK.");
                                        }
                                        // Pairs the i-th surrounding node with the i-th weight, so
                                        // the helper's result must follow the order of
                                        // surroundingNodes.
                                        List<(int, double)> weights = surroundingNodesKeyValuePair.Value.Zip(weightParams, (a, b) => (a, b))
                                            .ToList();
                                        sphere_region_data.Add(slaveNode, weights);
                                        int elemIndex = 0;
                                        bool boundary = false;
                                        // Each master is searched for the element that holds the
                                        // slave node. A master of dimension 1 gives element 0 and
                                        // so adds no data entry.
                                        foreach (Tuple<int, int> m2D in masters) {
                                            int masterDimension = m2D.Item1;
                                            int master = m2D.Item2;
                                            int inElem = 0;

                                            (int, int) slaveAndMaster = (slaveNode, masterDimension);
                                            switch (masterDimension) {
                                                case 1: {
                                                        inElem = 0;
                                                        break;
                                                    }
                                                case 2: {
                                                        double[] couple;
                                                        // Searches the 2D macro for the element containing
                                                        // the node and sets boundary.
                                                        inElem = VD.mesh.FindElemForNodeInMacro2D(fileTr, slaveNode, master, out boundary, out couple, true, true);
                                                        break;
                                                    }
                                                case 3: {
                                                        inElem = VD.mesh.FindElemForNodeInMacro3D(slaveNode, master, out boundary, true);
                                                        break;
                                                    }
                                                default:
                                                    // A master dimension other than 1–3 throws, and the
                                                    // outer catch turns that into its generic message.
                                                    throw new System.Runtime.CompilerServices.SwitchExpressionException(masterDimension);
                                            }
                                            elemIndex = inElem;
                                            if (elemIndex > 0) {
                                                // A node found on an element boundary loses its
                                                // sphere weights and the master loop stops. Data
                                                // entries already added for earlier masters of this
                                                // node stay in data.
                                                if (setRadius && boundary) {
                                                    if (sphere_region_data.ContainsKey(slaveNode)) {
                                                        sphere_region_data.Remove(slaveNode);
                                                    }
                                                    break;
                                                }
                                                else {
                                                    // An existing entry for (node, master dimension) is
                                                    // kept. A new entry only fills an empty slot, with
                                                    // zero values and no local coordinates.
                                                    if (!data.ContainsKey(slaveAndMaster)) {
                                                        data.Add(slaveAndMaster, (elemIndex, 0,
                                                            0, 0, e_creator.sphere_regions, null));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else {
                                        // With too few neighbours the node gets no sphere weights,
                                        // and its data entry is removed for each master dimension.
                                        foreach (Tuple<int, int> m2D in masters) {
                                            int masterDimension = m2D.Item1;
                                            (int, int) slaveAndMaster = (slaveNode, masterDimension);
                                            if (data.ContainsKey(slaveAndMaster)) {
                                                data.Remove(slaveAndMaster);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch {
                    // Any exception raised while processing the sets is replaced by this one, and
                    // the original is not attached as inner exception.
                    throw new Exception("A problem occurred during the spherical approximation region method execution. Contact HolmesK.");
                }
                return sphere_region_data;
            }

            /// <summary>
            /// Creates a weight data dictionary from a set of shape functions and integration configurations.
            /// </summary>
            /// <param name="taskInfo">Task information containing details about the current task.</param>
            /// <param name="VD">The model data containing mesh and element information.</param>
            /// <param name="fileTr">The file transformations and tolerances object.</param>
            /// <param name="rosettes">Corner nodes rosettes dictionary.</param>
            /// <param name="data">A dictionary mapping element and node types to their definitions, including node IDs, element properties, and creator details.</param>
            /// <param name="sphRegionData">Optional dictionary containing spherical region weighting data for each node. If provided, these weights will be used instead of calculating shape functions.</param>
            public static Dictionary<int, List<(int, double)>> TryCreateWeightDataFromShapeFunctions(TaskInfo taskInfo, VelkaData VD, FileTR fileTr, 
                Dictionary<int, List<int>> rosettes, 
                ref Dictionary<(int elemId, int dim), (int nodeId, double U, double Uold, double I_o, e_creator creator, double[] xietazeta)> data, Dictionary<int, List<(int nodeId, double weight)>>? sphRegionData) {

                // first value is node, second value is dependent node with it's weight
                Dictionary<int, List<(int nodeId, double weight)>> weightNodeDict = new Dictionary<int, List<(int, double)>>();
                // Keyed by dependent node (the first part of a data key): its direct weights by
                // master node id, before chains of dependencies are resolved.
                Dictionary<int, Dictionary<int, double>> nodeDictionary = new Dictionary<int, Dictionary<int, double>>();

                try {
                    // Out target reused across iterations; it is read only after TryGetValue has
                    // succeeded.
                    List<(int nodeId, double weight)> tupList = null;
                    foreach (KeyValuePair<(int elemId, int dim), (int nodeId, double U, double Uold, double I_o, e_creator creator, double[] xietazeta)> pair in data) {
                        Dictionary<int, double> wfVahy = null;
                        // A null sphRegionData makes the condition false, so every entry uses
                        // shape functions. Where sphere weights exist they are used whatever the
                        // dimension, and the data value (element and local coordinates) is
                        // ignored.
                        if (sphRegionData?.TryGetValue(pair.Key.elemId, out tupList) == true) {
                            // Add throws if the same node comes under two data keys, such as
                            // (node, 2) and (node, 3). A node id repeated in the sphere list makes
                            // ToDictionary throw.
                            nodeDictionary.Add(pair.Key.elemId, Enumerable.Range(0, tupList.Count).ToDictionary(a => tupList[a].nodeId, b => tupList[b].weight));
                        }
                        else {
                            // Otherwise the value's nodeId is used as an element id and xietazeta
                            // as local coordinates inside it. The element's shape functions
                            // evaluated there become the weights, paired with the element nodes by
                            // position.
                            switch (pair.Key.dim) {
                                case 1: {
                                        var nodes = VD.mesh.GetElem1dNodesList(pair.Value.nodeId);
                                        // Only the first local coordinate is read for 1D elements.
                                        var vahy = Beam.ShapeFunctions(pair.Value.xietazeta[0]);
                                        wfVahy = Enumerable.Range(0, nodes.Count).ToDictionary(a => nodes[a], b => vahy[b]);
                                        break;
                                    }
                                case 2: {
                                        // element integrated in 2D integration area
                                        var nodes = VD.mesh.GetElement2dNodes(pair.Value.nodeId);
                                        // Three nodes select the triangle functions; any other
                                        // count uses the four-node quadrangle functions.
                                        var vahy = (nodes.Count == 3) ?
                                            Triangle.ShapeFunctions3(pair.Value.xietazeta[0], pair.Value.xietazeta[1]) :
                                            Quadrangle.ShapeFunctions4(pair.Value.xietazeta[0], pair.Value.xietazeta[1]);
                                        wfVahy = Enumerable.Range(0, nodes.Count).ToDictionary(a => nodes[a], b => vahy[b]);
                                        break;
                                    }
                                case 3: {
                                        //element in 3d integration area
                                        var nodes = VD.mesh.GetElement3dNodes(pair.Value.nodeId, true);
                                        // The node count picks the solid type: 4 tetrahedron, 5
                                        // pyramid, 6 pentahedron, 8 hexahedron; any other count
                                        // throws.
                                        var vahy = nodes.Count switch {
                                            4 => Tetrahedron.ShapeFunctions(pair.Value.xietazeta[0], pair.Value.xietazeta[1], pair.Value.xietazeta[2]),
                                            5 => Pyramid.ShapeFunctions(pair.Value.xietazeta[0], pair.Value.xietazeta[1], pair.Value.xietazeta[2]),
                                            6 => Pentahedron.ShapeFunctions(pair.Value.xietazeta[0], pair.Value.xietazeta[1], pair.Value.xietazeta[2]),
                                            8 => Hexahedron.ShapeFunctions(pair.Value.xietazeta[0], pair.Value.xietazeta[1], pair.Value.xietazeta[2]),
                                            _ => throw new Exception($"Unknown solid element with {nodes.Count} nodes."),
                                        };
                                        wfVahy = Enumerable.Range(0, nodes.Count).ToDictionary(a => nodes[a], b => vahy[b]);
                                        break;
                                    }
                            }
                            // A dimension other than 1–3 leaves wfVahy null, and the entry is
                            // skipped without error.
                            if (wfVahy?.Count > 0) {
                                if (nodeDictionary.ContainsKey(pair.Key.elemId)) {
                                    // Only reached for shape-function entries; a node may be
                                    // integrated into a single element only.
                                    throw new Exception($"Node {pair.Key.elemId} is integrated multiple times!");
                                }
                                nodeDictionary.Add(pair.Key.elemId, wfVahy);
                            }
                        }
                    }
                    // Each node's weights are expanded through AddComplexDependency with
                    // coefficient 1, so a master that is itself dependent is replaced by its own
                    // masters.
                    var nodeDepDict = nodeDictionary.ToDictionary(a => a.Key, b => AddComplexDependency(ref nodeDictionary, 1, b.Value));
                    foreach (var item in nodeDepDict) {
                        weightNodeDict.Add(item.Key, item.Value.Select(b => (b.Key, b.Value)).ToList());
                    }
                }
                catch (Exception ex) {
                    // Unlike the sphere method, this keeps the original exception as the inner
                    // exception.
                    throw new Exception("A problem occurred in CreateWeightDataFromShapeFunctions. Contact MarlowP.", ex);
                }
                return weightNodeDict;
            }

            /// <summary>
            /// Recursively adds dependencies to the nodes based on the given dictionary of original dependencies.
            /// Note: if problem occures, fix contact in node due to weights methods
            /// </summary>
            /// <param name="dicOrg">The original dictionary of dependencies.</param>
            /// <param name="coef">The coefficient to multiply the dependencies with.</param>
            /// <param name="weights">The weights dictionary containing the nodes and their corresponding weights.</param>
            /// <returns>The dictionary of nodes with their added dependencies.</returns>
            private static Dictionary<int, double> AddComplexDependency(ref Dictionary<int, Dictionary<int, double>> dicOrg, double coef, Dictionary<int, double> weights) {
                // Collects the final weights. A master reached by several paths sums its
                // contributions: A = {B:0.5, C:0.5} with B = {D:0.4, E:0.6} gives A = {D:0.2,
                // E:0.3, C:0.5}.
                Dictionary<int, double> n = new Dictionary<int, double>();
                foreach (var item in weights) {
                    // Weights below 1e-15 in magnitude are dropped, so zero shape function values
                    // add no masters.
                    if (Math.Abs(item.Value) < 1e-15) continue;
                    Dictionary<int, double> cplx;
                    // A master that has its own entry in dicOrg is expanded recursively with the
                    // product of the coefficients. Otherwise it is a leaf and takes coef times its
                    // weight.
                    if (dicOrg.TryGetValue(item.Key, out var val)) {
                        cplx = AddComplexDependency(ref dicOrg, coef * item.Value, val);
                    }
                    else {
                        cplx = new Dictionary<int, double>(1) { { item.Key, coef * item.Value } };
                    }
                    foreach (var a in cplx) {
                        if (n.ContainsKey(a.Key)) {
                            n[a.Key] += a.Value;
                        }
                        else {
                            n.Add(a.Key, a.Value);
                        }
                    }
                }
                return n;
            }



            /// <summary>
            /// Serializes this instance to indented JSON with Newtonsoft.Json.
            /// </summary>
            public string CreateFileContent() {
                string jsonTR = JsonConvert.SerializeObject(this, Formatting.Indented);
                return jsonTR;
            }

            /// <summary>
            /// Passes all arguments on to SolverMc.Functions.FindWeightParameter.
            /// TryCreateWeightData pairs the returned list with surroundingNodes.Value by position
            /// and expects its sum to match overlap_ratio.
            /// </summary>
            public static List<double> CalculateWeightParameter(KeyValuePair<int, List<int>> surroundingNodes, Dictionary<int, List<double>> nodeCoor, double sphereRadius,
                double overlap_ratio, bool modify, bool project) {
                return SolverMc.Functions.FindWeightParameter(surroundingNodes, nodeCoor, sphereRadius, overlap_ratio, modify, project);
            }

            /// <summary>
            /// Returns the set's fixed radius unless setRadius is true. In that case it collects
            /// characteristic lengths of the first element of the slave and of each master, and
            /// returns the largest.
            /// </summary>
            public static double CalcRegionRadius(VelkaData.IndependentMeshSettings.Set set, VelkaData vd, int slave, int slaveDim, List<Tuple<int, int>> masters, bool setRadius) {
                double radius = 0;
                List<Tuple<int, int>> totalMasters = new List<Tuple<int, int>>(masters);
                // The slave is appended to a copy of the masters so its own element size counts
                // too, and the caller's list is left unchanged.
                totalMasters.Add(Tuple.Create(slaveDim, slave));
                List<double> distances = new List<double>();
                if (setRadius) {
                    foreach (Tuple<int, int> macro in totalMasters) {
                        switch (macro.Item1) {
                            case 0: {
                                    // Node slave: takes the first line containing the node. A
                                    // length is added only when a member lies on that line, taken
                                    // from the first element of the member's 1D macro; otherwise
                                    // nothing is added.
                                    VelkaData.Line line = (vd.lines.line.FirstOrDefault(x => x.node.Any(y => y.id == macro.Item2)));
                                    if (line is not null) {
                                        VelkaData.Member m = vd.members.member.Where(x => x.line.id == line.id).FirstOrDefault();
                                        if (m is not null) {
                                            (int firstNode, int secondNode) nodes = vd.mesh.GetElem1dNodes(vd.mesh.mto.GetMacro1d(m.id).firstElem);
                                            distances.Add(vd.mesh.CalcDistance(nodes.firstNode, nodes.secondNode, true));
                                        }
                                    }
                                    break;
                                }
                            case 1: {
                                    VelkaData.Member m = vd.members.member.Where(x => x.line.id == macro.Item2).FirstOrDefault();
                                    if (m is not null) {
                                        (int firstNode, int secondNode) nodes = vd.mesh.GetElem1dNodes(vd.mesh.mto.GetMacro1d(m.id).firstElem);
                                        distances.Add(vd.mesh.CalcDistance(nodes.firstNode, nodes.secondNode, true));
                                    }
                                    else {
                                        // Line without a member: takes the first surface whose
                                        // geometry lines include it, and uses the distance between
                                        // the first two nodes of that surface's first 2D element.
                                        VelkaData.Surface surface = vd.surfaces.surface.FirstOrDefault(x => x.geometry.lines.Any(y => y.id == macro.Item2));
                                        if (surface is not null) {
                                            List<int> nodes = vd.mesh.GetElement2dNodes(vd.mesh.mto.GetMacro2d(surface.id).firstElem);
                                            distances.Add(vd.mesh.CalcDistance(nodes[0], nodes[1], true));
                                        }
                                    }
                                    break;
                                }
                            case 2: {
                                    // Surface: distance between the first two nodes of the first
                                    // element of its 2D macro.
                                    List<int> nodes = vd.mesh.GetElement2dNodes(vd.mesh.mto.GetMacro2d(macro.Item2).firstElem);
                                    distances.Add(vd.mesh.CalcDistance(nodes[0], nodes[1], true));
                                    break;
                                }
                            case 3: {
                                    // Solids give two lengths: node 0 to node 1, and node 0 to
                                    // node 4, or to node 2 when the fifth entry is 0.
                                    List<int> nodes = vd.mesh.GetElement3dNodes(vd.mesh.mto.GetMacro3d(macro.Item2).firstElem, false);
                                    distances.Add(vd.mesh.CalcDistance(nodes[0], nodes[1], true));
                                    int num = 4;
                                    if (nodes[num] == 0) {
                                        num = 2;
                                    }
                                    distances.Add(vd.mesh.CalcDistance(nodes[0], nodes[num], true));
                                    break;
                                }
                        }
                    }
                    // Any 2D or 3D macro among the slave and masters adds a distance, so the list
                    // is not empty then; Max throws on an empty list.
                    radius = distances.Max();
                }
                else {
                    // Fixed radius from the set, used as is for every slave.
                    radius = set.sphregion_radius;
                }
                return radius;
            }

            /// <summary>
            /// Appends the master to the slave's list, creating the list on first use. Repeating a
            /// call adds the same master again.
            /// </summary>
            public static void FillSlavesAndMastersWF(ref Dictionary<(int, int), List<Tuple<int, int>>> slavesAndMasters, int slaveDim, int slave, int masterDim, int master) {
                if (slavesAndMasters.ContainsKey((slaveDim, slave))) {
                    slavesAndMasters[(slaveDim, slave)].Add(Tuple.Create(masterDim, master));
                }
                else {
                    List<Tuple<int, int>> mastersList = new List<Tuple<int, int>>() { Tuple.Create(masterDim, master) };
                    slavesAndMasters.Add((slaveDim, slave), mastersList);
                }
            }

            /// <summary>
            /// Collects master nodes around slave_node: a coarse block filter first, then the
            /// sphere distance test. A node shared by two masters appears once per master.
            /// </summary>
            public static List<int> GetSurroundingNodes(VelkaData vd, int slave_node, List<Tuple<int, int>> masters,
                Dictionary<int, List<double>> nodeCoor, Dictionary<int, List<int>> rosettes, double regionRadius) {
                List<int> macroSurroundingNodes = new List<int>();
                foreach (Tuple<int, int> macro in masters) {
                    int macroDimension = macro.Item1;
                    int macroId = macro.Item2;
                    switch (macroDimension) {
                        case 2: {
                                List<int> nodes = vd.mesh.GetMacro2dNodes_List(macroId);
                                // For 2D masters both block sizes equal the region radius.
                                List<int> block = SolverMc.Functions.NodesInBlock(regionRadius, regionRadius, slave_node, ref nodeCoor);
                                foreach (var node in nodes) {
                                    if (block.Contains(node)) {
                                        double distance = SolverMc.Functions.NodeInSphereDistance(nodeCoor[slave_node], nodeCoor[node], regionRadius, 3);
                                        // Nodes for which the helper returns -1, or exactly the
                                        // radius, are excluded.
                                        if (distance != -1 && distance != regionRadius)
                                            macroSurroundingNodes.Add(node);
                                    }
                                }
                                break;
                            }
                        case 3: {
                                List<int> nodes = vd.mesh.GetMacro3dNodes(macroId);
                                double radiusDim2 = regionRadius;
                                //find rosette - compare node number
                                if (rosettes.Count != 0) {
                                    var res = rosettes.Where(x => x.Value.Contains(slave_node)).FirstOrDefault();
                                    if (rosettes.ContainsKey(res.Key)) {
                                        radiusDim2 = SolverMc.Functions.FindSphereRadius(res.Value, nodeCoor);
                                    }
                                }
                                List<int> block = SolverMc.Functions.NodesInBlock(regionRadius, radiusDim2, slave_node, ref nodeCoor);
                                foreach (var node in nodes) {
                                    if (block.Contains(node)) {
                                        // The sphere test still uses regionRadius; only the block
                                        // filter uses the rosette-based size.
                                        double distance = SolverMc.Functions.NodeInSphereDistance(nodeCoor[slave_node], nodeCoor[node], regionRadius, 3);
                                        if (distance != -1 && distance != regionRadius)
                                            macroSurroundingNodes.Add(node);
                                    }
                                }
                                break;
                            }
                        // 1D masters contribute no nodes.
                        case 1: {
                                break;
                            }
                    }
                }
                return macroSurroundingNodes;
            }
        }
    }
}
