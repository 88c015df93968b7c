/*
 * Builds beam transformation records for runs of 1D elements, and the table of integrated nodes
 * that ties independent-mesh nodes to 1D, 2D or 3D elements. AddBtriOfElements walks consecutive
 * beam elements. For each one it derives an axis and an orientation vector, passes them to TransB
 * and stores the result per element id. CreateINTN first loads GINX data, then gathers candidate
 * nodes from members, surfaces and solids into one dictionary keyed by (node, dimension), and
 * resolves natural coordinates through CalcNaturalCoordinates. It optionally derives weights, and
 * only then calls FillNodes, which splits entries by dimension and numbers the distinct
 * eccentricities.
 */
using Newtonsoft.Json;
using SolverMc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class FileTR
    {
        /// <summary>
        /// Fills ven for the elements at positions start..end-1 of a macro, where the element id is
        /// Macro_first_elem + i, replacing any existing record. The orientation vector comes from
        /// rotation_to_node and is overridden by rot_vector when that is given. With
        /// rot_vector.vector2 set, a vector is carried from element to element around bends and the
        /// roll alfa is spread along the run. Returns the angle between the final carried vector
        /// and vector2, and 0 in every other case.
        /// </summary>
        internal static double AddBtriOfElements(Dictionary<int, FileTR.BTRI> ven, VelkaData.Mesh mesh, List<double> lenghts, int Macro_first_elem, int start, int end, int skip_ecc, double alfa, List<(double[] ecc_vector, VelkaData.coordinete_system ecc_coord)> eccentricity, FortranFunctions.e_rotation_def rotation_def, VelkaData.RotationByNode rotation_to_node, (double[] vector1, double[] vector2)? rot_vector, double[][] nodeFrames = null)
        {
            double endAngle = 0.0;
            double[] prevAxis = null;
            double[] axis = null;
            double[] data = null;
            double[] frame = null;
            // Sum of the run's element lengths, used to share alfa out by length. Example: lengths
            // 2 and 3 give a total of 5, so with alfa 0.4 each half-step is 0.4*0.5*2/5 = 0.08 for
            // the first element and 0.12 for the second.
            double totalLength = lenghts.GetRange(start, end - start).Sum();
            // 1-based position within the run; position 1 seeds the carried vector from vector1.
            int segment = 0;
            for (int i = start; i < end; ++i)
            {
                ++segment;
                int elemId = Macro_first_elem + i;
                // Keeps the previous element's axis so the angle between consecutive elements can
                // be measured further down.
                prevAxis = Functions.CopyArray<double>(axis);
                // Beam connectivity rows are indexed by elemId - 1, so element ids are 1-based;
                // column 0 is the first node and column 1 the second.
                double[] nodeCoordinate1 = mesh.GetNodeCoordinate(mesh.elem1d.beam[elemId - 1, 0], true);
                double[] nodeCoordinate2 = mesh.GetNodeCoordinate(mesh.elem1d.beam[elemId - 1, 1], true);
                double[] eccStart = null;
                double[] eccEnd = null;
                double[] vector = null;
                VelkaData.coordinete_system eccCoord = VelkaData.coordinete_system.Global;
                if (eccentricity != null && eccentricity.Count > 0)
                {
                    // The eccentricity list holds two entries per element (start, then end),
                    // counted from skip_ecc. Example: skip_ecc = 3 and i = 4 read entries 2 and 3.
                    // The coordinate system is taken from the start entry only.
                    int eccIndex = i - skip_ecc;
                    eccCoord = eccentricity[eccIndex * 2].ecc_coord;
                    eccStart = Functions.CopyArray<double>(eccentricity[eccIndex * 2].ecc_vector);
                    eccEnd = Functions.CopyArray<double>(eccentricity[eccIndex * 2 + 1].ecc_vector);
                }
                VelkaData.coordinete_system transCoord = VelkaData.coordinete_system.Global;
                double deg_ang = alfa;
                // Element axis runs from the first node to the second.
                axis = Functions.CreateVectorAB(nodeCoordinate1, nodeCoordinate2);
                if (rotation_to_node != null)
                {
                    // The orientation points from the element's first node toward the reference
                    // node and is optionally turned about the element axis by rotation_angle.
                    vector = Functions.CreateVectorAB(nodeCoordinate1, rotation_to_node.coordinates);
                    if (rotation_to_node.rotation_angle.HasValue)
                        vector = Functions.RodriguesRotateVector(vector, axis, new double?(rotation_to_node.rotation_angle.Value));
                }
                // This block runs after the rotation_to_node block and overwrites vector, so
                // rot_vector wins when both are supplied.
                if (rot_vector.HasValue)
                {
                    // Single-vector mode: every element uses vector1, turned by the full alfa
                    // about its own axis.
                    if (rot_vector.Value.vector2 == null)
                    {
                        vector = rot_vector.Value.vector1;
                        if (Math.Abs(deg_ang) > 1E-20)
                            vector = Functions.RodriguesRotateVector(vector, axis, new double?(deg_ang));
                    }
                    else
                    {
                        // Two-vector mode: data is the vector carried into this element and frame
                        // what is carried out of it.
                        double deg_ang1 = 0.0;
                        if (segment == 1)
                        {
                            // The first element starts from vector1. prevAxis is set to the
                            // current axis so the first bend angle is zero.
                            data = rot_vector.Value.vector1;
                            prevAxis = Functions.CopyArray<double>(axis);
                        }
                        else
                        {
                            // At a bend, the carried vector is turned about the cross product of
                            // the old and new axes by the angle between them, so it follows the
                            // beam around the corner.
                            deg_ang1 = Functions.VectorAngle(prevAxis, axis);
                            if (Math.Abs(deg_ang1) > 1E-20)
                            {
                                double[] vvz = Functions.VectorSoucin(prevAxis, axis);
                                data = Functions.MatrixXVector(Functions.Rodrigues(vvz, new double?(deg_ang1)), frame);
                            }
                            else
                                data = Functions.CopyArray<double>(frame);
                        }
                        if (Math.Abs(deg_ang) > 1E-20)
                        {
                            frame = Functions.Rodrigues(axis, new double?(deg_ang * 0.5 * lenghts[i] / totalLength));
                            vector = Functions.MatrixXVector(frame, data);
                        }
                        else
                        {
                            vector = data;
                            // With no roll the vector is carried forward unchanged.
                            frame = Functions.CopyArray<double>(data);
                        }
                    }
                    // The roll is already built into vector, so TransB receives a zero angle in
                    // both rot_vector modes.
                    deg_ang = 0.0;
                }
                // Converts the angle to degrees for TransB, e.g. 0.5 becomes about 28.65.
                double degang = deg_ang * 180.0 / Math.PI;
                // True when there is no eccentricity or when start and end eccentricities match
                // component-wise within 1E-12.
                bool defaultTrans = eccStart == null || Functions.CompareTwoArrays(eccStart, eccEnd, 1E-12);
                (double[] transf, double[] w_transf, double[] rw_transf) = FortranFunctions.TransB(axis, eccStart, eccEnd, eccCoord, degang, vector, new double?(lenghts[i]), transCoord, rotation_def);
                if (nodeFrames != null)
                {
                    int idx = i - skip_ecc;
                    if (idx >= 0 && idx < nodeFrames.Length)
                    {
                        // Only indices inside nodeFrames are written; others are skipped without
                        // error. With absent or equal eccentricities the element's own transf is
                        // stored. Otherwise TransB is run again without eccentricities and its
                        // first item is stored.
                        nodeFrames[idx] = defaultTrans ? transf : FortranFunctions.TransB(axis, null, null, eccCoord, degang, vector, new double?(lenghts[i]), transCoord, rotation_def).Item1;
                    }
                }
                // Repeated calls for the same element replace the earlier record instead of
                // throwing.
                if (ven.ContainsKey(elemId))
                    ven[elemId] = new BTRI(transf, w_transf, rw_transf, eccStart, eccEnd);
                else
                    ven.Add(elemId, new BTRI(transf, w_transf, rw_transf, eccStart, eccEnd));
                // Second half-step: advances the carried vector past this element. The condition
                // uses alfa because deg_ang has been zeroed by now.
                if (rot_vector.HasValue && rot_vector.Value.vector2 != null && Math.Abs(alfa) > 1E-20)
                    frame = Functions.MatrixXVector(frame, vector);
            }
            // Measured on the vector carried out of the last element, so an empty run (start ==
            // end) leaves frame null here.
            if (rot_vector.HasValue && rot_vector.Value.vector2 != null)
                endAngle = Functions.VectorAngle(frame, rot_vector.Value.vector2);
            return endAngle;
        }

        /// <summary>
        /// Appends elem_id to the node's list, creating the list on first use. Duplicates are kept,
        /// so adding the same pair twice lists the element twice.
        /// </summary>
        internal static void AddElementToNode(Dictionary<int, List<int>> idx, int node, int elem_id)
        {
            List<int> ints;
            if (!idx.TryGetValue(node, out ints))
            {
                ints = new List<int>();
                idx[node] = ints;
            }
            ints.Add(elem_id);
        }

        public partial class INTN
        {
            /// <summary>
            /// Set only by FillWeightData; marks that vahove_fce holds weight lists.
            /// </summary>
            public bool weights;
            /// <summary>
            /// Running counter for eccentricity indices. It is excluded from JSON, so an instance
            /// read by ReadFileIntn restarts at 0. Index 0 is reserved for "no eccentricity".
            /// </summary>
            [JsonIgnore]
            public int excIx;
            /// <summary>
            /// Node id mapped to its element, eccentricity index (a key of exc, or 0 for none),
            /// creator and natural coordinates; one dictionary per element dimension.
            /// </summary>
            public Dictionary<int, (int id_elem, int id_dic, INTN.e_creator creator, double[] natural)> nodesTo1D = new Dictionary<int, (int, int, INTN.e_creator, double[])>();
            public Dictionary<int, (int id_elem, int id_dic, INTN.e_creator creator, double[] natural)> nodesTo2D = new Dictionary<int, (int, int, INTN.e_creator, double[])>();
            public Dictionary<int, (int id_elem, int id_dic, INTN.e_creator creator, double[] natural)> nodesTo3D = new Dictionary<int, (int, int, INTN.e_creator, double[])>();
            public Dictionary<int, List<(int node, double weight)>> vahove_fce = new Dictionary<int, List<(int, double)>>();
            /// <summary>
            /// Eccentricity index mapped to its offset triple, shared by every node entry with that
            /// id_dic.
            /// </summary>
            public Dictionary<int, (double Ecc_x, double Ecc_y, double Ecc_z)> exc = new Dictionary<int, (double, double, double)>();

            public INTN()
            {
            }

            /// <summary>
            /// Looks only at the three node maps; weights and eccentricities do not count.
            /// </summary>
            public bool IsEmpty()
            {
                return this.nodesTo1D.Count <= 0 && this.nodesTo2D.Count <= 0 && !(this.nodesTo3D.Count > 0);
            }

            /// <summary>
            /// Each entry goes into the map of its dimension. Nonzero eccentricities are numbered
            /// so identical triples share one index. Example with excIx at 0: offsets (0,0,0.5),
            /// (0,0,0.5) and (0.1,0,0) get indices 1, 1 and 2, and (0,0,0) gets 0. A node already
            /// present in the target map makes Add throw.
            /// </summary>
            public void FillNodes(Dictionary<(int node, int dim), (int elem, double exc_x, double exc_y, double exc_z, INTN.e_creator creator, double[] natural)> d, FileTR fileTR, VelkaData.Mesh mesh)
            {
                Dictionary<(double exc_x, double exc_y, double exc_z), int> excIndices = new Dictionary<(double exc_x, double exc_y, double exc_z), int>();
                foreach (KeyValuePair<(int, int), (int elem, double exc_x, double exc_y, double exc_z, INTN.e_creator creator, double[] natural)> keyValuePair in d)
                {
                    int node = keyValuePair.Key.Item1;
                    int excIndex = 0;
                    // A component counts as nonzero only above 1E-12. Triples that pass are then
                    // matched by exact equality, so offsets differing by a rounding error get
                    // separate indices.
                    if (Math.Abs(keyValuePair.Value.exc_x) > 1E-12 || Math.Abs(keyValuePair.Value.exc_y) > 1E-12 || Math.Abs(keyValuePair.Value.exc_z) > 1E-12)
                    {
                        (double exc_x, double exc_y, double exc_z) excKey = (keyValuePair.Value.exc_x, keyValuePair.Value.exc_y, keyValuePair.Value.exc_z);
                        int existingIndex;
                        if (excIndices.TryGetValue(excKey, out existingIndex))
                        {
                            excIndex = existingIndex;
                        }
                        else
                        {
                            // excIndices is local while excIx persists, so a second call keeps
                            // counting up and never reuses an index.
                            ++this.excIx;
                            excIndices.Add(excKey, this.excIx);
                            excIndex = this.excIx;
                        }
                    }
                    (int id_elem, int id_dic, INTN.e_creator creator, double[] natural) entry = (keyValuePair.Value.elem, excIndex, keyValuePair.Value.creator, keyValuePair.Value.natural);
                    // The key's second item is the dimension; any value other than 1, 2 or 3
                    // aborts.
                    switch (keyValuePair.Key.Item2)
                    {
                        case 1:
                            this.nodesTo1D.Add(node, entry);
                            continue;
                        case 2:
                            this.nodesTo2D.Add(node, entry);
                            continue;
                        case 3:
                            this.nodesTo3D.Add(node, entry);
                            continue;
                        default:
                            throw new System.NotImplementedException("Problem at integrated nodes evaluation!");
                    }
                }
                // exc is filled only after every node has its index, reversing the triple-to-index
                // map.
                foreach (KeyValuePair<(double, double, double), int> keyValuePair in excIndices)
                    this.exc.Add(keyValuePair.Value, keyValuePair.Key);
            }

            /// <summary>
            /// The caller's lists are stored as the same List instances; a key already in
            /// vahove_fce makes Add throw.
            /// </summary>
            public void FillWeightData(Dictionary<int, List<(int node, double weight)>> dict)
            {
                weights = true;
                foreach (KeyValuePair<int, List<(int node, double weight)>> keyValuePair in dict)
                    vahove_fce.Add(keyValuePair.Key, keyValuePair.Value);
            }

            /// <summary>
            /// Returns null when the file is missing, or when it has zero length and
            /// Mlink.IsSymbolic does not report a symbolic link. Type names in the JSON are not
            /// honoured (TypeNameHandling.None), so the file deserializes only as the declared
            /// shape.
            /// </summary>
            public static FileTR.INTN ReadFileIntn(
              string working_folder,
              string file)
            {
                FileTR.INTN intn = (FileTR.INTN)null;
                string path = System.IO.Path.Combine(working_folder, file);
                if (System.IO.File.Exists(path) && (SolverMc.Mlink.IsSymbolic(path) || new System.IO.FileInfo(path).Length != 0L))
                {
                    using (System.IO.StreamReader streamReader = System.IO.File.OpenText(path))
                    {
                        JsonSerializer jsonSerializer = new JsonSerializer();
                        jsonSerializer.TypeNameHandling = TypeNameHandling.None;
                        intn = (FileTR.INTN)jsonSerializer.Deserialize((System.IO.TextReader)streamReader, typeof(FileTR.INTN));
                    }
                }
                return intn;
            }

            /// <summary>
            /// Runs the GINX load only to collect pile nodes: both dictionaries are null and the
            /// last argument is true. The collected nodes are then turned into pile members. Any
            /// failure is rethrown wrapped, with the cause as inner exception.
            /// </summary>
            public static void CreateINTNMembers(VelkaData VD)
            {
                List<int> pileNodes = new List<int>();
                bool doGinx = true;
                try
                {
                    if (doGinx)
                        Input.GINXfile.LoadGinxIndependentIntegrationData(VD.workingFolder, VD.name, VD.mesh, (Dictionary<(int node, int dim), (int elem, double exc_x, double exc_y, double exc_z, FileTR.INTN.e_creator creator, double[] natural)>)null, (Dictionary<int, List<int>>)null, pileNodes, true);
                    VD.members.AddPileMembers(VD, pileNodes);
                }
                catch (Exception ex)
                {
                    throw new Exception("Problem with generation of integrated nodes!", ex);
                }
            }

            /// <summary>
            /// Returns null when no node entry is found. GINX data is loaded first, so its external
            /// entries are already in data when members (dimension 1), surfaces (2) and solids (3)
            /// add theirs. External entries still lacking natural coordinates are then resolved,
            /// weights are derived, and FillNodes runs last.
            /// </summary>
            public static FileTR.INTN CreateINTN(
              MinorTask.TaskInfo taskInfo,
              VelkaData VD,
              FileTR fileTr)
            {
                FileTR.INTN intn = (FileTR.INTN)null;
                Dictionary<(int node, int dim), (int elem, double exc_x, double exc_y, double exc_z, FileTR.INTN.e_creator creator, double[] natural)> data = new Dictionary<(int, int), (int, double, double, double, FileTR.INTN.e_creator, double[])>();
                Dictionary<int, List<(int node, double weight)>> dict = new Dictionary<int, List<(int, double)>>();
                Dictionary<int, List<int>> idx = new Dictionary<int, List<int>>();
                bool calculateInt_InSM = true;
                bool doGinx = true;
                try
                {
                    if (doGinx)
                        Input.GINXfile.LoadGinxIndependentIntegrationData(taskInfo.RootWorkingFolder, taskInfo.name, VD.mesh, data, idx, (List<int>)null, false);
                    // Used below only to decide whether weight data is built; an absent
                    // independent mesh gives an empty set.
                    HashSet<int> sphregionNodes = VD.meshSettings.independent_mesh?.GetSphregionHashSet(VD.solids) ?? new HashSet<int>();
                    foreach (VelkaData.Member member in VD.members.member)
                    {
                        FileTR.INTN.IntegratingMember integrating = new FileTR.INTN.IntegratingMember();
                        integrating.mem = member;
                        VelkaData.Member mem = integrating.mem;
                        if (mem.line != null)
                        {
                            HashSet<int> lineNodes = new HashSet<int>();
                            if (!doGinx)
                            {
                                foreach (VelkaData.Member other in VD.members.member.Where<VelkaData.Member>(new Func<VelkaData.Member, bool>(integrating.LiesOnIntegratedLine)))
                                    lineNodes.UnionWith((IEnumerable<int>)VD.mesh.GetMacro1dNodes(other.id, false));
                            }
                            // The set merges the member's listed nodes with every node on its
                            // listed lines, so a node named both ways is handled once.
                            lineNodes.UnionWith((IEnumerable<int>)mem.line.integrated_nodes_independent);
                            foreach (int lineId in mem.line.integrated_lines_independent)
                                lineNodes.UnionWith((IEnumerable<int>)VD.mesh.lin.GetNodesOnLine(lineId));
                            foreach (int node in lineNodes)
                            {
                                (int, int) key = (node, 1);
                                // For lines, any existing entry, whatever its creator, has its
                                // natural coordinates recomputed. A node already claimed by an
                                // earlier member therefore stays on that member's element.
                                if (data.ContainsKey(key))
                                {
                                    FileTR.INTN.CalcNaturalCoordinates(key, ref data, VD.mesh, fileTr);
                                }
                                else
                                {
                                    // Searches the member's own macro; the node is accepted only
                                    // when an element is found (id > 0) and the point is not
                                    // outside it.
                                    int elem = VD.mesh.FindElemForNodeInMacro1D(fileTr, node, mem.id, out bool outside, out double[] natural, true);
                                    if (elem > 0 && !(calculateInt_InSM && outside) && !data.ContainsKey(key))
                                    {
                                        double[] offset = new double[3];
                                        if (!doGinx)
                                        {
                                            (int node1, int node2) elem1dNodes = VD.mesh.GetElem1dNodes(elem);
                                            double[] nodeCoordinate = VD.mesh.GetNodeCoordinate(key.Item1, true);
                                            double[] startCoordinate = VD.mesh.GetNodeCoordinate(elem1dNodes.node1, true);
                                            double[] endCoordinate = VD.mesh.GetNodeCoordinate(elem1dNodes.node2, true);
                                            double[] projected = SolverMc.Functions.LinearInterpolation(startCoordinate, endCoordinate, natural[0]);
                                            offset = SolverMc.Functions.SubtractTwoArrays(nodeCoordinate, projected);
                                        }
                                        // Entries found here carry a zero offset and are marked as
                                        // created by the solver (sm).
                                        data.Add(key, (elem, offset[0], offset[1], offset[2], FileTR.INTN.e_creator.sm, natural));
                                    }
                                }
                            }
                        }
                    }
                    foreach (VelkaData.Surface surface in VD.surfaces.surface)
                    {
                        // Modelling surfaces are skipped here and collected per solid in the loop
                        // further down.
                        if (!(surface is VelkaData.Surface_modelling))
                        {
                            HashSet<int> nodes = new HashSet<int>();
                            nodes.UnionWith((IEnumerable<int>)surface.geometry.integrated_nodes_independent);
                            // Line nodes are added only when the surface does not use the Genex
                            // flag for its lines.
                            if (!surface.geometry.integrated_lines_independent_useGenex)
                            {
                                foreach (int lineId in surface.geometry.integrated_lines_independent)
                                    nodes.UnionWith((IEnumerable<int>)VD.mesh.lin.GetNodesOnLine(lineId));
                            }
                            foreach (int surfaceId in surface.geometry.integrated_surfaces_independent)
                                nodes.UnionWith((IEnumerable<int>)VD.mesh.GetMacro2dNodes(surfaceId));
                            {
                                FileTR.INTN.SurfaceElements surfaceElements = new FileTR.INTN.SurfaceElements();
                                surfaceElements.elems = VD.mesh.mto.GetMacro2d(surface.id).GetElements();
                                // Also pulls in nodes of entries already in data that
                                // SurfaceElements.IsOnElements accepts against this surface's
                                // elements. The node selector delegate is created once and cached
                                // in EntryNode.Selector.
                                nodes.UnionWith(data.Where<KeyValuePair<(int, int), (int, double, double, double, FileTR.INTN.e_creator, double[])>>(new Func<KeyValuePair<(int, int), (int, double, double, double, FileTR.INTN.e_creator, double[])>, bool>(surfaceElements.IsOnElements)).Select<KeyValuePair<(int, int), (int, double, double, double, FileTR.INTN.e_creator, double[])>, int>(FileTR.INTN.EntryNode.Selector ?? (FileTR.INTN.EntryNode.Selector = new Func<KeyValuePair<(int, int), (int, double, double, double, FileTR.INTN.e_creator, double[])>, int>(FileTR.INTN.EntryNode.Instance.GetNode))));
                                foreach (int node in nodes)
                                {
                                    (int, int) key = (node, 2);
                                    // Unlike the line case, only external entries are recomputed;
                                    // an sm entry from an earlier surface is left as it is.
                                    if (data.ContainsKey(key) && data[key].creator == FileTR.INTN.e_creator.external)
                                    {
                                        FileTR.INTN.CalcNaturalCoordinates(key, ref data, VD.mesh, fileTr);
                                    }
                                    else
                                    {
                                        int elem = VD.mesh.FindElemForNodeInMacro2D(fileTr, node, surface.id, out bool outside, out double[] natural, true, false);
                                        if (elem > 0 && !(calculateInt_InSM && outside) && !data.ContainsKey(key))
                                            data.Add(key, (elem, 0.0, 0.0, 0.0, FileTR.INTN.e_creator.sm, natural));
                                    }
                                }
                            }
                        }
                    }
                    foreach (VelkaData.Solid solid in VD.solids.solid)
                    {
                        HashSet<int> nodes = new HashSet<int>();
                        nodes.UnionWith((IEnumerable<int>)solid.integrated_nodes_independent);
                        foreach (int lineId in solid.integrated_lines_independent)
                        {
                            List<int> nodesOnLine = VD.mesh.lin.GetNodesOnLine(lineId);
                            // Walks backward so RemoveAt does not shift positions still to be
                            // visited. A line node found in idx is replaced by its mapped nodes.
                            // Example: [5, 7, 9] with 7 mapped to [70, 71] yields 5, 9, 70 and 71.
                            for (int index = nodesOnLine.Count - 1; index > -1; --index)
                            {
                                List<int> mappedNodes;
                                if (idx.TryGetValue(nodesOnLine[index], out mappedNodes))
                                {
                                    nodesOnLine.RemoveAt(index);
                                    nodes.UnionWith((IEnumerable<int>)mappedNodes);
                                }
                            }
                            nodes.UnionWith((IEnumerable<int>)nodesOnLine);
                        }
                        foreach (int surfaceId in solid.integrated_surfaces_independent)
                            nodes.UnionWith((IEnumerable<int>)VD.mesh.GetMacro2dNodes(surfaceId));
                        foreach (int solidId in solid.integrated_solids_independent)
                            nodes.UnionWith((IEnumerable<int>)VD.mesh.GetMacro3dNodes(solidId));
                        foreach (VelkaData.Surface surface in solid.surface)
                        {
                            if (surface is VelkaData.Surface_modelling)
                            {
                                nodes.UnionWith((IEnumerable<int>)surface.geometry.integrated_nodes_independent);
                                if (!surface.geometry.integrated_lines_independent_useGenex)
                                {
                                    foreach (int lineId in surface.geometry.integrated_lines_independent)
                                        nodes.UnionWith((IEnumerable<int>)VD.mesh.lin.GetNodesOnLine(lineId));
                                }
                                foreach (int surfaceId in surface.geometry.integrated_surfaces_independent)
                                    nodes.UnionWith((IEnumerable<int>)VD.mesh.GetMacro2dNodes(surfaceId));
                            }
                        }
                        foreach (int node in nodes)
                        {
                            (int, int) key = (node, 3);
                            if (data.ContainsKey(key) && data[key].creator == FileTR.INTN.e_creator.external)
                            {
                                // The 3D path of CalcNaturalCoordinates does not use fileTr, so
                                // null is passed.
                                FileTR.INTN.CalcNaturalCoordinates(key, ref data, VD.mesh, (FileTR)null);
                            }
                            else if (!data.ContainsKey(key))
                            {
                                int elem = VD.mesh.FindElemForNodeInMacro3D(node, solid.id, out bool outside, true);
                                if (elem > 0 && !(calculateInt_InSM && outside) && !data.ContainsKey(key))
                                {
                                    double[] solvePoint = (double[])null;
                                    // A node whose element is found but whose natural coordinates
                                    // cannot be solved, or fall outside, aborts the whole build.
                                    if (!VD.mesh.FindNaturalCoordinatesForNodeIn3DElem(key.Item1, elem, (double[])null, out outside, out solvePoint, true) || outside)
                                        throw new Exception($"Not able to calculate natural coordinates of node {key.Item1} on 2d element {elem}!");
                                    data.Add(key, (elem, 0.0, 0.0, 0.0, FileTR.INTN.e_creator.sm, solvePoint));
                                }
                            }
                        }
                    }
                    // Iterates over a snapshot of the keys because CalcNaturalCoordinates replaces
                    // values and, in 3D, removes entries, which would break live enumeration.
                    foreach ((int, int) key in data.Keys.ToList<(int, int)>())
                    {
                        if (data[key].creator == FileTR.INTN.e_creator.external && data[key].natural == null)
                            FileTR.INTN.CalcNaturalCoordinates(key, ref data, VD.mesh, fileTr);
                    }
                    if (data.Count > 0)
                    {
                        intn = new FileTR.INTN();
                        if (sphregionNodes.Count > 0)
                            dict = FileTR.INTN.TryCreateWeightData(taskInfo, VD.meshSettings.independent_mesh, VD, fileTr, idx, ref data);
                        if (VD.meshSettings.independent_mesh != null && VD.meshSettings.independent_mesh.type == VelkaData.e_independent_mesh_type.Weights)
                            dict = FileTR.INTN.TryCreateWeightDataFromShapeFunctions(taskInfo, VD, fileTr, idx, ref data, dict);
                        if (dict.Count > 0)
                            intn.FillWeightData(dict);
                        intn.FillNodes(data, fileTr, VD.mesh);
                    }
                }
                catch (Exception ex)
                {
                    // Every failure surfaces with this one message, with the cause kept as inner
                    // exception.
                    throw new Exception("Problem with generation of integrated nodes!", ex);
                }
                return intn;
            }

            /// <summary>
            /// The search point is the node's initial coordinate minus its eccentricity when any
            /// component exceeds 1E-09. Example: node (1,2,3) with offset (0,0,0.5) is searched at
            /// (1,2,2.5). Only the natural coordinates are replaced; element, offset and creator
            /// are kept. In 1D and 2D, a failed search or an outside point throws. In 3D an outside
            /// point removes the entry and only a failed search throws.
            /// </summary>
            public static void CalcNaturalCoordinates(
              (int node, int dim) dum,
              ref Dictionary<(int, int), (int elem, double exc_x, double exc_y, double exc_z, FileTR.INTN.e_creator creator, double[] natural)> data,
              VelkaData.Mesh mesh,
              FileTR fileTr)
            {
                int dimension = dum.dim;
                switch (dimension)
                {
                    case 1:
                        double[] xyz;
                        if (Math.Abs(data[dum].exc_x) > 1E-09 || Math.Abs(data[dum].exc_y) > 1E-09 || Math.Abs(data[dum].exc_z) > 1E-09)
                            xyz = SolverMc.Functions.SubtractTwoArrays(mesh.xyz0.GetNodeXYZ(dum.node), new double[3]
                            {
                  data[dum].exc_x,
                  data[dum].exc_y,
                  data[dum].exc_z
                            });
                        else
                            xyz = mesh.xyz0.GetNodeXYZ(dum.node);
                        if (mesh.FindNaturalCoordinatesForNodeIn1DElem(fileTr, dum.node, data[dum].elem, out bool outside1, out double[] natural1, xyz, true, true) && !outside1)
                        {
                            data[dum] = (data[dum].elem, data[dum].exc_x, data[dum].exc_y, data[dum].exc_z, data[dum].creator, natural1);
                            break;
                        }
                        throw new Exception($"Not able to calculate natural coordinates of node {dum.node} on 1d element {data[dum].elem}!");
                    case 2:
                        double[] xyz1;
                        if (Math.Abs(data[dum].exc_x) > 1E-09 || Math.Abs(data[dum].exc_y) > 1E-09 || Math.Abs(data[dum].exc_z) > 1E-09)
                            xyz1 = SolverMc.Functions.SubtractTwoArrays(mesh.xyz0.GetNodeXYZ(dum.node), new double[3]
                            {
                  data[dum].exc_x,
                  data[dum].exc_y,
                  data[dum].exc_z
                            });
                        else
                            xyz1 = mesh.xyz0.GetNodeXYZ(dum.node);
                        if (mesh.FindNaturalCoordinatesForNodeIn2DElem(fileTr, dum.node, data[dum].elem, out bool outside2, out double[] natural2, xyz1, true, true) && !outside2)
                        {
                            data[dum] = (data[dum].elem, data[dum].exc_x, data[dum].exc_y, data[dum].exc_z, data[dum].creator, natural2);
                            break;
                        }
                        throw new Exception($"Not able to calculate natural coordinates of node {dum.node} on 2d element {data[dum].elem}!");
                    case 3:
                        double[] xyz2;
                        if (Math.Abs(data[dum].exc_x) > 1E-09 || Math.Abs(data[dum].exc_y) > 1E-09 || Math.Abs(data[dum].exc_z) > 1E-09)
                            xyz2 = SolverMc.Functions.SubtractTwoArrays(mesh.xyz0.GetNodeXYZ(dum.node), new double[3]
                            {
                  data[dum].exc_x,
                  data[dum].exc_y,
                  data[dum].exc_z
                            });
                        else
                            xyz2 = mesh.xyz0.GetNodeXYZ(dum.node);
                        if (mesh.FindNaturalCoordinatesForNodeIn3DElem(dum.node, data[dum].elem, xyz2, out bool outside3, out double[] natural3, true))
                        {
                            if (outside3)
                            {
                                // The 3D case drops the entry instead of failing, so callers must
                                // not assume the key still exists afterwards.
                                data.Remove(dum);
                                break;
                            }
                            data[dum] = (data[dum].elem, data[dum].exc_x, data[dum].exc_y, data[dum].exc_z, data[dum].creator, natural3);
                            break;
                        }
                        throw new Exception($"Not able to calculate natural coordinates of node {dum.node} in 3d element {data[dum].elem}!");
                    default:
                        // Dimensions other than 1, 2 or 3 cannot be resolved and always throw.
                        throw new Exception($"Not able to calculate natural coordinates of node {dum.node} in {dum.dim}d element {data[dum].elem}!");
                }
            }
        }
    }
}
