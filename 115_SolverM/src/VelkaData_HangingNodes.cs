/*
 * Maps hanging nodes of a slave mesh onto master elements so they can be tied to the master.
 * HangingNodesSvar is built from master and slave surface ids plus optional slave lines and nodes.
 * Preprocessing must run first: it attaches to each slave line or node the non-master surfaces
 * that touch it. Calculate then searches the master elements for the nearest one containing each
 * slave node and caches the result in data. HangingNodes.Create instead builds 2D-to-2D entries
 * from line releases, tying each unsupported released node to its source node with weight 1.0.
 */
using SolverMc;
using static SolverMi.XML;
using System.Data;

namespace SolverM;

public partial class VelkaData
{
    /// <summary>
    /// Holds one master/slave set and computes on demand, for each slave element, which master
    /// element each of its nodes lies in.
    /// </summary>
    [Serializable]
    public class HangingNodesSvar
    {
        /// <summary>
        /// Result of Calculate: one inner list per recorded slave element, with one OneLine per
        /// element node in the element's node order.
        /// </summary>
        [Serializable]
        public class Data
        {
            [Serializable]
            public class OneLine
            {
                public int slave_element;
                public int node;
                public int element;
                /// <summary>
                /// Local coordinates of the node inside the master element, as returned by
                /// Functions.NodeIn; for a node with no master it is the shared zero_xp array and
                /// element is 0.
                /// </summary>
                public double[] xp;

                public OneLine() { }

                public OneLine(int node, int slave_element, int element, double[] xp)
                {
                    this.node = node;
                    this.slave_element = slave_element;
                    this.element = element;
                    this.xp = xp;
                }
            }

            public int slave_macro;
            public int slave_macro_elem_count;
            public int first_elem = 0;
            public List<List<OneLine>> slave_elem_nodes_map_to_master_elems = new List<List<OneLine>>();

            public Data() { }
        }
        
        public int id                               { get; private set; }
        public int ix                               { get; private set; }
        public bool calculated                      { get; private set; }
        public List<int> master_surfaces            { get; private set; } = new List<int>(0);
        public List<int> slave_surfaces             { get; private set; } = new List<int>(0);
        /// <summary>
        /// Each pair holds a slave line or node id and the ids of the surfaces touching it; the
        /// surface lists stay empty until Preprocessing fills them.
        /// </summary>
        public List<(int, List<int>)> slave_lines   { get; private set; } = new List<(int, List<int>)>(0);
        public List<(int, List<int>)> slave_nodes   { get; private set; } = new List<(int, List<int>)>(0);
        public Data data                            { get; private set; }

        /// <summary>
        /// Short form with one slave surface and no lines or nodes; id and ix keep their default 0.
        /// </summary>
        public HangingNodesSvar(int slave_surface, List<int> master_surfaces)
        {
            this.slave_surfaces.Add(slave_surface);
            this.master_surfaces = Functions.CopyList(master_surfaces);
        }
        
        public HangingNodesSvar(int id, int ix, List<int> master_surfaces, List<int> slave_surfaces, List<int> slave_lines, List<int> slave_nodes)
        {
            this.id = id;
            this.ix = ix;
            this.master_surfaces = Functions.CopyList(master_surfaces);
            // The given slave surface list is stored without a copy, unlike the master list, so
            // later changes by the caller show up here; each slave line and node starts with an
            // empty surface list, filled by Preprocessing.
            if (slave_surfaces != null)
                this.slave_surfaces = slave_surfaces;
            if (slave_lines != null)
                this.slave_lines = slave_lines.Select(x => (x, new List<int>())).ToList();
            if (slave_nodes != null)
                this.slave_nodes = slave_nodes.Select(x => (x, new List<int>())).ToList();
        }

