/*
 * Checks and reshapes the independent-mesh settings of a VelkaData model before solving.
 * ControlLoads and ControlSupports take the nodes, members and lines that carry loads or supports,
 * expand them into nodes through the FillInt_ helpers, and require each such node to lie in some
 * 1D, 2D or 3D element of the mesh. On the first miss they log a message through taskInfo and
 * return false. Control works on vd in place: with no independent mesh it folds every independent
 * entity into the dependent lists, and otherwise it adjusts the mesh type and moves supported
 * nodes, lines and surfaces out of the independent lists. Set and IndependentMeshRefinement hold
 * the spherical-region and refinement options read from the solver input XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverM;
using Newtonsoft.Json;
using System.Reflection.Emit;
using static SolverMc.A386.ExportBeamToA386;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class IndependentMeshSettings
        {
            /// <summary>
            /// Returns true when every load-related node is inside the mesh, or false at the first
            /// node that isn't. It runs two passes, nodal loads first and then member and line
            /// loads. ch_nodes starts empty and is filled only by the FillInt_ helpers, which
            /// receive the collected ids. It is not cleared between passes, so the second check
            /// re-tests the first pass's nodes, which have already passed. A null loading or a null
            /// lc list is skipped by the null-conditional and the empty fallback list.
            /// </summary>
            public static bool ControlLoads(VelkaData vd, SolverM.VelkaData.Mesh mesh, List<SolverM.VelkaData.Loads> loads, MinorTask.TaskInfo taskInfo)
            {
                bool rtrn = false;
                List<int> ch_nodes = new List<int>();
                List<int> ll = new List<int>();
                // Every node that carries a nodal load in any load case of the loadings.
                foreach (var l in loads)
                    foreach (var lc in l?.lc ?? new List<LoadCase>())
                        foreach (var nl in lc.nodal_load)
                            if (nl.node != null) ll.AddRange(nl.node);
                // Distinct passes a node loaded in several cases only once; for example, loads on
                // nodes 4, 7 and 4 give [4, 7].
                ll = ll.Distinct().ToList();
                vd.members.member.ForEach(i => FillInt_nodes(i, mesh, ll, ch_nodes));
                vd.surfaces.surface.ForEach(i => FillInt_nodes(i, mesh, ll, ch_nodes));
                vd.solids.solid.ForEach(i => FillInt_nodes(i, mesh, ll, ch_nodes));
                ch_nodes = ch_nodes.Distinct().ToList();


                // A node passes if any one of the three element sets contains it. Only the first
                // failing node is logged, and the method then returns.
                foreach (var n in ch_nodes) {
                    if (!mesh.elem1d.ContainsNode(n) &&
                        !mesh.elem2d.ContainsNode(n) &&
                        !mesh.elem3d.ContainsNode(n))
                    {
                        rtrn = false;

                        // The message is enqueued on taskInfo.actions rather than thrown, so the
                        // caller receives false and decides how to proceed.
                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog($"Some nodal load is aplied to the node ID={n} that is not part of any FE element.{Environment.NewLine}"));
                        return rtrn;
                    }
                }

                ll = new List<int>(); ;
                // Member and line ids share one list, so a member id equal to a line id is looked
                // up by both FillInt_member and the surface and solid fillers.
                foreach (var l in loads)
                    foreach (var lc in l?.lc ?? new List<LoadCase>())
                    {
                        // Member-load and line-load entries whose list is null are skipped, and
                        // only the id of each referenced member or line enters ll.
                        foreach (var ml in lc.member_load)
                            if (ml.member != null) ll.AddRange(ml.member.Select(m => m.id));
                        foreach (var li in lc.line_load)
                            if (li.line != null) ll.AddRange(li.line.Select(x => x.id));
                    }
                ll = ll.Distinct().ToList();
                // This pass uses the element-specific fillers instead of FillInt_nodes because ll
                // now holds member and line ids, not node ids.
                vd.members.member.ForEach(i => FillInt_member(i, mesh, ll, ch_nodes));
                vd.surfaces.surface.ForEach(i => FillInt_surface(i, mesh, ll, ch_nodes));
                vd.solids.solid.ForEach(i => FillInt_solid(i, mesh, ll, ch_nodes));
                ch_nodes = ch_nodes.Distinct().ToList();

                foreach (var n in ch_nodes) {
                    if (!mesh.elem1d.ContainsNode(n) &&
                        !mesh.elem2d.ContainsNode(n) &&
                        !mesh.elem3d.ContainsNode(n))
                    {
                        rtrn = false;

                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog($"Some line load is aplied to the node ID={n} that is not part of any FE element.{Environment.NewLine}"));
                        return rtrn;
                    }
                }

                rtrn = true;
                return rtrn;
            }
            /// <summary>
            /// Runs the same two-pass check for supports: nodal supports by node id, then line
            /// supports by line id, with the same early return and log. Both support collections
            /// are read through .Value. Each value lists tuples, and only Item1, the node or line
            /// id, is used.
            /// </summary>
            public static bool ControlSupports(VelkaData vd, SolverM.VelkaData.Mesh mesh, MinorTask.TaskInfo taskInfo)
            {
                bool rtrn = false;
                List<int> ch_nodes = new List<int>();
                List<int> ll = new List<int>();
                foreach (var ns in vd.supports.nodal_support)
                {
                    NodalSupport ss = ns.Value;
                    ll.AddRange(ss.node.Select(x => x.Item1));
                }
                ll = ll.Distinct().ToList();

                vd.members.member.ForEach(i => FillInt_nodes(i, mesh, ll, ch_nodes));
                vd.surfaces.surface.ForEach(i => FillInt_nodes(i, mesh, ll, ch_nodes));
                vd.solids.solid.ForEach(i => FillInt_nodes(i, mesh, ll, ch_nodes));
                ch_nodes = ch_nodes.Distinct().ToList();
                foreach (var n in ch_nodes) {
                    if (!mesh.elem1d.ContainsNode(n) &&
                         !mesh.elem2d.ContainsNode(n) &&
                         !mesh.elem3d.ContainsNode(n))
                    {
                        rtrn = false;

                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog($"Some support is aplied to the node ID={n} that is not part of any FE element.{Environment.NewLine}"));
                        return rtrn;
                    }
                }

                // Starts a new id list for the line pass, while ch_nodes keeps the nodes from the
                // nodal pass.
                ll = new List<int>(); ;
                foreach (var l in vd.supports.line_support)
                {
                    LineSupport lp = l.Value;
                    ll.AddRange(lp.line.Select(x => x.Item1));
                }
                ll = ll.Distinct().ToList();
                vd.members.member.ForEach(i => FillInt_member(i, mesh, ll, ch_nodes));
                vd.surfaces.surface.ForEach(i => FillInt_surface(i, mesh, ll, ch_nodes));
                vd.solids.solid.ForEach(i => FillInt_solid(i, mesh, ll, ch_nodes));
                ch_nodes = ch_nodes.Distinct().ToList();

                foreach (var n in ch_nodes) {
                    if (!mesh.elem1d.ContainsNode(n) &&
                        !mesh.elem2d.ContainsNode(n) &&
                        !mesh.elem3d.ContainsNode(n))
                    {
                        rtrn = false;

                        taskInfo.actions.EnqueueMy(new NewCommunication.AddTextToLog($"Some line support is aplied to the node ID={n} that is not part of any FE element.{Environment.NewLine}"));
                        return rtrn;
                    }
                }

                rtrn = true;
                return rtrn;
            }
            /// <summary>
            /// Works in a fixed order: a null check, a type adjustment for refinement, a contact
            /// check for spline types, then migration of supported entities from independent to
            /// dependent lists. All changes are made on vd in place.
            /// </summary>
            public static void Control(VelkaData vd)
            {
                // With no independent mesh defined, every independent list is folded into its
                // dependent counterpart and the method returns, skipping every later step.
                if (vd.meshSettings.independent_mesh == null)
                {
                    DisableIndependentMesh(vd);
                    return;
                }
                else
                {
                    // A refinement that is present and non-empty, with a type other than None,
                    // forces the type to Weights. A null refinement makes the ?. expression null,
                    // which is not equal to false, so the type is left unchanged. The automatic
                    // and the manual path both end in Weights.
                    if (vd.meshSettings.independent_mesh.refinement?.IsEmpty() == false && vd.meshSettings.independent_mesh.type != e_independent_mesh_type.None)
                    {
                        if (vd.meshSettings.independent_mesh.automatic) vd.meshSettings.independent_mesh.type = e_independent_mesh_type.Weights;
                        vd.meshSettings.independent_mesh.type = e_independent_mesh_type.Weights;
                    }
                    // The contact check runs only when BitIsSet reports bit 12 of vd.set as clear
                    // and the type is Cspline or Qspline.
                    if (!SolverMc.Functions.BitIsSet(vd.set, 12))
                    {
                        if (vd.meshSettings.independent_mesh.type == e_independent_mesh_type.Cspline || vd.meshSettings.independent_mesh.type == e_independent_mesh_type.Qspline)
                        {
                            // A contact conflicts when any surface id in its surfaces1 or
                            // surfaces2 appears among the independent integrated surfaces of some
                            // surface, or of a solid returned by SolidsWithoutContacts.
                            if (vd.contacts.contact_solid.Count > 0 && (vd.contacts.contact_solid.Any(x =>
                            {
                                HashSet<int> surfs = x.surfaces1.Union(x.surfaces2).Select(b => b.id).ToHashSet();
                                return vd.surfaces.surface.Any(c => c.geometry.integrated_surfaces_independent.Any(a => surfs.Contains(a))) ||
                                       vd.solids.SolidsWithoutContacts().Any(d => d.integrated_surfaces_independent.Any(a => surfs.Contains(a)));
                            })))
                            {
                                // In automatic mode the type silently falls back to Weights.
                                // Otherwise the user is asked, the default answer is No, and any
                                // answer but Yes throws and aborts.
                                if (vd.meshSettings.independent_mesh.automatic) vd.meshSettings.independent_mesh.type = e_independent_mesh_type.Weights;
                                else
                                    if (SolverMc.Ui.Show("Unsupported feature SolidContact and higher independent mesh aproximation is used! Do you wanna continue?", "Unsupported feature!", SolverMc.UiButtons.YesNo, SolverMc.UiIcon.Question, SolverMc.UiResult.No) != SolverMc.UiResult.Yes)
                                    throw new Exception("Operation aborted due to the unsupported feature SolidContact and higher independent mesh aproximation is used!");
                            }
                        }
                    }
                    // rfmsh_ingrd is set to true just before the test, so the migration block
                    // always runs.
                    bool rfmsh_ingrd = true;
                    //uprava jestli je podpora v nejaku zavisle site. Pokud je presune z nezavisle do zavisle
                    if (rfmsh_ingrd)
                    {
                        // sn collects supported node ids: the nodes of nodal supports plus every
                        // node of each supported line. sl collects supported line ids and is later
                        // widened with lines that touch a supported node.
                        HashSet<int> sn = new HashSet<int>();
                        foreach (var name in vd.supports.nodal_support)
                        {
                            name.Value.node.ForEach(x => sn.Add(x.Item1));
                        }
                        HashSet<int> sl = new HashSet<int>();
                        foreach (var lse in vd.supports.line_support)
                        {
                            lse.Value.line.ForEach(x =>
                            {
                                sl.Add(x.Item1);
                                // Each node of a supported line joins sn, so a line supported
                                // along its length also marks its end nodes and any nodes lying on
                                // it.
                                vd.GetLineById(x.Item1).GetNodes().ForEach(x => sn.Add(x));
                            });
                        }
                        foreach (var l in vd.lines.line)
                        {
                            // Supported independent nodes on a line become ordinary node_on_line
                            // entries through GetNodeById. ToList copies the matches first, so the
                            // removals do not change the sequence being iterated.
                            if (l.integrated_nodes_independent.Any(x => sn.Contains(x)))
                            {
                                l.integrated_nodes_independent.Where(x => sn.Contains(x)).ToList().ForEach(x =>
                                {
                                    l.integrated_nodes_independent.Remove(x);
                                    l.node_on_line.Add(vd.GetNodeById(x));
                                });
                            }
                            (int Item1, int Item2) n = l.node.Count > 0 ? l.GetStartAndEndNodesInts() : (0, 0);
                            // A line joins sl when its start or end node, or any node_on_line
                            // (including nodes just moved), is supported; otherwise continue skips
                            // it. For example, a line whose end node 12 has a nodal support is
                            // added to sl even without a line support of its own.
                            if (!(sn.Contains(n.Item1) || sn.Contains(n.Item2)))
                                if (!l.node_on_line.Any(x => sn.Contains(x.id)))
                                    continue;
                            sl.Add(l.id);
                        }
                        // For each surface, any independent integrated surface with a supported
                        // boundary line moves to integrated_surfaces. Those of its boundary lines
                        // that s lists as independent lines move with it, and then the supported
                        // independent nodes and lines of s itself move too. This loop must run
                        // before the solid loop, which reads the surfaces' updated dependent
                        // lists.
                        for (int i = 0; i < vd.surfaces.surface.Count; i++)
                        {
                            SolverM.VelkaData.Surface s = vd.surfaces.surface[i];
                            List<int> lines;
                            List<int> surfs = new List<int>();
                            List<int> surfs_ind = new List<int>();
                            for (int si = 0; si < s.geometry.integrated_surfaces_independent.Count; si++)
                            {
                                Surface se_ind = vd.surfaces.GetSurfaceById(s.geometry.integrated_surfaces_independent[si]);
                                if (se_ind.geometry.lines.Select(x => x.id).Any(x => sl.Contains(x)))
                                {
                                    surfs_ind.Add(se_ind.id);
                                    surfs.AddRange(se_ind.geometry.lines.Select(x => x.id).Intersect(s.geometry.integrated_lines_independent));
                                }
                            }
                            // Distinct stops a line or surface shared by several independent
                            // surfaces from being added twice, and RemoveAll removes every copy of
                            // each id.
                            surfs = surfs.Distinct().ToList(); surfs_ind = surfs_ind.Distinct().ToList();
                            surfs.ForEach(x =>
                            {
                                s.geometry.integrated_lines_independent.RemoveAll(xx => xx == x);
                            });
                            s.geometry.integrated_lines.AddRange(surfs);
                            surfs_ind.ForEach(x =>
                            {
                                s.geometry.integrated_surfaces_independent.RemoveAll(xx => xx == x);
                            });
                            s.geometry.integrated_surfaces.AddRange(surfs_ind);
                            
                            List<int> nodes = s.geometry.integrated_nodes_independent.Where(x => sn.Contains(x)).ToList();
                            nodes.ForEach(x =>
                            {
                                s.geometry.integrated_nodes_independent.RemoveAll(xx => xx == x);
                            });
                            s.geometry.integrated_nodes.AddRange(nodes);
                            // Computed after the boundary lines were removed, so no line is moved
                            // twice in one surface.
                            lines = s.geometry.integrated_lines_independent.Where(x => sl.Contains(x)).ToList();
                            lines.ForEach(x =>
                            {
                                s.geometry.integrated_lines_independent.RemoveAll(xx => xx == x);
                            });
                            s.geometry.integrated_lines.AddRange(lines);
                        }
                        // For each solid, nodes in sn, lines in sl, and independent surfaces whose
                        // dependent nodes or lines touch sn or sl move to the dependent lists. The
                        // variable nodes is reused for line ids and surface ids.
                        for (int i = 0; i < vd.solids.solid.Count; i++)
                        {
                            Solid s = vd.solids.solid[i];
                            List<int> nodes = s.integrated_nodes_independent.Where(x => sn.Contains(x)).ToList();
                            nodes.ForEach(x =>
                            {
                                s.integrated_nodes_independent.RemoveAll(xx => xx == x);
                            });
                            s.integrated_nodes.AddRange(nodes);
                            nodes = s.integrated_lines_independent.Where(x => sl.Contains(x)).ToList();
                            nodes.ForEach(x =>
                            {
                                s.integrated_lines_independent.RemoveAll(xx => xx == x);
                            });
                            s.integrated_lines.AddRange(nodes);
                            // The surface test reads integrated_nodes and integrated_lines, which
                            // already hold whatever the surface loop moved into them.
                            nodes = s.integrated_surfaces_independent.Where(x =>
                            {
                                Surface s = vd.GetSurfaceById(x);
                                if (s.geometry.integrated_nodes.Any(b => sn.Contains(b))) return true;
                                if (s.geometry.integrated_lines.Any(c => sl.Contains(c))) return true;
                                return false;
                            }).ToList();
                            nodes.ForEach(x =>
                            {
                                s.integrated_surfaces_independent.RemoveAll(xx => xx == x);
                            });
                            s.integrated_surfaces.AddRange(nodes);
                        }
                    }
                }
            }
            /// <summary>
            /// Empties each independent list by appending its entries to the dependent counterpart.
            /// It throws for a line with independent lines or a solid with independent solids. The
            /// check comes after that line's or solid's other lists were moved, so entities already
            /// processed stay changed when it throws.
            /// </summary>
            private static void DisableIndependentMesh(VelkaData vd)
            {
                for (int i = 0; i < vd.lines.line.Count; i++)
                {
                    // Line nodes are turned into node objects through GetNodeByIds, while surfaces
                    // and solids keep integer ids.
                    vd.lines.line[i].node_on_line.AddRange(vd.GetNodeByIds(vd.lines.line[i].integrated_nodes_independent));
                    vd.lines.line[i].integrated_nodes_independent.Clear();
                    if (vd.lines.line[i].integrated_lines_independent.Count > 0)
                        throw new Exception($"Wrong independent mesh definition. Definition is wrong or missing, but line {vd.lines.line[i].id} has independent line!");
                }
                for (int i = 0; i < vd.surfaces.surface.Count; i++)
                {
                    vd.surfaces.surface[i].geometry.integrated_nodes.AddRange(vd.surfaces.surface[i].geometry.integrated_nodes_independent);
                    vd.surfaces.surface[i].geometry.integrated_nodes_independent.Clear();
                    vd.surfaces.surface[i].geometry.integrated_lines.AddRange(vd.surfaces.surface[i].geometry.integrated_lines_independent);
                    vd.surfaces.surface[i].geometry.integrated_lines_independent.Clear();
                    vd.surfaces.surface[i].geometry.integrated_surfaces.AddRange(vd.surfaces.surface[i].geometry.integrated_surfaces_independent);
                    vd.surfaces.surface[i].geometry.integrated_surfaces_independent.Clear();
                }
                for (int i = 0; i < vd.solids.solid.Count; i++)
                {
                    vd.solids.solid[i].integrated_nodes.AddRange(vd.solids.solid[i].integrated_nodes_independent);
                    vd.solids.solid[i].integrated_nodes_independent.Clear();
                    vd.solids.solid[i].integrated_lines.AddRange(vd.solids.solid[i].integrated_lines_independent);
                    vd.solids.solid[i].integrated_lines_independent.Clear();
                    vd.solids.solid[i].integrated_surfaces.AddRange(vd.solids.solid[i].integrated_surfaces_independent);
                    vd.solids.solid[i].integrated_surfaces_independent.Clear();
                    if (vd.solids.solid[i].integrated_solids_independent.Count > 0)
                        throw new Exception($"Wrong independent mesh definition. Definition is missing, but solid {vd.solids.solid[i].id} has independent solid!");
                }
            }
            /// <summary>
            /// Builds refinement only when the input contains a refinement element. A missing
            /// mesh_settings, independent_mesh_settings or refinement leaves the current value
            /// untouched.
            /// </summary>
            internal void SetRefinement(SolverMi.XML.solver_input si, VelkaData vd)
            {
                if (si.mesh_settings?.independent_mesh_settings?.refinement != null)
                    refinement = new IndependentMeshRefinement(si.mesh_settings.independent_mesh_settings.refinement);
            }

            /// <summary>
            /// Spherical-region options. Each field is taken from the XML only when its Specified
            /// flag is set, and otherwise keeps its default: radius NaN, projected distance true,
            /// minimum nodes 0, both modification flags false.
            /// </summary>
            [Serializable]
            public class Set
            {
                public e_independent_mesh_type type { get; private set; }
                public double sphregion_radius { get; private set; } = double.NaN;
                public bool sphregion_projected_distance { get; private set; } = true;
                public int sphregion_min_nodes { get; private set; }
                public bool sphregion_modify_equations { get; private set; }
                public bool sphregion_modify_soil_stiff { get; private set; }
                public List<int> selected_solids { get; private set; }
                /// <summary>
                /// This constructor leaves selected_solids null, while the selection overload below
                /// fills it when a selection is present.
                /// </summary>
                public Set(SolverMi.XML.independent_mesh_spherical_region imt)
                {
                    type = e_independent_mesh_type.Sphregion;
                    if (imt.approx_region_minSpecified) sphregion_min_nodes = VelkaData.ConvertUint(imt.approx_region_min);
                    if (imt.approx_region_radiusSpecified) sphregion_radius = imt.approx_region_radius;
                    if (imt.weight_function_modificationSpecified) sphregion_modify_equations = imt.weight_function_modification;
                    if (imt.distance_in_projectionSpecified) sphregion_projected_distance = imt.distance_in_projection;
                    if (imt.modify_solid_stiffness_insideSpecified) sphregion_modify_soil_stiff = imt.modify_solid_stiffness_inside;
                }
                public Set(SolverMi.XML.independent_mesh_spherical_region_selection imt)
                {
                    type = e_independent_mesh_type.Sphregion;
                    if (imt.approx_region_minSpecified) sphregion_min_nodes = VelkaData.ConvertUint(imt.approx_region_min);
                    if (imt.approx_region_radiusSpecified) sphregion_radius = imt.approx_region_radius;
                    if (imt.weight_function_modificationSpecified) sphregion_modify_equations = imt.weight_function_modification;
                    if (imt.distance_in_projectionSpecified) sphregion_projected_distance = imt.distance_in_projection;
                    if (imt.modify_solid_stiffness_insideSpecified) sphregion_modify_soil_stiff = imt.modify_solid_stiffness_inside;
                    if (imt.selection != null) selected_solids = VelkaData.ConvertUintArrayToList(imt.selection, false);
                }
                /// <summary>
                /// The first call copies the argument, so later AddRange calls do not change the
                /// caller's list. Further calls append without removing duplicates; [1, 2] followed
                /// by [2, 3] gives [1, 2, 2, 3]. A null argument throws in either branch.
                /// </summary>
                public void AddSolids(List<int> solids)
                {
                    if (selected_solids == null) selected_solids = new List<int>(solids);
                    else selected_solids.AddRange(solids);
                }
            }
            [Serializable]
            public partial class IndependentMeshRefinement
            {
                /// <summary>
                /// The private setter means only code inside IndependentMeshRefinement can assign
                /// this list.
                /// </summary>
                public List<(List<int> igauss_1, List<int> igauss_2, List<int> igauss_3, int iel, double g_dist_tol)> levels1dIntegration { get; private set; }
            }
        }
    }
}
