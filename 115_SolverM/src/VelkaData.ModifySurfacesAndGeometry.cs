/*
 * Applies structure modifications to surface sections and builds surface geometry from XML input.
 * ModifySurfaces runs in stages. It first assigns an existing section wherever a modification
 * names a new one. It then gathers the remaining section modifications and by-surface layer
 * deactivations into one key per surface, and groups surfaces whose keys the key comparer treats
 * as equal. For each group and each original section that those surfaces or their parts use, it
 * obtains one modified section from Sections.ModifySection and assigns it back by surface id and
 * part. Last, when any standard surface has parts, parts with element ids not yet registered are
 * appended to the analysis finite element data. Surface_geometry checks and converts one XML
 * surface definition, and Surface holds a surface's id, index, geometry and optional age.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using static SolverM.VelkaData.Nodes;
using static SolverM.VelkaData.Surface;

namespace SolverM
{
    public partial class VelkaData
    {
        #region [Class Surfaces]
        public partial class Surfaces
        {
            #region [Method: ModifySurfaces]
            /// <summary>
            /// Surfaces are looked up with GetSurfaceById while grouping, and through the
            /// surfaceIds map when the new sections are assigned. The finite element stage at the
            /// end sits outside the mod check, so it also runs when mod is null.
            /// </summary>
            public void ModifySurfaces(StructureModification mod, VelkaData.Sections sections, VelkaData.Materials materials, VelkaData.Analysis a)
            {
                {
                    // Read once and passed unchanged to every ModifySection call below.
                    var timeDependentLoad = a.timeDependent;
                    if (mod is not null)
                    {
                        int count;

                        //Modify sections
                        List<(int typ, VelkaData.Sections.ModCreatedSurfSecsKey key, List<(int id, int sub_id)> surfacesDef)> sectionsCreateVariationsList = new List<(int typ, VelkaData.Sections.ModCreatedSurfSecsKey key, List<(int id, int sub_id)> surfacesDef)>();
                        // Groups surface ids by modification key. The comparer decides key
                        // equality, so separately built keys can share one entry. The typ part of
                        // the dictionary key is always 0 in this method.
                        Dictionary<(int typ, VelkaData.Sections.ModCreatedSurfSecsKey key), List<int>> sectionsCreateVariationsIds = new Dictionary<(int typ, VelkaData.Sections.ModCreatedSurfSecsKey key), List<int>>(new VelkaData.Sections.ModCreatedSurfSecsKeyComparer());

                        // Holds one accumulated key per surface id. Every definition modification
                        // and by-surface deactivation that lists the surface is merged into that
                        // key.
                        Dictionary<int, VelkaData.Sections.ModCreatedSurfSecsKey> modifiedSurfaces = new Dictionary<int, VelkaData.Sections.ModCreatedSurfSecsKey>();

                        //Modify surface section
                        if (mod.surfaces is not null)
                        {
                            // These modifications replace the section outright. They run before
                            // the variation pass, which reads surfStd.section and dupSurf.section
                            // to choose the sections it modifies.
                            List<VelkaData.StructureModification.SurfaceModification> modificationsToChangeSection = mod.surfaces.Where(x => x.new_section is not null).ToList();
                            count = modificationsToChangeSection.Count;
                            for (int i = 0; i < count; i++)
                            {
                                int loadModIncludedSurfacesCount = modificationsToChangeSection[i].surfaces.Count;
                                for (int j = 0; j < loadModIncludedSurfacesCount; j++)
                                {
                                    int surfacesId = modificationsToChangeSection[i].surfaces[j];
                                    VelkaData.Surface surface = GetSurfaceById(surfacesId);

                                    // The filter above guarantees new_section has a value, so
                                    // .Value cannot throw here.
                                    int sectionId = modificationsToChangeSection[i].new_section.Value;
                                    // The section is looked up again for each listed surface,
                                    // although it depends only on the modification i.
                                    VelkaData.SurfaceSection sec = sections.GetSurfaceSectionById(sectionId);
                                    surface.SetSection(sec, true);
                                }
                            }

                            // Modifications without new_section keep the current section id. They
                            // only add their definition to the surface's key, and the section
                            // change happens later through ModifySection.
                            List<VelkaData.StructureModification.SurfaceModification> modificationsToChangeSectionDefinition = mod.surfaces.Where(x => x.new_section is null).ToList();
                            count = modificationsToChangeSectionDefinition.Count;
                            for (int i = 0; i < count; i++)
                            {
                                int loadModIncludedSurfacesCount = modificationsToChangeSectionDefinition[i].surfaces.Count;
                                for (int j = 0; j < loadModIncludedSurfacesCount; j++)
                                {
                                    int surfacesId = modificationsToChangeSectionDefinition[i].surfaces[j];

                                    // One surface may be listed by several modifications. For
                                    // example, surface 7 in modifications A and then B gets a key
                                    // built from A, and B is then added to that same key.
                                    if (!modifiedSurfaces.TryGetValue(surfacesId, out VelkaData.Sections.ModCreatedSurfSecsKey secKey))
                                    {
                                        // The key constructor takes a modification and a
                                        // deactivation; here only the modification slot is filled.
                                        modifiedSurfaces.Add(surfacesId, new (null, modificationsToChangeSectionDefinition[i], null));
                                    }
                                    else
                                    {
                                        // The key is a reference stored in the dictionary, so Add
                                        // changes it in place and no write-back is needed.
                                        modifiedSurfaces[surfacesId].Add(modificationsToChangeSectionDefinition[i], null);
                                    }
                                }
                            }
                        }

                        if (mod.deactivation is not null)
                        {
                            // Only deactivations whose type is by_surfaces are handled here. Other
                            // types in this list are not read by this method.
                            List<VelkaData.StructureModification.DeactivationSurfaceSectionLayer> deactivations = mod.deactivation.Surface_section_layers;
                            count = deactivations.Count;
                            for (int i = 0; i < count; i++)
                            {
                                if (deactivations[i].typ == VelkaData.StructureModification.DeactivationSurfaceSectionLayer.e_type.by_surfaces)
                                {
                                    int loadModIncludedSurfacesCount = deactivations[i].surfaces.Count;
                                    for (int j = 0; j < loadModIncludedSurfacesCount; j++)
                                    {
                                        int surfacesId = deactivations[i].surfaces[j];
                                        // The deactivation is passed to the constructor when the
                                        // key is new, and added to the existing key otherwise,
                                        // so every key receives this deactivation once.
                                        if (!modifiedSurfaces.TryGetValue(surfacesId, out VelkaData.Sections.ModCreatedSurfSecsKey secKey))
                                        {
                                            modifiedSurfaces.Add(surfacesId, new (null, null, deactivations[i]));
                                        }
                                        else
                                        {
                                            modifiedSurfaces[surfacesId].Add(null, deactivations[i]);
                                        }
                                    }
                                }
                            }
                        }

                        // Turns the per-surface keys into groups. For example, if surfaces 3 and 5
                        // end with keys the comparer treats as equal, they share one list [3, 5]
                        // and get the same modified sections.
                        foreach (var s in modifiedSurfaces)
                        {
                            int surfaceId = s.Key;
                            // The tuple key holds s.Value by reference, so the dictionary compares
                            // it through the custom comparer.
                            if (sectionsCreateVariationsIds.TryGetValue((0, s.Value), out List<int> sectionsIds))
                            {
                                sectionsIds.Add(surfaceId);
                            }
                            else
                            {
                                sectionsCreateVariationsIds.Add((0, s.Value), new() { s.Key });
                            }
                        }

                        // Each group yields one variation entry per distinct original section used
                        // by its surfaces.
                        foreach (var modifiedSectionsKey in sectionsCreateVariationsIds)
                        {
                            // Keyed by original section id, so inside one group each original
                            // section is modified only once. In the value tuple, the first element
                            // (named typ) is filled with that section id and is read back later as
                            // Item1.
                            Dictionary<int, (int typ, VelkaData.Sections.ModCreatedSurfSecsKey key, List<(int id, int sub_id)> surfacesDef)> sectionVariations = new Dictionary<int, (int typ, VelkaData.Sections.ModCreatedSurfSecsKey key, List<(int id, int sub_id)> surfacesDef)>();

                            foreach (var sId in modifiedSectionsKey.Value)
                            {
                                var surface = GetSurfaceById(sId);
                                // A standard surface contributes its base section with part index
                                // -1, plus one entry per part with that part's own section.
                                if (surface is VelkaData.Surface_standard surfStd)
                                {
                                    //Find all related subsurfaces
                                    List<(int section, int part)> creationSets = new List<(int section, int part)>();

                                    //Create section base
                                    creationSets.Add((surfStd.section.id, -1));

                                    //Go through all parts
                                    if (surfStd.parts?.Count > 0)
                                    {
                                        // Each part is recorded with its section and its id. The
                                        // id is later passed to SetSection to select the part.
                                        creationSets.AddRange(surfStd.parts.Select(x => (x.section, x.id)));
                                    }

                                    foreach (var creationsSet in creationSets)
                                    {
                                        // Example: base section 10 and parts (10, part 1) and (12,
                                        // part 2) on surface s give entry 10 with [(s,-1),(s,1)]
                                        // and entry 12 with [(s,2)].
                                        if (!sectionVariations.TryGetValue(creationsSet.section, out var sectionVariations2))
                                        {
                                            sectionVariations.Add(creationsSet.section, new(creationsSet.section, modifiedSectionsKey.Key.Item2, new()));
                                        }
                                        // Whether the entry is new or existing, the (surface,
                                        // part) pair is appended to it.
                                        sectionVariations[creationsSet.section].surfacesDef.Add((sId, creationsSet.part));
                                    }
                                }
                                else if (surface is VelkaData.DuplicatedSurface dupSurf)
                                {
                                    // A duplicated surface can only take part when it carries its
                                    // own section, and that section is always used as part -1.
                                    // Without a section the whole method throws.
                                    if (dupSurf.section is not null)
                                    {
                                        int sectionId = dupSurf.section.id;
                                        if (!sectionVariations.TryGetValue(sectionId, out var sectionVariations2))
                                        {
                                            sectionVariations.Add(sectionId, new(sectionId, modifiedSectionsKey.Key.Item2, new()));
                                        }
                                        sectionVariations[sectionId].surfacesDef.Add((sId, -1));
                                    }
                                    else
                                    {
                                        throw new Exception("Cannot modify section id = " + sId.ToString());
                                    }
                                }
                                else if (surface is VelkaData.Surface_modelling || surface is VelkaData.Surface_support_column)
                                {
                                    // Modelling and support-column surfaces cannot take section
                                    // modifications, so listing one throws.
                                    throw new Exception("Cannot modify section id = " + sId.ToString());
                                }
                                else
                                {
                                    // Any other surface type also stops the whole modification
                                    // with an exception.
                                    throw new Exception("Unsupported surface to modify section id = " + sId.ToString());
                                }
                            }
                            // Appended once the group is complete. If two groups use the same
                            // original section, they produce two entries, each with its own key.
                            sectionsCreateVariationsList.AddRange(sectionVariations.Values.ToList());
                        }

                        //Create new variation of sections
                        count = sectionsCreateVariationsList.Count;
                        // Each entry produces one new section and assigns it to every (surface,
                        // part) pair it collected.
                        for (int i = 0; i < count; i++)
                        {
                            //Find the original sectio which will be modified
                            var sectionOriginalId = sectionsCreateVariationsList[i].Item1;
                            // Item1 is the original section id stored by the grouping step.
                            VelkaData.SurfaceSection secondModifySection = sections.GetSurfaceSectionById(sectionOriginalId);
                            //Get modification
                            secondModifySection = sections.ModifySection(sectionsCreateVariationsList[i].key, secondModifySection, materials, timeDependentLoad);

                            var modifiedSurfacesDefForSection = sectionsCreateVariationsList[i].surfacesDef;
                            //Assigne new section to surface
                            int modifiedSurfacesDefForSectionCount = modifiedSurfacesDefForSection.Count;

                            // Receives the surface index from surfaceIds. Pairs whose id is not in
                            // that map are skipped without error.
                            int ssID = 0;
                            for (int k = 0; k < modifiedSurfacesDefForSectionCount; k++)
                            {
                                if (this.surfaceIds.TryGetValue(modifiedSurfacesDefForSection[k].Item1, out ssID))
                                {
                                    // The part index is passed through unchanged. The value -1
                                    // marks the base section rather than a part.
                                    this.surface[ssID].SetSection(secondModifySection, true, modifiedSurfacesDefForSection[k].Item2);
                                }
                            }
                        }
                    }
                }

                //Create finite element data if needed
	            if (surface.Any(x => x is VelkaData.Surface_standard surfStd && surfStd.parts?.Count > 0))
                {
                    // Reuses the analysis's existing data when present; otherwise starts from a
                    // new FiniteElementData.
                    VelkaData.FiniteElementData feDataToModification = a.finiteElementData;
                    if (feDataToModification is null)
                    {
                        feDataToModification = new FiniteElementData(null);
                    }

                    //check for modified elms
                    HashSet<int> elmsDealocate = new HashSet<int>(feDataToModification.finite_element_data_2d_center.SelectMany(x => x.elementIds).Distinct());
                    foreach (var surf in surface)
                    {
                        if (surf is VelkaData.Surface_standard surfStd)
                        {
                            if (surfStd.parts?.Count > 0)
                            {
                                for (int i = 0; i < surfStd.parts.Count; i++)
                                {
                                    // Except drops ids already registered and also removes
                                    // repeated ids. For example, part ids [5,6,6,7] against a
                                    // registered set {6} give [5,7].
                                    List<int> elmListToModification = surfStd.parts[i].elementIds.Except(elmsDealocate).ToList();
                                    // A part whose ids are all registered keeps its list unchanged
                                    // and is not added.
                                    if (elmListToModification?.Count > 0)
                                    {
                                        // The part's own list is rewritten and the part object
                                        // itself is appended, so the finite element data and the
                                        // surface share the same part instance.
                                        surfStd.parts[i].elementIds.Clear();
                                        surfStd.parts[i].elementIds.AddRange(elmListToModification);
                                        feDataToModification.finite_element_data_2d_center.Add(surfStd.parts[i]);
                                    }
                                }
                            }
                        }
                    }
                    // Stored back whether the data already existed or was created above.
                    a.SetFiniteElementData(feDataToModification);
                }
            }
            #endregion
        }
        #endregion

        #region [Surface_geometry]
        [Serializable]
        public class Surface_geometry
        {
            #region [Properties]
            /// <summary>
            /// Opening objects resolved from ids by the XML constructor.
            /// </summary>
            public List<Opening_surface> openings { get; set; } = new List<Opening_surface>();
            /// <summary>
            /// Control point grid size for Nurbs_independent geometry. It is checked against the
            /// number of control points and against the lengths of the knot vectors.
            /// </summary>
            public (int rows, int columns) nurbs_matrix_dim { get; private set; }
            /// <summary>
            /// Ids of the nodes created for the NURBS control points, in input order.
            /// </summary>
            public List<int> nodes_nurbs { get; private set; } = new List<int>();
            /// <summary>
            /// Set only for Quadrangle geometry.
            /// </summary>
            public List<int> corner_nodes { get; private set; } = new List<int>();
            /// <summary>
            /// One weight per entry of nodes_nurbs, at the same index.
            /// </summary>
            public double[] nodes_weight { get; private set; }
            public int degree_u { get; private set; }
            public int degree_v { get; private set; }
            /// <summary>
            /// Lengths are checked only for Nurbs_independent: knot_u must have rows + degree_u + 1
            /// values and knot_v must have columns + degree_v + 1.
            /// </summary>
            public double[] knot_u { get; private set; }
            public double[] knot_v { get; private set; }
            /// <summary>
            /// Nullable: it stays null when the XML has no geometry definition.
            /// </summary>
            public surface_geometry_type? geometry_type { get; private set; }
            /// <summary>
            /// The origin and axis of Rotated and RotatedN geometry. A direction longer than 1e-9
            /// is scaled to unit length.
            /// </summary>
            public double[] rotation_vector_origin_node { get; private set; }  
            public double[] rotation_vector_direction { get; private set; }
            public double rotation_angle { get; private set; }
            /// <summary>
            /// Line id used by the RotatedN, PipeN, Pipe and Trailed types. It is left at 0 for the
            /// others.
            /// </summary>
            public int trajectory{ get; private set; }
            /// <summary>
            /// Set only for PipeN geometry.
            /// </summary>
            public double radius { get; private set; }
            /// <summary>
            /// Raw definition text kept only for Nurbs_open_cascade geometry.
            /// </summary>
            public string opencascade { get; private set; }
            /// <summary>
            /// Definition lines, resolved to objects and kept in input order.
            /// </summary>
            public List<VelkaData.Line> lines { get; private set; } = new List<VelkaData.Line>();
            /// <summary>
            /// Set only for Trailed geometry; it stays null otherwise.
            /// </summary>
            public List<int> trailed_lines { get; private set; }
            /// <summary>
            /// Ids of the definition lines marked as reversed in the input.
            /// </summary>
            public HashSet<int> lines_reverse { get; private set; } = new HashSet<int>();
            public VelkaData.Rotation2d axes_rotation { get; private set; }
            public List<int> integrated_nodes { get; set; } = new List<int>();
            public List<int> integrated_lines { get; set; } = new List<int>();
            public List<int> integrated_surfaces { get; set; } = new List<int>();
            public List<int> integrated_nodes_independent { get; set; } = new List<int>();
            public List<int> integrated_lines_independent { get; set; } = new List<int>();
            /// <summary>
            /// Each inner list holds one intersection definition. The XML constructor rejects
            /// entries that are empty or contain id 0.
            /// </summary>
            public List<List<int>> intersection_definition_nodes_lines { get; set; } = new List<List<int>>();
            /// <summary>
            /// Defaults to true, and neither constructor here changes it.
            /// </summary>
            public bool integrated_lines_independent_useGenex { get; set; } = true;
            public List<int> integrated_surfaces_independent { get; set; } = new List<int>();
            #endregion

            #region [Constructors]
            //#[nová konstrukce ploch <-- genex]
            public Surface_geometry(surface_geometry_type geometry_type, List<Line> lines, Rotation2d axes_rotation, List<Opening_surface> openings, List<int> integrated_nodes, List<int> integrated_lines, List<int> integrated_surfaces, List<int> integrated_nodes_independent, List<int> integrated_lines_independent, List<int> integrated_surfaces_independent, List<List<int>> intersection_definition_nodes_lines, List<int> nodes_nurbs, double[] nodes_weight)
            {
                // A null argument keeps the property's initial value: an empty list for list
                // properties, null for axes_rotation and nodes_weight. The grid size, degrees,
                // knots, rotation and trajectory keep their defaults.
                this.geometry_type = geometry_type;
                if (lines is not null) { this.lines = lines; }
                if (axes_rotation is not null) { this.axes_rotation = axes_rotation; }
                if (openings is not null) { this.openings = openings; }
                if (integrated_nodes is not null) { this.integrated_nodes = integrated_nodes; }
                if (integrated_lines is not null) { this.integrated_lines = integrated_lines; }
                if (integrated_surfaces is not null) { this.integrated_surfaces = integrated_surfaces; }
                if (integrated_nodes_independent is not null) { this.integrated_nodes_independent = integrated_nodes_independent; }
                if (integrated_lines_independent is not null) { this.integrated_lines_independent = integrated_lines_independent; }
                if (integrated_surfaces_independent is not null) { this.integrated_surfaces_independent = integrated_surfaces_independent; }
                if (intersection_definition_nodes_lines is not null) { this.intersection_definition_nodes_lines = intersection_definition_nodes_lines; }
                if (nodes_nurbs is not null) { this.nodes_nurbs = nodes_nurbs; }
                if (nodes_weight is not null) { this.nodes_weight = nodes_weight; }
            }

            //#[konstrukce z XML ploch]
            public Surface_geometry(SolverMi.XML.surface_base RS, VelkaData.Lines LinesObj, VelkaData.Openings OpeningsObj = null, VelkaData VD = null)
            {
                // LinesObj is always required. OpeningsObj is needed only when openings are
                // listed, and VD only when NURBS control points are present. axes_rotation
                // receives VD even when it is null.
                if (LinesObj is null) { throw new Exception("LinesObj is referenced to null!"); }

                if (RS.integrated_openings is not null)
                {
                    if (OpeningsObj is null) { throw new Exception("OpeningsObj is referenced to null!"); }
                    // Each id is resolved to its opening object through OpeningsObj at
                    // construction time.
                    for (int i = 0; i < RS.integrated_openings.Length; i++) { openings.Add(OpeningsObj.GetSurfaceOpeningById(ConvertUint(RS.integrated_openings[i]))); }
                }
                // Each integrated id array is converted element by element and appended in input
                // order. A missing array leaves its list empty.
                if (RS.integrated_nodes is not null) { for (int i = 0; i < RS.integrated_nodes.Length; i++) { integrated_nodes.Add(ConvertUint(RS.integrated_nodes[i])); } }
                if (RS.integrated_lines is not null) { for (int i = 0; i < RS.integrated_lines.Length; i++) { integrated_lines.Add(ConvertUint(RS.integrated_lines[i])); } }
                if (RS.integrated_surfaces is not null) { for (int i = 0; i < RS.integrated_surfaces.Length; i++) { integrated_surfaces.Add(ConvertUint(RS.integrated_surfaces[i])); } }
                if (RS.integrated_nodes_independent is not null) { for (int i = 0; i < RS.integrated_nodes_independent.Length; i++) { integrated_nodes_independent.Add(ConvertUint(RS.integrated_nodes_independent[i])); } }
                if (RS.integrated_lines_independent is not null) { for (int i = 0; i < RS.integrated_lines_independent.Length; i++) { integrated_lines_independent.Add(ConvertUint(RS.integrated_lines_independent[i])); } }
                if (RS.integrated_surfaces_independent is not null) { for (int i = 0; i < RS.integrated_surfaces_independent.Length; i++) { integrated_surfaces_independent.Add(ConvertUint(RS.integrated_surfaces_independent[i])); } }

                if (RS.intersection_definition is not null)
                {
                    if (RS.intersection_definition.Length > 0)
                    {
                        for (int i = 0; i < RS.intersection_definition.Length; i++)
                        {
                            // Each definition must be present, non-empty and free of zero ids;
                            // otherwise the whole constructor throws.
                            if ((RS.intersection_definition[i].nodes_lines is null) || (RS.intersection_definition[i].nodes_lines.Length == 0) || (RS.intersection_definition[i].nodes_lines.Any(x => x == 0))) { throw new Exception("ID in intersection_definition_nodes_lines must be non-zero!"); }
                            // The ids are copied into a new list, so later changes to the XML
                            // array do not reach this geometry.
                            intersection_definition_nodes_lines.Add(RS.intersection_definition[i].nodes_lines.ToList());    //#[intersection surface]
                        }
                    }
                }


                // Without a geometry definition, the geometry type, definition lines and reversed
                // lines are all left unset.
                if (RS.geometry_definition is not null)
                {
                    // Selects the geometry type from the runtime class of the definition. An
                    // unknown class ends in the default branch, which throws.
                    switch (RS.geometry_definition)
                    {
                        case SolverMi.XML.surface_general_geometry_definition general:
                        {
                            geometry_type = surface_geometry_type.General;
                            break;
                        }
                        //#[nová konstrukce ploch <-- genex]
                        case SolverMi.XML.surface_nurbs_independent_geometry_definition nurbsIndependent:
                        {
                            geometry_type = surface_geometry_type.Nurbs_independent;
                            nurbs_matrix_dim = (nurbsIndependent.matrix_rows, nurbsIndependent.matrix_columns);
                            // Control points may be absent only when rows × columns is 0.
                            // Otherwise their count must equal the product: for example, a 3 × 4
                            // grid needs exactly 12 points.
                            if ((nurbsIndependent.control_point_nurbs is null && nurbs_matrix_dim.rows * nurbs_matrix_dim.columns > 0) || (nurbsIndependent.control_point_nurbs is not null && nurbsIndependent.control_point_nurbs.Length != nurbs_matrix_dim.rows * nurbs_matrix_dim.columns))
                            {
                                throw new Exception("Different number of control_point_nurbs then defined in (matrix_rows, matrix_columns) in surface ID \"" + RS.id + "\".");
                            }
                            if (nurbsIndependent.control_point_nurbs is not null)
                            { 
                                nodes_weight = new double[nurbsIndependent.control_point_nurbs.Length];
                                for (int i = 0; i < nurbsIndependent.control_point_nurbs.Length; i++)
                                {
                                    // Checked inside the loop, so VD may be null when there are no
                                    // control points.
                                    if (VD is null) { throw new Exception("VelkaData is referenced to null!"); }
                                    // Each control point is added as a node through
                                    // AddNodeAndDiscardedFromMesh, and the returned id is kept.
                                    nodes_nurbs.Add(VD.nodes.AddNodeAndDiscardedFromMesh(ref VD.nodes, nurbsIndependent.control_point_nurbs[i]));
                                    nodes_weight[i] = nurbsIndependent.control_point_nurbs[i].weight;
                                }
                                if (nodes_nurbs.Count != nodes_weight.Length)
                                {
                                    throw new Exception("Different number of nodes_matrix and nodes_weight in surface ID \"" + RS.id + "\".");
                                }
                            }
                            degree_u = nurbsIndependent.degree_u;
                            degree_v = nurbsIndependent.degree_v;

                            knot_u = ConvertDoubleArray(nurbsIndependent.knot_u);
                            knot_v = ConvertDoubleArray(nurbsIndependent.knot_v);

                            // Example: 4 rows with degree_u 3 require 4 + 3 + 1 = 8 values in
                            // knot_u.
                            if (knot_u.Length != nurbs_matrix_dim.rows + degree_u + 1)
                            {
                                throw new Exception("Wrong number of \"knot_u\" values (matrix_rows + degree_u + 1) in surface ID \"" + RS.id + "\".");
                            }
                            if (knot_v.Length != nurbs_matrix_dim.columns + degree_v + 1)
                            {
                                throw new Exception("Wrong number of \"knot_v\" values (matrix_columns + degree_v + 1) in surface ID \"" + RS.id + "\".");
                            }

                            break;
                        }
                        case SolverMi.XML.surface_nurbs_geometry_definition nurbs:
                        {
                            geometry_type = surface_geometry_type.Nurbs;
                            // Plain Nurbs requires control points but does not check grid size or
                            // knot vectors.
                            if (nurbs.control_point_nurbs is null)
                            {
                                throw new Exception("Missing control_point_nurbs in surface ID \"" + RS.id + "\".");
                            }
                            nodes_weight = new double[nurbs.control_point_nurbs.Length];
                        
                            for (int i = 0; i < nurbs.control_point_nurbs.Length; i++)
                            {
                                if (VD is null) { throw new Exception("VelkaData is referenced to null!"); }
                                nodes_nurbs.Add(VD.nodes.AddNodeAndDiscardedFromMesh(ref VD.nodes, nurbs.control_point_nurbs[i]));
                                nodes_weight[i] = nurbs.control_point_nurbs[i].weight;
                            }

                            if (nodes_nurbs.Count != nodes_weight.Length)
                            {
                                throw new Exception("Different number of nodes_matrix and nodes_weight in surface ID \"" + RS.id + "\".");
                            }

                            break;
                        }
                        case SolverMi.XML.surface_nurbs_open_cascade_string nurbsCascade:
                        {
                            geometry_type = surface_geometry_type.Nurbs_open_cascade;
                            // The definition text is stored as given, without parsing.
                            opencascade = nurbsCascade.definition;
                            break;
                        }
                        case SolverMi.XML.surface_quadrangle_geometry_definition quadrangle:
                        {
                            geometry_type = surface_geometry_type.Quadrangle;
                            // The corner node ids are stored as a list and are not checked here.
                            corner_nodes = ConvertUintArrayToList(quadrangle.corner_nodes, false);
                            break;
                        }
                        case SolverMi.XML.surface_rotated_independent_geometry_definition rotatedIndependent:
                        {
                            geometry_type = surface_geometry_type.RotatedN;
                            rotation_vector_origin_node = ConvertPoint(rotatedIndependent.axis_node_origin);
                            rotation_vector_direction = ConvertVector(rotatedIndependent.vector_rotation);

                            // Normalises the axis: for example, (0, 0, 2) has length 2 and becomes
                            // (0, 0, 1). Vectors already of length 1, and those of length 1e-9 or
                            // less, are left unchanged.
                            double rotationDegreeLength = SolverMc.Functions.CalcLenghtOfVector(rotation_vector_direction);
                            if ((rotationDegreeLength != 1) && (rotationDegreeLength > 1e-9))
                            {
                                rotation_vector_direction = SolverMc.Functions.MultiplyVector(1 / rotationDegreeLength, rotation_vector_direction);
                            }
                            rotation_angle = rotatedIndependent.rotation_angle;
                            // Unlike Rotated, RotatedN also takes a trajectory line id.
                            trajectory = ConvertUint(rotatedIndependent.trajectory);

                            break;
                        }
                        case SolverMi.XML.surface_rotated_geometry_definition rotated:
                        {
                            geometry_type = surface_geometry_type.Rotated;
                            rotation_vector_origin_node = ConvertPoint(rotated.axis_node_origin);
                            rotation_vector_direction = ConvertVector(rotated.vector_rotation);

                            double rotationDegreeLength = SolverMc.Functions.CalcLenghtOfVector(rotation_vector_direction);
                            // Same normalisation as RotatedN: only lengths other than 1 and above
                            // 1e-9 are rescaled.
                            if ((rotationDegreeLength != 1) && (rotationDegreeLength > 1e-9))
                            {
                                rotation_vector_direction = SolverMc.Functions.MultiplyVector(1 / rotationDegreeLength, rotation_vector_direction);
                            }
                            rotation_angle = rotated.rotation_angle;
                            break;
                        }
                        case SolverMi.XML.surface_pipe_independent_geometry_definition pipeIndependent:
                        {
                            geometry_type = surface_geometry_type.PipeN;
                            // PipeN stores both the trajectory and the radius.
                            trajectory = ConvertUint(pipeIndependent.trajectory);
                            radius = pipeIndependent.radius;
                            break;
                        }
                        case SolverMi.XML.surface_pipe_geometry_definition pipe:
                        {
                            geometry_type = surface_geometry_type.Pipe;
                            // Plain Pipe stores only the trajectory, and radius stays 0.
                            trajectory = ConvertUint(pipe.trajectory);
                            break;
                        }
                        case SolverMi.XML.surface_trailed_geometry_definition trailed:
                        {
                            geometry_type = surface_geometry_type.Trailed;
                            trajectory = ConvertUint(trailed.trajectory);
                            // The XML Specified flag tells whether the angle was given. Without
                            // it, rotation_angle stays 0.
                            if (trailed.rotation_angleSpecified)
                            {
                                rotation_angle = trailed.rotation_angle;
                            }
                            trailed_lines = ConvertUintArrayToList(trailed.trailed_lines, false);
                            break;
                        }
                        // The message includes the runtime type name of the unrecognised
                        // definition.
                        default: { throw new Exception("Unknown surface_geometry_type: \"" + RS.geometry_definition.GetType().ToString() + "\"."); }
                    }// switch

                    //#[nová konstrukce ploch]
                    lines.Capacity = RS.geometry_definition.definition_lines.Length;
                    // The checked cast throws an OverflowException for an id outside the int
                    // range, instead of wrapping it to a wrong id.
                    for (int i = 0; i < RS.geometry_definition.definition_lines.Length; i++) { lines.Add(LinesObj.GetLineById(checked((int)RS.geometry_definition.definition_lines[i]))); }    //#[checked]
                    if (RS.geometry_definition.reverse_lines is not null)
                    {
                        // Only ids are stored here; they are not checked against the definition
                        // lines.
                        for (int i = 0; i < RS.geometry_definition.reverse_lines.Length; i++) { lines_reverse.Add(checked((int)RS.geometry_definition.reverse_lines[i])); }
                    }
                }

                // Only the first axes_rotation element is used, and any further elements are
                // ignored.
                if (RS.axes_rotation is not null) { axes_rotation = Rotation2d.ConvertRotation(RS.axes_rotation.First(), VD); }
            }
            #endregion

        }
        #endregion

        #region [Class Surface]
        [Serializable]
        public partial class Surface
        {
            #region[Properties]
            /// <summary>
            /// External id taken from the input; ix is the surface's position index given by the
            /// caller.
            /// </summary>
            public int id { get; private set; }
            public int ix { get; private set; }
            public Surface_geometry geometry { get; private set; }
            /// <summary>
            /// Nullable pair that is set only when the XML gives an age.
            /// </summary>
            public (double t, double ts)? age { get; private set; }
            #endregion

            #region [Contructors]
            public Surface(int id, int index, surface_geometry_type geometry_type = surface_geometry_type.General, List<VelkaData.Line> lines = null)
            {
                // Builds a geometry of the given type (General by default) in which every list
                // except lines starts empty, and lines is empty when none are passed.
                this.geometry = new Surface_geometry(geometry_type, lines, null, null, null, null, null, null, null, null, null, null, null);
                this.id = id;
                this.ix = index;
            }

            public Surface(SolverMi.XML.surface_base RS, VelkaData.Surface_geometry surface_geometry, int index)
            {
                // The checked cast throws an OverflowException rather than wrapping an id beyond
                // the int range.
                this.id = checked((int)RS.id);
                this.ix = index;
                // Uses the geometry the caller already built, usually through Surface_geometry's
                // XML constructor.
                geometry = surface_geometry;

                // Without RS.age, age stays null.
                if (RS.age is not null) { age = (RS.age.t, RS.age.ts); }
            }
            #endregion
        }
        #endregion
    }
}