        /// <summary>
        /// Must run before Calculate, which reads the surface lists built here. For each slave line
        /// it collects every non-master surface that has the line among its integrated or boundary
        /// lines; a second call appends the same ids again, and Calculate later drops them with
        /// Distinct.
        /// </summary>
        public void Preprocessing(VelkaData vd)
        {
            for (int i = 0; i < slave_lines.Count; i++)
            {
                List<Surface> surface_list = vd.surfaces.surface
                    .FindAll(x => !master_surfaces.Contains(x.id) && 
                    (x.geometry.integrated_lines.Contains(slave_lines[i].Item1) || x.geometry.lines.Any(y => y.id == slave_lines[i].Item1)));

                foreach (Surface surface in surface_list)
                {
                    slave_lines[i].Item2.Add(surface.id);
                }
            }
        
            // A surface touches a slave node when the node is an end node or an on-line node of
            // one of its integrated or boundary lines, or is one of its corner or integrated
            // nodes; master surfaces are again excluded.
            for (int i = 0; i < slave_nodes.Count; i++)
            {
                List<Surface> surface_list = vd.surfaces.surface
                    .FindAll(x => !master_surfaces.Contains(x.id) &&
                    (x.geometry.integrated_lines.Any(z => vd.lines.GetLineById(z).node.Any(w => w.id == slave_nodes[i].Item1) ||
                    vd.lines.GetLineById(z).node_on_line.Any(w => w.id == slave_nodes[i].Item1)) ||
                    x.geometry.lines.Any(z => z.node.Any(w => w.id == slave_nodes[i].Item1) || 
                    z.node_on_line.Any(w => w.id == slave_nodes[i].Item1)) ||
                    x.geometry.corner_nodes.Contains(slave_nodes[i].Item1) || x.geometry.integrated_nodes.Contains(slave_nodes[i].Item1)));

                foreach (Surface surface in surface_list)
                {
                    slave_nodes[i].Item2.Add(surface.id);
                }
            }
        }

