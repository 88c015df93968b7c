/*
 * Holds every surface of a model in a list and keeps a dictionary from surface id to list
 * position, so lookups by id depend on the two staying in step. The solver-input constructor reads
 * surface settings and surfaces, then appends one support-column surface per node of each subsoil
 * or nodal-support column. Other constructors build section or discontinuity surfaces only. After
 * meshing, Columns maps each column element to the section of the original surface it lies in,
 * then drops surfaces the mesh has no 2D macro for and renumbers. Static helpers read materials
 * and thicknesses from a surface's section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class Surfaces
        {
            /// <summary>
            /// The stabilization values stay NaN unless surface_settings specifies them.
            /// </summary>
            public double surface_PS_linear { get; private set; } = double.NaN;
            public double surface_PS_nonlinear { get; private set; } = double.NaN;
            public bool save_results_in_all_integration_points { get; private set; } = false;
            /// <summary>
            /// Defaults to 9. It is overwritten only when the settings specify a count.
            /// </summary>
            public int number_of_integration_points { get; private set; } = 9;
            public bool membranes_act_in_compresion { get; private set; } = false;
            public List<Surface> surface { get; private set; } = new();
            /// <summary>
            /// Maps surface id to its index in surface. Dictionary.Add throws on a repeated id, so
            /// duplicate ids in the input stop construction.
            /// </summary>
            public Dictionary<int, int> surfaceIds { get; private set; } = new();
            public List<int> reverse_local_axis_on_surfaces { get; private set; } = new();
            /// <summary>
            /// Stays Gauss–Lobatto unless the settings name another rule.
            /// </summary>
            public quadrature_type quadrature_type { get; private set; } = quadrature_type.GAUSS_LOBATTO_QUADRATURE;
            public Surfaces() { }
            /// <summary>
            /// Reads surfaces from the solver input first, so their ix follows input order.
            /// Generated column surfaces are appended after them, so they always come last.
            /// </summary>
            public Surfaces(ref solver_input SI, ref VelkaData VD)
            {
                // With no input surfaces the list stays empty, but the support-column surfaces
                // below are still created.
                if (SI.structure?.surfaces != null)
                    if (SI.structure.surfaces.surface.Length > 0)
                    {
                        if (SI.structure.surfaces.surface_settings is not null)
                        {
                            // stabilization_element_material_linear
                            if (SI.structure.surfaces.surface_settings.stabilization_element_material_linearSpecified)
                                surface_PS_linear = SI.structure.surfaces.surface_settings.stabilization_element_material_linear;
                            // stabilization_element_material_nonlinear
                            if (SI.structure.surfaces.surface_settings.stabilization_element_material_nonlinearSpecified)
                                surface_PS_nonlinear = SI.structure.surfaces.surface_settings.stabilization_element_material_nonlinear;
                            // number_of_integration_points
                            if (SI.structure.surfaces.surface_settings.number_of_integration_pointsSpecified)
                                number_of_integration_points = SI.structure.surfaces.surface_settings.number_of_integration_points;
                            // save_results_in_all_integration_points
                            if (SI.structure.surfaces.surface_settings.save_results_in_all_integration_pointsSpecified)
                                save_results_in_all_integration_points = SI.structure.surfaces.surface_settings.save_results_in_all_integration_points;
                            // membranes_act_in_compression
                            if (SI.structure.surfaces.surface_settings.membranes_act_in_compressionSpecified)
                                membranes_act_in_compresion = SI.structure.surfaces.surface_settings.membranes_act_in_compression;
                            // quadrature_type
                            if (SI.structure.surfaces.surface_settings.quadrature_typeSpecified)
                                switch (SI.structure.surfaces.surface_settings.quadrature_type)
                                {
                                    case SolverMi.XML.quadrature_type.GAUSS_LOBATTO_QUADRATURE:
                                        quadrature_type = VelkaData.quadrature_type.GAUSS_LOBATTO_QUADRATURE;
                                        break;
                                    case SolverMi.XML.quadrature_type.TRAPEZOIDAL_RULE:
                                        quadrature_type = VelkaData.quadrature_type.TRAPEZOIDAL_RULE;
                                        break;
                                    case SolverMi.XML.quadrature_type.SIMPSONS_RULE:
                                        quadrature_type = VelkaData.quadrature_type.SIMPSONS_RULE;
                                        break;
                                    case SolverMi.XML.quadrature_type.GAUSS_LEGENDRE_QUADRATURE:
                                        quadrature_type = VelkaData.quadrature_type.GAUSS_LEGENDRE_QUADRATURE;
                                        break;
                                    case SolverMi.XML.quadrature_type.CLENSHAW_CURTIS_QUADRATURE:
                                        quadrature_type = VelkaData.quadrature_type.CLENSHAW_CURTIS_QUADRATURE;
                                        break;
                                    default:
                                        throw new Exception("Unknown type of quadrature: \"" + SI.structure.surfaces.surface_settings.quadrature_type.GetType().ToString() + "\".");
                                }
                        }//if (SI.structure.surfaces.surface_settings is not null)
                        // Surface read
                        int n = SI.structure.surfaces.surface.Length;
                        // The capacity covers only the input surfaces. The list grows further as
                        // column surfaces are appended.
                        surface = new List<Surface>(n);
                        for (int i = 0; i < n; i++)
                        {
                            surface.Add(CreateSurface(ref SI.structure.surfaces.surface[i], VD, i));
                            surfaceIds.Add(surface[i].id, surface[i].ix);
                        }
                    }
                // Generated ids continue after the largest input id. For example, with ids {3, 7}
                // the first generated column gets 8 and the next 9. With no surfaces the first
                // generated id is 1.
                int newId = surfaceIds.Count > 0 ? surfaceIds.Keys.Max() : 0;
                // Each node of a subsoil column gets its own column surface.
                foreach (KeyValuePair<int, SurfaceSubsoil> kvp in VD.supports.surface_subsoil)
                {
                    if (kvp.Value.column != null)
                    {
                        for (int j = 0; j < kvp.Value.column.nodes.Count; j++)
                        {
                            int ids;
                            // A predefined id at position j is used when surfaces_to_create is
                            // long enough. For example, with 2 listed ids and 3 nodes, nodes 0 and
                            // 1 take the listed ids and node 2 takes ++newId.
                            if (kvp.Value.column.surfaces_to_create != null && kvp.Value.column.surfaces_to_create.Count >= j + 1)
                            {
                                ids = kvp.Value.column.surfaces_to_create[j];
                            }
                            else
                            {
                                ids = ++newId;
                            }
                            // surface.Count is passed as ix because it equals the index the new
                            // surface is about to occupy.
                            Surface_support_column nSC = new Surface_support_column(ids, surface.Count, kvp.Value.column.nodes[j], null, kvp.Value, ref VD);
                            surface.Add(nSC);
                            surfaceIds.Add(nSC.id, nSC.ix);
                        }
                    }                        
                }
                // Nodal supports follow the same scheme, with one column per entry of node. Item1
                // of each tuple is the node passed to the column.
                foreach (KeyValuePair<int, NodalSupport> kvp in VD.supports.nodal_support)
                {
                    if (kvp.Value.column != null)
                    {
                        for (int j = 0; j < kvp.Value.node.Count; j++)
                        {
                            int ids;
                            if (kvp.Value.column.surfaces_to_create != null && kvp.Value.column.surfaces_to_create.Count >= j + 1)
                            {
                                ids = kvp.Value.column.surfaces_to_create[j];
                            }
                            else
                            {
                                ids = ++newId;
                            }
                            // This call passes the nodal support and null for the subsoil, the
                            // reverse of the subsoil loop above.
                            Surface_support_column nSC = new Surface_support_column(ids, surface.Count, kvp.Value.node[j].Item1, kvp.Value, null, ref VD);
                            surface.Add(nSC);
                            surfaceIds.Add(nSC.id, nSC.ix);
                        }
                    }
                }
                // geometry_settings
                if (SI.mesh_settings?.refinement_settings.surface_reverse_local_axis is not null)
                    for (int i = 0; i < SI.mesh_settings.refinement_settings.surface_reverse_local_axis.surfaces.Length; i++)
                        reverse_local_axis_on_surfaces.Add(SolverM.VelkaData.ConvertUint(SI.mesh_settings.refinement_settings.surface_reverse_local_axis.surfaces[i]));
            }//end CreateSurfaces for Integrated Tortetra models
            /// <summary>
            /// Builds section-model surfaces only. There are no settings to read and no support
            /// columns are added, so every property but the list and table keeps its default.
            /// </summary>
            public Surfaces(surface_member_section[] surfaces, Lines lines, Openings openings)
            {
                if (surfaces != null)
                    if (surfaces.Length > 0)
                    {
                        // Surface read
                        int n = surfaces.Length;
                        surface = new List<Surface>(n);
                        for (int i = 0; i < n; i++)
                        {
                            surface.Add(new SectionSurface(ref surfaces[i], lines, openings, i));
                            surfaceIds.Add(surface[i].id, surface[i].ix);
                        }
                    }
            }//end CreateSurfaces for Section models
            /// <summary>
            /// Builds discontinuity surfaces only, with ix equal to the position in SG.
            /// </summary>
            public Surfaces(surface_discontinuity[] SG, Discontinuity VdSg, ref VelkaData VD)
            {
                if (SG != null)
                    if (SG.Length > 0)
                    {
                        // Surface read
                        int n = SG.Length;
                        surface = new List<Surface>(n);
                        for (int i = 0; i < n; i++)
                        {
                            surface.Add(new DiscontinuitySurface(ref SG[i], ref VD, VdSg, i));
                            surfaceIds.Add(surface[i].id, surface[i].ix);
                        }
                    }
            }
            /// <summary>
            /// Builds the geometry once from the model's lines and openings, then dispatches on the
            /// runtime XML subtype. Rigid surfaces become Surface_standard too. A null record or an
            /// unlisted subtype throws.
            /// </summary>
            private static Surface CreateSurface(ref SolverMi.XML.surface_base RS, VelkaData VD, int index)
            {
                if (RS is null)
                    throw new Exception("Missing any surface!");
                var surface_geometry = new Surface_geometry(RS, VD.lines, VD.openings, VD);
                switch (RS)
                {
                    case surface_type_standard ST:
                        return new Surface_standard(ref ST, surface_geometry, VD, index);
                    case surface_type_for_modelling ST:
                        return new Surface_modelling(ref ST, surface_geometry, VD, index);
                    case surface_type_rigid SR:
                        return new Surface_standard(ref SR, surface_geometry, VD, index);
                    case surface_type_duplicate ST:
                        return new DuplicatedSurface(ref ST, surface_geometry, VD, index);
                    default:
                        throw new Exception("Unknown surface \"" + RS.GetType().ToString() + "\".");
                }
            }
            /// <summary>
            /// Throws through IdToIxSurface when the id is unknown.
            /// </summary>
            public Surface GetSurfaceById(int i)
            {
                return surface[IdToIxSurface(i)];                
            }
            public int IdToIxSurface(int i)
            {
                if (surfaceIds.TryGetValue(i, out int ix))
                    return ix;
                else
                    throw new Exception("Surface ID=\"" + i.ToString() + "\" was not found!");
            }
            /// <summary>
            /// Filters out the listed ids, then rebuilds the table from the new positions. Unlike
            /// RegenSurfaceIdsTable it does not call SetIx, so each surface's own ix is left as it
            /// was.
            /// </summary>
            public void DeleteSurfaces(List<int> surfacesIds)
            {
                surface = surface.Where(x => !surfacesIds.Contains(x.id)).ToList();
                surfaceIds = new Dictionary<int, int>();
                int count = surface.Count;
                for (int i = 0; i < count; i++)
                    surfaceIds.Add(surface[i].id, i);
            }
            /// <summary>
            /// Sets each surface's ix to its current position and rebuilds the table to match. This
            /// is needed after any removal shifts the list.
            /// </summary>
            public void RegenSurfaceIdsTable()
            {
                surfaceIds = new Dictionary<int, int>();
                int count = surface.Count;
                for (int i = 0; i < count; i++)
                {
                    surface[i].SetIx(i);
                    surfaceIds.Add(surface[i].id, i);
                }
            }
            /// <summary>
            /// A null list does nothing, and ids missing from the table are skipped silently.
            /// </summary>
            public void DeleteSurfaceSubsoils(List<int> surfacesIds)
            {
                if (surfacesIds != null)
                {
                    int count = surfacesIds.Count;
                    for (int i = 0; i < count; i++)
                        if (surfaceIds.TryGetValue(surfacesIds[i], out int ix))
                            surface[ix].DeactivateSubsoil();
                }
            }
            /// <summary>
            /// Runs after meshing. For each column surface it maps every element of its 2D macro to
            /// the section id of the original surface containing that element's centroid. It then
            /// removes surfaces absent from the mesh.
            /// </summary>
            public void Columns(Mesh mesh)
            {
                if (mesh.lin.columns.Count > 0)
                {
                    for (int i = 0; i < surface.Count; i++)
                    {
                        if (surface[i] is Surface_support_column column)
                        {
                            // When the mesh has no entry for this column, SetOrgSurfaceIds is
                            // skipped and the column's existing org_surface_ids are used.
                            if (mesh.lin.columns.TryGetValue(column.id, out List<int> columns))
                            {
                                column.SetOrgSurfaceIds(columns);
                            }
                            // nodes
                            Mesh.Mto.Macro2d macro2d = mesh.mto.GetMacro2d(column.id);
                            Dictionary<int, int> elemIdToSurfaceId = new();
                            // The element range is inclusive at both ends. For example, firstElem
                            // 10 and lastElem 14 give 5 elements, 10 to 14.
                            for (int k = 0; k < (macro2d.lastElem - macro2d.firstElem + 1); k++)
                            {
                                int elemId = macro2d.firstElem + k;
                                List<int> nodes = mesh.GetElement2dNodes(elemId);
                                List<double[]> pts = new();
                                foreach (int item in nodes)
                                    pts.Add(mesh.GetNodeCoordinate(item, true));
                                foreach (int orgId in column.org_surface_ids)
                                {
                                    // This lookup throws if an original id has no table entry.
                                    // That can happen here because invalid surfaces are removed
                                    // only after this loop.
                                    Surface orgSurface = this.GetSurfaceById(orgId);
                                    //get orsSurface nodes
                                    var nodesOrg = Lines.GetNodeFromSurfaceOrOpen(orgSurface.geometry.lines.ToArray(), mesh, false);
                                    //get orsSurface polygon
                                    double[] cogOrg = Functions.teziste(pts);
                                    List<double[]> pointsOrg = new();
                                    foreach (int node in nodesOrg)
                                        pointsOrg.Add(mesh.GetNodeCoordinate(node, true));
                                    // The first original surface that assigns a section wins. Once
                                    // an element is mapped, later original surfaces are skipped
                                    // for it.
                                    if (!elemIdToSurfaceId.ContainsKey(elemId))
                                    {
                                        if (Functions.IsPointInsidePolygon(pointsOrg, cogOrg, false))
                                        {
                                            if (orgSurface is Surface_standard st)
                                            {
                                                elemIdToSurfaceId.Add(elemId, st.section.id);
                                                continue;
                                            }
                                            // Modelling and support-column surfaces assign no
                                            // section, so the element stays unmapped and a later
                                            // original surface can still claim it.
                                            if (orgSurface is Surface_modelling || orgSurface is Surface_support_column)
                                                continue;
                                            if (orgSurface is DuplicatedSurface du)
                                            {
                                                // A duplicated surface without a section also leaves
                                                // the element unmapped.
                                                if (du.section != null)
                                                {
                                                    elemIdToSurfaceId.Add(elemId, du.section.id);
                                                }
                                                continue;
                                            }

                                        }
                                    }
                                }//foreach orgId in column.org_surface_ids
                            }//for (int k = 0; k < (macro2d.lastElem - macro2d.firstElem + 1); k++)
                            column.SetOrgElemSection(elemIdToSurfaceId);
                        }
                    }
                }
                // Delete Invalid Surfaces
                bool regen = false;
                // Walking backwards keeps RemoveAt from shifting indices not yet visited. This
                // cleanup runs even when the mesh has no columns.
                for (int i = surface.Count - 1; i > -1; i--)
                {
                    if (!mesh.mto.macro2d.ContainsKey(surface[i].id))
                    {
                        regen = true;
                        surface.RemoveAt(i);
                    }
                }
                // The table is rebuilt only if something was removed, because removals leave stale
                // indices in surfaceIds.
                if (regen)
                    RegenSurfaceIdsTable();
            }
            /// <summary>
            /// Membranes count as acting in compression if the setting says so or if the analysis
            /// calculates cutting patterns.
            /// </summary>
            public bool MembraneActInCompresion(Analysis a)
            {
                return (membranes_act_in_compresion || a.calculateCuttingPatterns);
            }
            /// <summary>
            /// Returns true with one material for uniform, variable, circle and matrix sections.
            /// Laminated sections give one material and one thickness per layer, in parallel order.
            /// Rigid sections and non-standard surfaces return false with an empty material list.
            /// Thickness stays null except for laminated sections.
            /// </summary>
            public static bool TryGetMaterialSurfce(Materials mats, Surface surface, out List<Material> material, out List<double> thisckness)
            {
                bool err = true;
                material = new List<VelkaData.Material>();
                thisckness = null;
                switch (surface)
                {
                    case Surface_standard st:
                        switch (st.section)
                        {
                            case SurfaceSection_uniform su:
                                material.Add(su.physical_properties.GetMaterial(mats));
                                break;
                            case SurfaceSection_variable sv:
                                material.Add(sv.physical_properties.GetMaterial(mats));
                                break;
                            case SurfaceSection_circle sc:
                                material.Add(sc.physical_properties.GetMaterial(mats));
                                break;
                            case SurfaceSection_matrix sm:
                                material.Add(sm.physical_properties.GetMaterial(mats));
                                break;
                            case SurfaceSection_rigid:
                                err = false;
                                break;
                            case SurfaceSection_laminated sl:
                                thisckness = new();
                                for (int i = 0; i < sl.layers.Count; i++)
                                {
                                    material.Add(sl.layers[i].physical_properties.GetMaterial(mats));
                                    thisckness.Add(sl.layers[i].thickness);
                                }
                                break;
                            default:
                                err = false;
                                // The throw ends the method, so setting err here has no effect on
                                // the result.
                                throw new Exception("Unknown surface section \"" + st.section.GetType().ToString() + "\".");
                        }//switch
                        break;
                    case Surface_modelling:
                    case DuplicatedSurface:
                    default:
                        err = false;
                        break;
                }//switch
                return err;
            }
            /// <summary>
            /// Returns true only for uniform, matrix and non-empty laminated sections. Every other
            /// case returns false with thickness 0.
            /// </summary>
            public static bool TryGetSurfaceThickness(Surface surface, out double thickness, bool allLayers = true)
            {
                bool err = false;
                thickness = 0;
                switch (surface)
                {
                    case Surface_standard st:
                        switch (st.section)
                        {
                            case SurfaceSection_uniform uniform:
                                err = true;
                                thickness = uniform.thickness;
                                break;
                            case SurfaceSection_variable:
                            case SurfaceSection_circle:
                                break;
                            case SurfaceSection_matrix matrix:
                                err = true;
                                thickness = matrix.self_thickness;
                                break;
                            case SurfaceSection_laminated lam:
                                if (lam.layers.Count > 0)
                                {
                                    err = true;
                                    // With allLayers, thicknesses are summed: layers 0.1 and 0.05
                                    // give 0.15. Otherwise only the first layer counts, giving
                                    // 0.1.
                                    if (allLayers)
                                    {
                                        thickness = 0;
                                        for (int i = 0; i < lam.layers.Count; i++)
                                        {
                                            thickness += lam.layers[i].thickness;
                                        }
                                    }
                                    else
                                    {
                                        thickness = lam.layers[0].thickness;
                                    }
                                }
                                break;
                            default:
                                err = false;
                                throw new Exception("Unknown surface section \"" + st.section.GetType().ToString() + "\".");
                        }//switch
                        break;
                    case Surface_modelling:
                    case DuplicatedSurface:
                    default:
                        break;
                }//switch
                return err;
            }
            /// <summary>
            /// Only standard surfaces are changed. Modelling, duplicated and column surfaces are
            /// left as they are.
            /// </summary>
            public void ModifyDeactivateSurfaceNonlinearTypes()
            {
                int count = surface.Count;
                for (int i = 0; i < count; i++)
                    if (surface[i] is Surface_standard su)
                        su.DeactivateNonlinearityTypes();
            }
        }
    }
}
