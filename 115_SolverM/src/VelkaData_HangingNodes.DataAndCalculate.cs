/*
 * Builds, once per HangingNodes object, the tables that tie hanging mesh nodes to the elements
 * they depend on. Calculate reads the integrated-node data of a FileTR, which is split into
 * nodesTo1D, nodesTo2D and nodesTo3D. For each solid, surface, member and release macro whose
 * elements contain such nodes, it stores one Data record with one list per affected element and
 * one OneLine per element node. The records go into nine lists named by slave dimension and group.
 * The approximation weights of every referenced node are then copied into
 * approximation_region_weights and sorted. The calculated flag stops later calls from adding the
 * records again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM;

public partial class VelkaData
{
    public partial class HangingNodes
    {
        /// <summary>
        /// One record per slave macro and group. slave_typ and slave_macro name the macro, and the
        /// map holds one inner list per element, in the order the mesh returned the elements.
        /// </summary>
        [Serializable]
        public class Data
        {
            /// <summary>
            /// Each value equals the slave macro's dimension: members and node releases give _1d,
            /// surfaces and line-type releases give _2d, and solids and surface releases give _3d.
            /// </summary>
            public enum e_slave_type { _1d = 1, _2d = 2, _3d = 3 }
            public e_slave_type slave_typ;
            /// <summary>
            /// For solids, surfaces and members this is the object's own id; for releases it is the
            /// macro id mapped from the release.
            /// </summary>
            public int slave_macro;
            /// <summary>
            /// Equals the number of inner lists in the map, because both come from the same element
            /// list.
            /// </summary>
            public int slave_macro_elem_count;
            
            /// <summary>
            /// Links one element node to what it is tied to. node and slave_element locate the node
            /// in its slave element, while element, exc and weights come from the FileTR entry for
            /// that node.
            /// </summary>
            [Serializable]
            public class OneLine
            {
                public int slave_element;
                public int node;
                public int element;
                public int exc;

                /// <summary>
                /// Assigned by reference from the FileTR tuple, so every entry for one hanging node
                /// shares the same array.
                /// </summary>
                public double[] weights;

                /// <summary>
                /// Used for the placeholder entry, whose node is 0; Calculate skips that entry when
                /// gathering weights.
                /// </summary>
                public OneLine() { }
                public OneLine(int node, int slave_element, int element, int exc, double[] weights)
                {
                    this.node = node;
                    this.slave_element = slave_element;
                    this.element = element;
                    this.exc = exc;
                    this.weights = weights;
                }
            }

            public int bit_deactivation;
            /// <summary>
            /// Each inner list follows the element's node order from the mesh and puts a
            /// placeholder at every position of a node that is not hanging, so positions match the
            /// element's nodes. 1D elements always have exactly two entries.
            /// </summary>
            public List<List<OneLine>> slave_elem_nodes_map_to_master_elems = new List<List<OneLine>>();
        }

        /// <summary>
        /// Does nothing when the tables are already calculated or when the FileTR has no integrated
        /// nodes. Calculate only adds to the nine data lists and approximation_region_weights and
        /// never clears them, which is why the flag guards the body.
        /// </summary>
        public void Calculate(VelkaData vd, Mesh mesh, FileTR fileTr)
        {
            if (!calculated && fileTr.integrated_nodes != null)
            {
                if (fileTr.integrated_nodes.exc.Count > 0)
                {
                    // The exc values are stored in key order; when the FileTR dictionary is empty,
                    // exc keeps whatever it held before.
                    exc = fileTr.integrated_nodes.exc.OrderBy(x => x.Key).Select(x => x.Value).ToList();
                }

                // Groups 1, 2 and 3 read nodesTo1D, nodesTo2D and nodesTo3D and choose the
                // matching To1d, To2d or To3d lists; this fixed list never reaches the default
                // branches.
                foreach (var dataGroup in new List<int>() { 1, 2, 3 })
                {
                    // Maps a hanging node id to the element, exc value, creator and weight array
                    // stored for it in the FileTR.
                    Dictionary<int, (int element, int exc, FileTR.INTN.e_creator creator, double[] weight)> slaveNodesObj;
                    switch (dataGroup)
                    {
                        case 1:
                            slaveNodesObj = fileTr.integrated_nodes.nodesTo1D;
                            break;
                        case 2:
                            slaveNodesObj = fileTr.integrated_nodes.nodesTo2D;
                            break;
                        case 3:
                            slaveNodesObj = fileTr.integrated_nodes.nodesTo3D;
                            break;
                        default:
                            throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                    }
                    // A copy of the keys, so removing nodes from it below leaves the FileTR
                    // dictionary unchanged.
                    HashSet<int> slaveNodesKeys = slaveNodesObj.Keys.ToHashSet();
                    if (slaveNodesKeys.Count >= 1)
                    {
                        // One shared placeholder for all non-hanging positions in this group;
                        // changing its fields would change every such entry.
                        Data.OneLine emptyNode = new Data.OneLine();
                        // Only for weighted data in group 2: a hanging node is dropped when its
                        // approximation uses a node of a 2D macro that is in the mesh but not in
                        // vd.surfaces.
                        if (fileTr.integrated_nodes.weights && dataGroup == 2)
                        {
                            List<int> deactivatedMacro = mesh.mto.macro2d.Keys.Except(vd.surfaces.surface.Select(x => x.id)).ToList();
                            if (deactivatedMacro.Count > 0)
                            {
                                // Walks the set from the last index down; each pass removes at
                                // most the node at index i, and the break stops checking further
                                // macros for it.
                                for (int i = slaveNodesKeys.Count - 1; i > -1; i--)
                                {
                                    // First throws InvalidOperationException if a remaining
                                    // hanging node has no entry in vahove_fce.
                                    var approx = fileTr.integrated_nodes.vahove_fce.Where(x => x.Key == slaveNodesKeys.ElementAt(i)).First();
                                    foreach (int deactSurf in deactivatedMacro)
                                    {
                                        // A node is dropped as soon as any one of its
                                        // approximation entries lies on any one deactivated macro.
                                        if(approx.Value.Any(x=>vd.mesh.GetMacro2dNodes(deactSurf).Contains(x.node)))
                                        {
                                            slaveNodesKeys.Remove(slaveNodesKeys.ElementAt(i));
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // For solids, the solid's own id is the 3D macro searched for hanging
                        // nodes.
                        foreach (var z1 in vd.solids.solid)
                        {
                            // The elements of this macro that the mesh returns for the remaining
                            // hanging nodes; an empty result creates no record.
                            List<int> elemList = mesh.GetMacro3dElementsContainingNodes(z1.id, slaveNodesKeys);
                            int count = elemList.Count;

                            if (count > 0)
                            {
                                Data data = new Data();
                                data.slave_typ = Data.e_slave_type._3d;
                                data.slave_macro = z1.id;
                                data.slave_macro_elem_count = count;
                                for (int i = 0; i < count; i++)
                                {
                                    var jj = new List<Data.OneLine>();
                                    foreach (var node in mesh.GetElement3dNodes(elemList[i]))
                                    {
                                        // Hanging nodes get a full entry from the group's
                                        // dictionary and every other node gets the placeholder,
                                        // which keeps one entry per element node.
                                        if (slaveNodesKeys.Contains(node))
                                        {
                                            jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                        }
                                        else
                                        {
                                            jj.Add(emptyNode);
                                        }
                                    }
                                    data.slave_elem_nodes_map_to_master_elems.Add(jj);
                                }
                                // The group picks the target list; for a solid it is data3dTo1d,
                                // data3dTo2d or data3dTo3d.
                                switch (dataGroup)
                                {
                                    case 1:
                                        data3dTo1d.Add(data);
                                        break;
                                    case 2:
                                        data3dTo2d.Add(data);
                                        break;
                                    case 3:
                                        data3dTo3d.Add(data);
                                        break;
                                    default:
                                        throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                                }
                            }
                        }
                        // Surface releases: release_2d maps the release id to a macro that is
                        // searched with the 3D element queries, so these records are also _3d.
                        foreach (var z1 in vd.contacts.surface_releases)
                        {
                            // Releases with no mapped macro in release_2d are skipped.
                            if (mesh.relmacr.release_2d.TryGetValue(z1.id, out var z2))
                            {
                                List<int> elemList = mesh.GetMacro3dElementsContainingNodes(z2, slaveNodesKeys);
                                int count = elemList.Count;

                                if (count > 0)
                                {
                                    Data data = new Data();
                                    data.slave_typ = Data.e_slave_type._3d;
                                    data.slave_macro = z2;
                                    data.slave_macro_elem_count = count;
                                    for (int i = 0; i < count; i++)
                                    {
                                        var jj = new List<Data.OneLine>();
                                        foreach (var node in mesh.GetElement3dNodes(elemList[i]))
                                        {
                                            if (slaveNodesKeys.Contains(node))
                                            {
                                                jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                            }
                                            else
                                            {
                                                jj.Add(emptyNode);
                                            }
                                        }
                                        data.slave_elem_nodes_map_to_master_elems.Add(jj);
                                    }
                                    switch (dataGroup)
                                    {
                                        case 1:
                                            data3dTo1d.Add(data);
                                            break;
                                        case 2:
                                            data3dTo2d.Add(data);
                                            break;
                                        case 3:
                                            data3dTo3d.Add(data);
                                            break;
                                        default:
                                            throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                                    }
                                }
                            }
                        }
                        // Surfaces of type Surface_modelling are skipped; all others are searched
                        // as 2D macros under their own id.
                        foreach (var z1 in vd.surfaces.surface)
                        {
                            if (!(z1 is Surface_modelling))
                            {
                                List<int> elemList = mesh.GetMacro2dElementsContainingNodes(z1.id, slaveNodesKeys);
                                int count = elemList.Count;

                                if (count > 0)
                                {
                                    Data data = new Data();
                                    data.slave_typ = Data.e_slave_type._2d;
                                    data.slave_macro = z1.id;
                                    data.slave_macro_elem_count = count;
                                    for (int i = 0; i < count; i++)
                                    {
                                        var jj = new List<Data.OneLine>();
                                        foreach (var node in mesh.GetElement2dNodes(elemList[i]))
                                        {
                                            if (slaveNodesKeys.Contains(node))
                                            {
                                                jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                            }
                                            else
                                            {
                                                jj.Add(emptyNode);
                                            }
                                        }
                                        data.slave_elem_nodes_map_to_master_elems.Add(jj);
                                    }
                                    switch (dataGroup)
                                    {
                                        case 1:
                                            data2dTo1d.Add(data);
                                            break;
                                        case 2:
                                            data2dTo2d.Add(data);
                                            break;
                                        case 3:
                                            data2dTo3d.Add(data);
                                            break;
                                        default:
                                            throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                                    }
                                }
                            }
                        }
                        // Line releases and line connections are merged by general_id, and Union
                        // removes duplicates so a shared id is handled once. release_1d maps each
                        // id to a macro searched with the 2D element queries.
                        foreach (var z1 in vd.contacts.line_releases.Select(x => x.general_id).Union(vd.contacts.connection.Where(x => x is LineConnection).Select(x => x.general_id)))
                        {
                            if (mesh.relmacr.release_1d.TryGetValue(z1, out var z2))
                            {
                                // The mapped release macro is searched as a 2D macro, so these
                                // records go to the data2d lists together with surfaces.
                                List<int> elemList = mesh.GetMacro2dElementsContainingNodes(z2, slaveNodesKeys);
                                int count = elemList.Count;

                                if (count > 0)
                                {
                                    Data data = new Data();
                                    data.slave_typ = Data.e_slave_type._2d;
                                    data.slave_macro = z2;
                                    data.slave_macro_elem_count = count;
                                    for (int i = 0; i < count; i++)
                                    {
                                        var jj = new List<Data.OneLine>();
                                        foreach (var node in mesh.GetElement2dNodes(elemList[i]))
                                        {
                                            if (slaveNodesKeys.Contains(node))
                                            {
                                                jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                            }
                                            else
                                            {
                                                jj.Add(emptyNode);
                                            }
                                        }
                                        data.slave_elem_nodes_map_to_master_elems.Add(jj);
                                    }
                                    switch (dataGroup)
                                    {
                                        case 1:
                                            data2dTo1d.Add(data);
                                            break;
                                        case 2:
                                            data2dTo2d.Add(data);
                                            break;
                                        case 3:
                                            data2dTo3d.Add(data);
                                            break;
                                        default:
                                            throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                                    }
                                }
                            }
                        }
                        // Members are 1D macros; each element contributes exactly its two end
                        // nodes rather than a node list.
                        foreach (var z1 in vd.members.member)
                        {
                            List<int> elemList = mesh.GetMacro1dElementsContainingNodes(z1.id, slaveNodesKeys);
                            int count = elemList.Count;

                            if (count > 0)
                            {
                                Data data = new Data();
                                data.slave_typ = Data.e_slave_type._1d;
                                data.slave_macro = z1.id;
                                data.slave_macro_elem_count = count;
                                for (int i = 0; i < count; i++)
                                {
                                    var jj = new List<Data.OneLine>();
                                    // GetElem1dNodes returns a pair; Item1 fills position 0 and
                                    // Item2 fills position 1.
                                    var nodes = mesh.GetElem1dNodes(elemList[i]);
                                    var node = nodes.Item1;
                                    if (slaveNodesKeys.Contains(node))
                                    {
                                        jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                    }
                                    else
                                    {
                                        jj.Add(emptyNode);
                                    }
                                    node = nodes.Item2;
                                    if (slaveNodesKeys.Contains(node))
                                    {
                                        jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                    }
                                    else
                                    {
                                        jj.Add(emptyNode);
                                    }
                                    data.slave_elem_nodes_map_to_master_elems.Add(jj);
                                }
                                switch (dataGroup)
                                {
                                    case 1:
                                        data1dTo1d.Add(data);
                                        break;
                                    case 2:
                                        data1dTo2d.Add(data);
                                        break;
                                    case 3:
                                        data1dTo3d.Add(data);
                                        break;
                                    default:
                                        throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                                }
                            }
                        }
                        // Node releases: release_0d maps the release id to a macro searched as 1D,
                        // using the same two-entry layout as members.
                        foreach (var z1 in vd.contacts.node_releases)
                        {
                            if (mesh.relmacr.release_0d.TryGetValue(z1.id, out var z2))
                            {
                                List<int> elemList = mesh.GetMacro1dElementsContainingNodes(z2, slaveNodesKeys);
                                int count = elemList.Count;

                                if (count > 0)
                                {
                                    Data data = new Data();
                                    data.slave_typ = Data.e_slave_type._1d;
                                    data.slave_macro = z2;
                                    data.slave_macro_elem_count = count;
                                    for (int i = 0; i < count; i++)
                                    {
                                        var jj = new List<Data.OneLine>();
                                        var nodes = mesh.GetElem1dNodes(elemList[i]);
                                        // Same start-then-end order as the member branch, written
                                        // as a loop over the pair.
                                        foreach (var node in new int[] { nodes.Item1, nodes.Item2 }) 
                                        {
                                            if (slaveNodesKeys.Contains(node))
                                            {
                                                jj.Add(new Data.OneLine(node, elemList[i], slaveNodesObj[node].element, slaveNodesObj[node].exc, slaveNodesObj[node].weight));
                                            }
                                            else
                                            {
                                                jj.Add(emptyNode);
                                            }
                                        }
                                        data.slave_elem_nodes_map_to_master_elems.Add(jj);
                                    }
                                    switch (dataGroup)
                                    {
                                        case 1:
                                            data1dTo1d.Add(data);
                                            break;
                                        case 2:
                                            data1dTo2d.Add(data);
                                            break;
                                        case 3:
                                            data1dTo3d.Add(data);
                                            break;
                                        default:
                                            throw new NotImplementedException($"Unsupported dataGroup in HangingNodes {dataGroup}!");
                                    }
                                }
                            }
                        }
                    }
                }
                // Joins all nine lists; when there are no records, the weight collection is
                // skipped.
                var all = data1dTo1d.Concat(data2dTo1d).Concat(data3dTo1d).Concat(data1dTo2d).Concat(data2dTo2d).Concat(data3dTo2d).Concat(data1dTo3d).Concat(data2dTo3d).Concat(data3dTo3d).ToList();
                if (all.Count > 0)
                {
                    for (int i = 0; i < all.Count; i++)
                    {
                        foreach (var map in all[i].slave_elem_nodes_map_to_master_elems)
                        {
                            foreach (var node in map)
                            {
                                // The node > 0 test skips placeholders (node 0). The first weights
                                // found for a node are kept and later ones are ignored, and nodes
                                // missing from vahove_fce add nothing.
                                if (node.node >0 && fileTr.integrated_nodes.vahove_fce.TryGetValue(node.node, out var tst)&& !approximation_region_weights.Keys.Contains(node.node))
                                {
                                    approximation_region_weights.Add(node.node, tst);
                                }
                            }
                        }
                    }
                }

                // Each weight list is sorted by its first tuple item; taking the keys with ToList
                // lets the dictionary values be replaced inside the loop.
                foreach (var key in approximation_region_weights.Keys.ToList())
                {
                    approximation_region_weights[key] = approximation_region_weights[key].OrderBy(x=>x.Item1).ToList();
                }
                // Set only after a full pass, so an exception earlier in the method leaves it
                // false.
                calculated = true;
            }
        }
    }
}