        /// <summary>
        /// Metóda prejde každý slave uzol na slave plochách, čiarach a uzloch, nájde najbližší 
        /// master prvok, v ktorom leží, a uloží jeho lokálne súradnice.
        /// </summary>
        public void Calculate(Mesh mesh, FileTR fileTr, out Data data)
        {
            // Returns the cached result when already calculated; if an earlier run matched
            // nothing, data is still null and the whole search runs again.
            data = this.data;
            if (!calculated || data == null)
                
            {
                // Slave node ids: every node of the slave surfaces, the nodes on slave lines and
                // the slave nodes themselves. Only these are searched; other nodes of the scanned
                // elements get placeholder entries.
                HashSet<int> hashNodes = new();
                
                // Surfaces whose elements are scanned: the slave surfaces plus the surfaces
                // Preprocessing attached to slave lines and nodes.
                List<int> slaveSurfaces = new();

                foreach (int surf in slave_surfaces)
                {
                    slaveSurfaces.Add(surf);
                    foreach (int node in mesh.GetMacro2dNodes(surf))
                    {
                        hashNodes.Add(node);
                    }
                }
                foreach ((int, List<int>) sl in slave_lines)
                {
                    slaveSurfaces.AddRange(sl.Item2);
                    foreach (int node in mesh.lin.GetNodesOnLine(sl.Item1))
                    {
                        hashNodes.Add(node);
                    }
                }
                foreach ((int, List<int>) sl in slave_nodes)
                {
                    slaveSurfaces.AddRange(sl.Item2);
                    hashNodes.Add(sl.Item1);
                }

                // A surface can be reached from several lines or nodes, so duplicates are dropped
                // to avoid scanning its elements twice.
                slaveSurfaces = slaveSurfaces.Distinct().ToList();
                
                double[] zero_xp = new double[3] { 0.0, 0.0, 0.0 };

                foreach (int mac in slaveSurfaces)
                {
                    Mesh.Mto.Macro2d slaveMacro2d = mesh.mto.GetMacro2d(mac);
                    
                    // Element ids of a macro are contiguous; for firstElem 10 and lastElem 14 the
                    // loop covers 5 elements, ids 10 to 14.
                    int slaveMacroElemsCount = slaveMacro2d.lastElem - slaveMacro2d.firstElem + 1;

                    // Caches each slave node's master match within this surface, because
                    // neighbouring elements share nodes. It is rebuilt for every surface, so a
                    // node shared by two surfaces is searched again.
                    Dictionary<int, Data.OneLine> dicNodes = new();
                    
                    for (int j = 0; j < slaveMacroElemsCount; j++)
                    {
                        List<Data.OneLine> slave_elem_nodes_map_to_master_elems = new();
                        
                        int slaveElemId = slaveMacro2d.firstElem + j;
                        
                        List<int> slaveElemNodes = mesh.elem2d.GetNodes(slaveElemId);
                        
                        bool find = false;

                        for (int k = 0; k < slaveElemNodes.Count; k++)
                        {
                            int? masterElemId = null;

                            double[] xp = null;

                            if (hashNodes.Contains(slaveElemNodes[k]))
                            {
                                // A node already matched in this surface reuses the stored master
                                // element. Its xp is copied so entries do not share one array, and
                                // the search below is skipped.
                                if (dicNodes.TryGetValue(slaveElemNodes[k], out Data.OneLine newOL))
                                {
                                    Data.OneLine linednk = new Data.OneLine(newOL.node, slaveElemId, newOL.element, Functions.CopyArray(newOL.xp));
                                    slave_elem_nodes_map_to_master_elems.Add(linednk);
                                    continue;
                                }
                                
                                // Smallest distance so far. Starting at infinity lets the first
                                // containing master element win; later ones replace it only when
                                // strictly closer, so ties keep the earlier element.
                                double eps = double.PositiveInfinity;
                                
                                // cid and cxyz form the node set passed to NodeIn. Index 0 and the
                                // slave node's coordinates come first, then indices 1 to n and the
                                // coordinates of the master element's nodes.
                                List<int> cid = new List<int>(5) { 0 };
                                List<double> cxyz = new List<double>((int)mesh.dimension * 5);
                                cxyz.AddRange(mesh.xyz.GetNodeXYZ(slaveElemNodes[k]));
                                
                                foreach (int mac1 in master_surfaces)
                                {
                                    Mesh.Mto.Macro2d masterMacro2d = mesh.mto.GetMacro2d(mac1);
                                    
                                    int masterMacroElemsCount = masterMacro2d.lastElem - masterMacro2d.firstElem + 1;

                                    for (int i = 0; i < masterMacroElemsCount; i++)
                                    {
                                        // Cuts both lists back to the slave node entry before the
                                        // next master element's nodes are appended; for a 4-node
                                        // master element cid becomes 0,1,2,3,4.
                                        cid = cid.GetRange(0, 1);
                                        cxyz = cxyz.GetRange(0, (int)mesh.dimension);
                                        
                                        int masterElemId1 = masterMacro2d.firstElem + i;
                                        
                                        List<int> masterElemNodes = mesh.elem2d.GetNodes(masterElemId1);
                                        
                                        for (int l = 0; l < masterElemNodes.Count; l++)
                                        {
                                            cid.Add(l + 1);
                                            cxyz.AddRange(mesh.xyz.GetNodeXYZ(masterElemNodes[l]));
                                        }

                                        double[] masterElemTr = fileTr.GetTrMatrixOf2dElement(masterElemId1);
                                        
                                        // Only elements that NodeIn reports as containing the node
                                        // are candidates; the absolute distance it returns ranks
                                        // them.
                                        if (Functions.NodeIn(cid, cxyz, 3, masterElemTr, out double[] _xp, out double _dist, out bool _, true))
                                        {
                                            if (Math.Abs(_dist) < eps)
                                            {
                                                masterElemId = masterElemId1;

                                                eps = Math.Abs(_dist);
                                                
                                                xp = Functions.CopyArray(_xp);
                                            }
                                        }
                                    }
                                }
                            }

                            // masterElemId stays null both for nodes outside the slave node set
                            // and for slave nodes that no master element contains.
                            if (masterElemId != null)
                            {
                                find = true;
                                
                                Data.OneLine newOL = new Data.OneLine(slaveElemNodes[k], slaveElemId, (int)masterElemId, xp);
                                
                                slave_elem_nodes_map_to_master_elems.Add(newOL);

                                // Only matched nodes are cached, so an unmatched node is searched
                                // again in every element of this surface that holds it.
                                dicNodes.Add(slaveElemNodes[k], newOL);
                            }
                            else
                            {
                                // An unmatched node keeps its place in the element's node order,
                                // with master element 0 and the one shared zero_xp array.
                                Data.OneLine linednk = new Data.OneLine(slaveElemNodes[k], slaveElemId, 0, zero_xp);
                                slave_elem_nodes_map_to_master_elems.Add(linednk);
                            }
                        }

                        // An element is recorded only when at least one of its nodes found a
                        // master, so elements lying wholly away from the master leave no entry.
                        if (slave_elem_nodes_map_to_master_elems.Count > 0 & find)
                        {
                            // Data is created only once, on the first recorded element.
                            // slave_macro, slave_macro_elem_count and first_elem therefore
                            // describe the first surface with a match, and elements of later
                            // surfaces are appended to the same list.
                            if (data == null)
                            {
                                data = new Data();
                                data.slave_macro = mac;
                                data.slave_macro_elem_count = slaveMacroElemsCount;
                                data.first_elem = slaveMacro2d.firstElem;
                            }
                            data.slave_elem_nodes_map_to_master_elems.Add(slave_elem_nodes_map_to_master_elems);
                        }
                    }
                }

                // The result is stored and the flag is set even when data is null.
                this.data = data;
                calculated = true;
            }
        }
    }
    
