/*
 * Turns the independent-mesh choice from the XML input into settings and checks whether a loaded
 * mesh can use it. Convert maps each input species to an interpolation type and attaches
 * spherical-region solid sets for the weights variants; GetSphregionHashSet later flattens those
 * sets into solid ids. Control loads the mesh and optionally builds a GINX element-to-node map. It
 * may downgrade or abort when a spline type is combined with surface releases, and then checks
 * loads, supports and whether every slave line and surface node lies inside a master surface
 * element. A failed load, support or geometry check disables the independent mesh on the shared
 * VelkaData and returns false.
 */
using SolverMc;
using SolverMi;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Class containing the information about independent mesh settings
        /// </summary>
        [Serializable]
        public partial class IndependentMeshSettings
        {
            /// <summary>
            /// Basic type of interpolation - weights or linear/quadratic/cubic spline
            /// </summary>
            public e_independent_mesh_type type { get; private set; }

            /// <summary>
            /// Indicates whether the independent mesh is set to automatic mode
            /// </summary>
            public bool automatic { get; private set; } = false;

            /// <summary>
            /// Holds the solid selections for the weights method; it is left null for spline and
            /// automatic types and for weights input without spherical regions.
            /// </summary>
            public List<Set> subset { get; private set; }

            /// <summary>
            /// Contains information about the inner refinement of the independent mesh
            /// </summary>
            public IndependentMeshRefinement refinement { get; private set; }

            /// <summary>
            /// Private, so instances are created only by Convert or CreateForTendons.
            /// </summary>
            private IndependentMeshSettings() { }



            /// <summary>
            /// Converts the independent mesh species from the input XML into the independent_mesh_settings
            /// </summary>
            /// <param name="IMT">The independent mesh species</param>
            public static IndependentMeshSettings Convert(independent_mesh_technology_base IMT, VelkaData vd)
            {
                IndependentMeshSettings ims = new IndependentMeshSettings();

                // A plain spherical region is stored as the weights type with one Set covering
                // every solid id in vd.
                if (IMT is independent_mesh_spherical_region SR)
                {
                    ims.type = e_independent_mesh_type.Weights;
                    ims.subset = new List<Set>(1);
                    Set set = new Set(SR);
                    set.AddSolids(vd.solids.solid.Select(x => x.id).ToList());
                    ims.subset.Add(set);
                    
                }
                else if (IMT is independent_mesh_weights W)
                {
                    ims.type = e_independent_mesh_type.Weights;
                    // Without spherical regions, subset stays null, which GetSphregionHashSet
                    // treats as no solids.
                    if (W.spherical_region_for_solids != null && W.spherical_region_for_solids.Length > 0)
                    {
                        ims.subset = new List<Set>(W.spherical_region_for_solids.Length);
                        foreach (independent_mesh_spherical_region_selection spherical_region in W.spherical_region_for_solids)
                        {
                            Set set = new Set(spherical_region);
                            ims.subset.Add(set);
                        }
                    }
                }
                else if (IMT is independent_mesh_linear)
                {
                    ims.type = e_independent_mesh_type.Lspline;
                }
                else if (IMT is independent_mesh_quadratic)
                {
                    ims.type = e_independent_mesh_type.Qspline;
                }
                else if (IMT is independent_mesh_cubic)
                {
                    ims.type = e_independent_mesh_type.Cspline;
                }
                else if (IMT is independent_mesh_automatic)
                {
                    // Automatic mode starts as the weights type with no subset.
                    ims.automatic = true;
                    ims.type = e_independent_mesh_type.Weights;
                }
                else
                {
                    // Uses the runtime type name, so the message shows which input class was not
                    // recognised.
                    throw new Exception("Unknown parameter distribution type in case of independent mesh: \""+ IMT.GetType().ToString() + "\".");
                }
                return ims;
            }
            public static IndependentMeshSettings CreateForTendons()
            {
                // Tendon settings are weights with no subset, so GetSphregionHashSet returns an
                // empty set for them.
                return new IndependentMeshSettings(){type = e_independent_mesh_type.Weights};
            }

            /// <summary>
            /// Returns the species of the independent mesh in pro format
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            /// <exception cref="Exception"></exception>
            public static string ProString(e_independent_mesh_type type)
            {
                // Sphregion and Weights both map to the same pro keyword; any other value throws.
                return type switch
                {
                    e_independent_mesh_type.Sphregion => "SPHREGION",
                    e_independent_mesh_type.Weights => "SPHREGION",
                    e_independent_mesh_type.Lspline => "LSPLINE",
                    e_independent_mesh_type.Qspline => "QSPLINE",
                    e_independent_mesh_type.Cspline => "CSPLINE",
                    _ => throw new Exception("Unknown parameter_distribution_independent_mesh:\"" + type.GetType().ToString() + "\"."),
                };
            }

            /// <summary>
            /// Returns a HashSet of solid ids which the weights method defines as a spherical region
            /// </summary>
            /// <param name="solids">Solids</param>
            /// <returns></returns>
            public HashSet<int> GetSphregionHashSet(Solids solids)
            {
                HashSet<int> sphregion_ids = new HashSet<int>();

                // Sphregion covers every solid; Weights covers only the solids selected by subsets
                // whose own type is Sphregion; spline types yield an empty set.
                if (type == e_independent_mesh_type.Sphregion)
                {
                    sphregion_ids = solids.solid.Select(x => x.id).ToHashSet();
                }
                else if (type == e_independent_mesh_type.Weights)
                {
                    // When subset is null, list_list is null too, and the result stays empty.
                    IEnumerable<List<int>> list_list = subset?.Where(x => x.type == e_independent_mesh_type.Sphregion).Select(x => x.selected_solids);
                    if (list_list != null)
                    {
                        List<int> sphregion_ids_list = new List<int>();
                        foreach (List<int> ll in list_list)
                        {
                            // A null selection means all solids: the list is replaced by every
                            // solid id and the loop stops, dropping earlier picks. For example,
                            // subsets {1,2} and {2,5} give {1,2,5}, while adding a null subset
                            // gives all solids.
                            if (ll == null)
                            {
                                sphregion_ids_list = solids.solid.Select(x => x.id).ToList();
                                break;
                            }
                            sphregion_ids_list.AddRange(ll);
                        }
                        // The HashSet removes ids repeated across subsets.
                        sphregion_ids = sphregion_ids_list.ToHashSet();
                    }
                }

                return sphregion_ids;
            }
            /// <summary>
            /// Control of the mesh in the context of independet mesh.
            /// </summary>
            /// <param name="vd"></param>
            /// <param name="taskInfo"></param>
            /// <returns></returns>
            public static bool Control(VelkaData vd, MinorTask.TaskInfo taskInfo)
            {
                // The mesh is loaded from the task's working folder, while the GINX data below
                // comes from the root working folder.
                Mesh mesh = Mesh.LoadMesh(taskInfo.WorkingFolder, taskInfo.name);
                bool result = false;
                // Stays null when GINX is not requested or could not be loaded, and the point
                // searches then receive no mapping.
                Dictionary<(int node_id, int f_id), (int elem_id, double r, double s, double t, FileTR.INTN.e_creator creator, double[] coords)> ginx = null; 
                Dictionary<int, HashSet<int>> ginxNodesByElem = new Dictionary<int, HashSet<int>>();
                // The GINX mapping is built only when the surface_integration_ginx bit is set in
                // taskInfo.spec.
                if (SolverMc.Functions.BitIsSet(taskInfo.spec, (int)MinorTask.TaskInfo.e_spec.surface_integration_ginx))
                {
                    // check GINX for independent
                    ginx = new Dictionary<(int node_id, int f_id), (int elem_id, double r, double s, double t, FileTR.INTN.e_creator creator, double[] coords)>();
                    try
                    {
                        Input.GINXfile.LoadGinxIndependentIntegrationData(taskInfo.RootWorkingFolder, taskInfo.name, mesh, ginx, null, null, true);
                        foreach (var ginx_item in ginx)
                        {
                            // Only entries with f_id 2 are gathered into the element-to-node sets
                            // that are passed to the point search and the neighbour lookup.
                            if (ginx_item.Key.f_id == 2)
                            {
                                if (!ginxNodesByElem.TryGetValue(ginx_item.Value.elem_id, out HashSet<int> nodes))
                                {
                                    nodes = new HashSet<int>();
                                    ginxNodesByElem.Add(ginx_item.Value.elem_id, nodes);
                                }
                                nodes.Add(ginx_item.Key.node_id);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any load failure discards the partial data, so the check continues
                        // without GINX instead of failing.
                        ginx = null;
                        ginxNodesByElem.Clear();
                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr(
                            "Independent mesh check: GINX mapping is not available (" + ex.Message +
                            ") -> element search uses the direct neighbourhood only." + Environment.NewLine));
                    }
                }

                // Surfaces that use any of these solids skip the geometry check below.
                HashSet<int> sphregion_ids = vd.meshSettings.independent_mesh?.GetSphregionHashSet(vd.solids) ?? new HashSet<int>();

                // The spline check is skipped when delete_writing_mesh is set. Otherwise, a
                // Qspline or Cspline with any used surface release is downgraded to weights in
                // automatic mode, or else needs the user's confirmation, where any answer but Yes
                // aborts.
                if (!SolverMc.Functions.BitIsSet(taskInfo.set, (int)Manager.e_set.delete_writing_mesh)
                    && (vd.meshSettings.independent_mesh.type == e_independent_mesh_type.Cspline
                        || vd.meshSettings.independent_mesh.type == e_independent_mesh_type.Qspline)
                    && vd.contacts.surface_releases.Count > 0 && vd.contacts.surface_releases.Any(surface_release => IsSurfaceReleaseUsed(vd, surface_release)))
                {
                    if (vd.meshSettings.independent_mesh.automatic)
                    {
                        vd.meshSettings.independent_mesh.type = e_independent_mesh_type.Weights;
                    }
                    else if (Ui.Show("Unsupported feature SurfaceRelease and higher independent mesh aproximation is used! Do you wanna continue?", "Unsupported feature!", UiButtons.YesNo, UiIcon.Question, UiResult.No) != UiResult.Yes)
                    {
                        throw new Exception("Operation aborted due to the unsupported feature SurfaceRelease and higher independent mesh aproximation is used!");
                    }
                }

                // Loads are checked first and supports only if the loads pass; either failure
                // skips the geometry check and leads to disabling.
                if (!ControlLoads(vd, mesh, new List<Loads>() { vd.loads }, taskInfo))
                {
                    result = false;
                    taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Some load is aplied to the node that is not part of any fem element. -> Mesh is switched to the default (dependent) one." + Environment.NewLine));
                }
                else if (!ControlSupports(vd, mesh, taskInfo))
                {
                    result = false;
                    taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr("Some support is aplied to the node that is not part of any fem element. -> Mesh is switched to the default (dependent) one." + Environment.NewLine));
                }
                else
                {
                    bool everything_is_fine = true;
                    foreach (Surface surf in vd.surfaces.surface)
                    {
                        if (!sphregion_ids.Any(surf.uses_solid))
                        {
                            // A surface needs checking only if it has independent integrated lines
                            // that Genex does not handle, or independent integrated surfaces.
                            if ((!surf.geometry.integrated_lines_independent_useGenex && surf.geometry.integrated_lines_independent.Count > 0) || surf.geometry.integrated_surfaces_independent.Count > 0)
                            {
                                var marco = mesh.mto.GetMacro2d(surf.id);
                                int num_elem_in_surf = marco.GetElementsCount();
                                var tr2d = new Dictionary<int, FileTR.ETRI>(num_elem_in_surf);
                                // tr2d holds triangle data for the master surface's elements and
                                // is shared by every point search on this surface.
                                FileTR.CreateETRI(tr2d, vd.surfaces, mesh, marco, VelkaData.model_type.SHELL);
                                // Scratch coordinate buffers are passed by ref to every search, so
                                // they are not reallocated for each node.
                                double[,] XYZ = new double[4, 3];
                                double[] XYZ_slave = new double[3];

                                foreach (int ln_id in surf.geometry.integrated_lines_independent)
                                {
                                    var slave_line_node_itr = mesh.lin.GetNodesOnLine(ln_id);
                                    // Each line starts from all master elements. After a hit, the
                                    // candidates shrink to the neighbours of the found element, so
                                    // the next node along the line is searched locally.
                                    List<int> relevantElements = marco.GetElements();
                                    for (int i = 0; i < slave_line_node_itr.Count; i++)
                                    {
                                        int node_id = slave_line_node_itr[i];
                                        double[] r = mesh.GetNodeCoordinate(node_id, true);

                                        if (ControlMesh_IsPointInElement_Li_Num(mesh, r, relevantElements, out int elemId, ref tr2d, ref XYZ, ref XYZ_slave, ginx, ginxNodesByElem))
                                            relevantElements = GetNeighbourElements(mesh, elemId, ref tr2d, ginxNodesByElem);
                                        else
                                        {
                                            taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr($"Independent mesh geometry check failed: slave line (1D) {ln_id}, slave node {node_id} ({i + 1}/{slave_line_node_itr.Count})" +
                                                $" was not found in any element of master surface (2D) {surf.id}; candidate master elements searched: {relevantElements.Count} of {num_elem_in_surf}."
                                                + $" -> Mesh is switched to the default (dependent) one." +
                                                Environment.NewLine)
                                                );
                                            // One missing node fails the whole check; this break
                                            // and the ones below leave every enclosing loop.
                                            everything_is_fine = false;
                                            break;
                                        }
                                    }
                                    if(!everything_is_fine) break;
                                }

                                if (everything_is_fine)
                                {
                                    if (surf.geometry.integrated_surfaces_independent.Count > 0)
                                    {
                                        foreach (int surf_id in surf.geometry.integrated_surfaces_independent)
                                        {
                                            var slave_surface_elems_itr = mesh.mto.GetMacro2d(surf_id).GetElements();
                                            // For each slave node already located, caches the
                                            // neighbour candidate list found for it, so a node
                                            // shared by adjacent slave elements is searched only
                                            // once.
                                            var relevantElements_for_node = new Dictionary<int, List<int>>(slave_surface_elems_itr.Count*2);
                                            List<int> relevantElements;
                                            foreach (int elemId in slave_surface_elems_itr)
                                            {
                                                List<int> nodes_on_element = mesh.elem2d.GetNodes(elemId);
                                                // A slave element starts from its first node's
                                                // cached neighbourhood when that node is known, and
                                                // otherwise from all master elements.
                                                if (!relevantElements_for_node.TryGetValue(nodes_on_element[0], out relevantElements))
                                                {
                                                    relevantElements = marco.GetElements();
                                                }
                                                for(int nd=0; nd< nodes_on_element.Count;nd++)
                                                {
                                                    int node_id = nodes_on_element[nd];
                                                    if (!relevantElements_for_node.ContainsKey(node_id))
                                                    {
                                                        double[] r = mesh.GetNodeCoordinate(node_id, true);

                                                        // A hit stores the neighbours of the found element
                                                        // both as the next candidate list and as this node's
                                                        // cache entry.
                                                        if (ControlMesh_IsPointInElement_Li_Num(mesh, r, relevantElements, out var elemId_min_dist, ref tr2d, ref XYZ, ref XYZ_slave, ginx, ginxNodesByElem))
                                                        {
                                                            relevantElements = GetNeighbourElements(mesh, elemId_min_dist, ref tr2d, ginxNodesByElem);
                                                            relevantElements_for_node.Add(node_id, relevantElements);
                                                        }
                                                        else
                                                        {
                                                            taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLogErr($"Independent mesh geometry check failed: slave surface (2D) {surf_id}, slave element {elemId}, slave node {node_id} ({nd + 1}/{nodes_on_element.Count})" +
                                                                $" was not found in any element of master surface (2D) {surf.id}; candidate master elements searched: {relevantElements.Count} of {num_elem_in_surf}."
                                                                + $" -> Mesh is switched to the default (dependent) one." +
                                                                Environment.NewLine)
                                                                );
                                                            everything_is_fine = false;
                                                            break;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // A known node is not searched again; its cached
                                                        // neighbourhood becomes the candidate list for the
                                                        // element's remaining nodes.
                                                        relevantElements = relevantElements_for_node[nodes_on_element[nd]];
                                                    }

                                                }
                                                if (!everything_is_fine)
                                                {
                                                    break;
                                                }

                                            }
                                            if (!everything_is_fine) 
                                            {
                                                break;
                                            }                                           

                                        }
                                    }
                                }

                                if (!everything_is_fine)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Stays true when no surface needs checking.
                    result = everything_is_fine;
                }
                if (!result) 
                { 
                    // Disabling happens here for load, support and geometry failures alike, so
                    // callers only need the returned flag.
                    DisableIndependentMesh(vd); 
                }
                return result;
            }


        }
    }
}