    [Serializable]
    public partial class HangingNodes
    {
        /// <summary>
        /// Becomes true once Create adds an entry to approximation_region_weights.
        /// </summary>
        public bool weights = false;
        
        public bool calculated { get; private set; }
        public List<(double, double, double)> exc { get; private set; }
        /// <summary>
        /// Maps a hanging node id to the nodes and weights it is approximated by; Create adds one
        /// pair (source node, 1.0) per node.
        /// </summary>
        public Dictionary<int, List<(int, double)>> approximation_region_weights = new Dictionary<int, List<(int, double)>>();
        public List<Data> data1dTo1d { get; private set; } = new List<Data>();
        public List<Data> data2dTo1d { get; private set; } = new List<Data>();
        public List<Data> data3dTo1d { get; private set; } = new List<Data>();
        public List<Data> data1dTo2d { get; private set; } = new List<Data>();
        public List<Data> data2dTo2d { get; private set; } = new List<Data>();
        public List<Data> data3dTo2d { get; private set; } = new List<Data>();
        public List<Data> data1dTo3d { get; private set; } = new List<Data>();
        public List<Data> data2dTo3d { get; private set; } = new List<Data>();
        public List<Data> data3dTo3d { get; private set; } = new List<Data>();

        public HangingNodes() { }

        public HangingNodes(int id, int ix, List<int> master_surfaces, List<int> slave_surfaces, List<int> slave_lines, List<int> slave_nodes)
        {

        }

        /// <summary>
        /// Toto metóda vytvorí prvok(y) HangingNodes v závislosti od prvkou v releases,
        /// ktoré sú najviac vhodné pre koncovú aplikáciu.
        /// </summary>
        public void Create(VelkaData vd, List<LineRelease> line_releases, List<int> surfaces, int dof)
        {
            // One shared placeholder for every element node that is not hanging; all such entries
            // point to this same instance.
            Data.OneLine oneElem = new Data.OneLine(0, 0, 0, 0, null);

            HashSet<int> nodes2d_to_2d = new HashSet<int>();
            List<int> master_intersected_by_surfaces = new List<int>();
            
            // Nodes with any support are left out, so they are never tied to another node.
            var supported = vd.supports.GetSupportedNodes(vd.mesh, direction.all).ToHashSet();

            foreach (LineRelease line_release in line_releases)
            {
                //Z release.surface 1 a 2 vyberiem len tie, ktore su v surface_ids
                List<int>? descrite_surface = line_release.relesed_surface?.Select(x => x.id).Intersect(surfaces).ToList();
                
                // Only releases touching at least one requested surface go on; those surfaces are
                // later searched for elements holding the hanging nodes.
                if (descrite_surface?.Count > 0)
                {
                    master_intersected_by_surfaces.AddRange(descrite_surface);

                    Mesh.Mto.Macro2d macro2d = null;

                    // general_id leads through relmacr.release_1d to the key of the released 2D
                    // macro. Its range first1dElem to last1dElem covers the 1D elements, and each
                    // index also picks a pair in elements_0d_surface linking a source node (from)
                    // to a released node (to).
                    vd.mesh.relmacr.release_1d.TryGetValue(line_release.general_id, out var v);
                    vd.mesh.mto.macro2d.TryGetValue(v, out macro2d);

                    for (int i = macro2d.first1dElem; i < macro2d.last1dElem + 1; i++)
                    {
                        int from = vd.mesh.elem0d.elements_0d_surface[i].from;
                        int to = vd.mesh.elem0d.elements_0d_surface[i].to;
                        
                        if (!supported.Contains(to))
                        {
                            nodes2d_to_2d.Add(to);

                            // When a released node appears in several releases, only its first
                            // source node is kept; weight 1.0 makes it follow that node fully.
                            if (!approximation_region_weights.ContainsKey(to))
                            {
                                weights = true;
                                approximation_region_weights.Add(to, new List<(int, double)>(1) { (from, 1.0) });
                            }
                        }
                    }
                }
            }

            if (nodes2d_to_2d.Count > 0)
            {
                // A surface named by several releases is handled once.
                master_intersected_by_surfaces = master_intersected_by_surfaces.Distinct().ToList();

                // Dipodstata 2D na 2D , pre 2D na 1D nepotrebujem.
                foreach (int master in master_intersected_by_surfaces)
                {
                    // Elements of this surface that contain at least one hanging node become the
                    // slave elements of one Data entry.
                    List<int> list = vd.mesh.GetMacro2dElementsContainingNodes(master, nodes2d_to_2d);
                    int list_count = list.Count;

                    if (list_count > 0)
                    {
                        Data node = new Data();
                        node.slave_typ = Data.e_slave_type._2d;
                        node.slave_macro = master;
                        node.slave_macro_elem_count = list_count;
                        
                        // Deaktivovanie rotacii
                        for (int i = 3; i < dof; i++)
                        {
                            // Sets bits 3 to dof-1 and leaves the first three degrees of freedom
                            // active; for dof 6 bits 3, 4 and 5 are set, and for dof 3 or less
                            // none.
                            node.bit_deactivation = Functions.BitSet(node.bit_deactivation, i);
                        }

                        for (int i = 0; i < list_count; i++)
                        {
                            List<Data.OneLine> list_2 = new List<Data.OneLine>();

                            List<int> elem_nodes = vd.mesh.GetElement2dNodes(list[i]);

                            foreach (int elem_node in elem_nodes)
                            {
                                if (nodes2d_to_2d.Contains(elem_node))
                                {
                                    // A hanging node gets its own entry carrying node and element
                                    // ids; other nodes take the shared placeholder, so each inner
                                    // list keeps the element's node order.
                                    list_2.Add(new Data.OneLine(elem_node, list[i], 0, 0, null));
                                }
                                else
                                {
                                    list_2.Add(oneElem);
                                }
                            }
                            node.slave_elem_nodes_map_to_master_elems.Add(list_2);
                        }
                        data2dTo2d.Add(node);
                    }
                }
            }

            // Set even when no node became hanging and no Data was added.
            calculated = true;
        }
    }
}
