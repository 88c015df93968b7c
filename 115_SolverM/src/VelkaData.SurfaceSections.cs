/*
 * Gives each surface section kind a common set of queries and edits. These cover applying a
 * partial (lower plus upper) deactivation to wall thickness, deciding whether a section needs the
 * femPN treatment, reading material and shrinkage ids, cloning a section per temperature and water
 * state, and merging deactivation records. The base SurfaceSection methods switch on the runtime
 * subtype and read that subtype's physical_properties or layers, so a new subtype has to be added
 * to every switch; the default branches throw. The uniform, variable and circle subtypes build
 * themselves from XML section records, resolve material ids through VelkaData.materials, and hold
 * the thickness values that partial deactivation reduces in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using static SolverM.VelkaData;
using static SolverMi.XML;



namespace SolverM
{
    public partial class VelkaData
    {
        public partial class SurfaceSection
        {
            /// <summary>
            /// Does nothing unless a deactivation with a partial value is attached. Otherwise it
            /// dispatches to the subtype's own ApplyPartialDeactivation, which hides this one with
            /// new rather than overriding it. The cast is what selects the subtype method at
            /// compile time; calling ApplyPartialDeactivation on this without the cast would
            /// re-enter this base method. Rigid sections have no thickness to reduce, so they throw
            /// and quote both id and id_org when id_org is set.
            /// </summary>
            public void ApplyPartialDeactivation()
            {
                if (deactivation != null && deactivation.partial.HasValue)
                {
                    switch (this)
                    {
                        case SurfaceSection_uniform:
                            ((SurfaceSection_uniform)this).ApplyPartialDeactivation();
                            break;
                        case SurfaceSection_variable:
                            ((SurfaceSection_variable)this).ApplyPartialDeactivation();
                            break;
                        case SurfaceSection_circle:
                            ((SurfaceSection_circle)this).ApplyPartialDeactivation();
                            break;
                        case SurfaceSection_matrix:
                            ((SurfaceSection_matrix)this).ApplyPartialDeactivation();
                            break;
                        case SurfaceSection_laminated:
                            ((SurfaceSection_laminated)this).ApplyPartialDeactivation();
                            break;
                        case SurfaceSection_rigid:
                            throw new Exception("Partial deactivation cannot be applied on rigid surface section id = " + id + (id_org.HasValue ? ((", orig_id = " + id_org.Value) + "!") : "!"));
                        default:
                            throw new Exception("Unknown section type \"" + GetType()?.ToString() + "\".");
                    }
                }
            }

            /// <summary>
            /// Decides in two stages whether the section needs femPN. A phase section always does.
            /// A laminated section does if any layer has a viscosity or middle-layer shrinkage id,
            /// or if any material it checked reports IsMaterialForFempnlin. Any other section does
            /// if its own material reports it. Only when that still gives false does the second
            /// stage read the single physical_properties of uniform, variable, circle or matrix
            /// sections. Laminated and rigid sections add nothing in that stage.
            /// </summary>
            public bool IsFemPnLinSection(Materials mats, TimeDependent time_dependent)
            {
                bool needs_femPN = false;
                int? viscosity_id = null;
                int? shrinkage_id = null;
                if (phase_section)
                {
                    needs_femPN = phase_section;
                }
                else
                {
                    if (this is SurfaceSection_laminated sl)
                    {
                        List<bool> mat_liner = new List<bool>();
                        // Stops at the first layer that carries viscosity or shrinkage. In that
                        // case mat_liner holds only the layers checked so far, which is enough
                        // because the result is already true.
                        for (int i = 0; i < sl.layers.Count; i++)
                        {
                            mat_liner.Add(sl.layers[i].physical_properties.GetMaterial(mats).IsMaterialForFempnlin());
                            needs_femPN = sl.layers[i].physical_properties.GetViscosityId().HasValue || sl.layers[i].physical_properties.GetShrinkageId(time_dependent, (int)shrinkage_type.MIDDLE_LAYER).HasValue;
                            if (needs_femPN)
                            {
                                break;
                            }
                        }
                        if (!needs_femPN)
                        {
                            if (mat_liner.Any(x => x))
                            {
                                needs_femPN = true;
                            }
                        }
                    }
                    else if (GetMaterial(mats).IsMaterialForFempnlin())
                    {
                        needs_femPN = true;
                    }
                }
                if (!needs_femPN)
                {
                    switch (this)
                    {
                        // The four cases differ only in the cast, since each subtype declares its
                        // own physical_properties property.
                        case SurfaceSection_uniform:
                            viscosity_id = ((SurfaceSection_uniform)this).physical_properties.GetViscosityId();
                            shrinkage_id = ((SurfaceSection_uniform)this).physical_properties.GetShrinkageId(time_dependent, (int)shrinkage_type.MIDDLE_LAYER);
                            break;
                        case SurfaceSection_variable:
                            viscosity_id = ((SurfaceSection_variable)this).physical_properties.GetViscosityId();
                            shrinkage_id = ((SurfaceSection_variable)this).physical_properties.GetShrinkageId(time_dependent, (int)shrinkage_type.MIDDLE_LAYER);
                            break;
                        case SurfaceSection_circle:
                            viscosity_id = ((SurfaceSection_circle)this).physical_properties.GetViscosityId();
                            shrinkage_id = ((SurfaceSection_circle)this).physical_properties.GetShrinkageId(time_dependent, (int)shrinkage_type.MIDDLE_LAYER);
                            break;
                        case SurfaceSection_matrix:
                            viscosity_id = ((SurfaceSection_matrix)this).physical_properties.GetViscosityId();
                            shrinkage_id = ((SurfaceSection_matrix)this).physical_properties.GetShrinkageId(time_dependent, (int)shrinkage_type.MIDDLE_LAYER);
                            break;
                        case SurfaceSection_rigid:
                        case SurfaceSection_laminated:
                            break;
                        default:
                            needs_femPN = false;
                            throw new Exception("Unknown surface section \"" + GetType().ToString() + "\".");
                    }
                    // A viscosity id alone counts only for a nonlinear or reference time
                    // dependency. With time_dependent null, the ?. yields null, both comparisons
                    // are false, and viscosity alone leaves the result false. A shrinkage id,
                    // checked next, makes it true whatever the time dependency is.
                    if (viscosity_id.HasValue)
                    {
                        if (time_dependent?.typ == TimeDependent.e_type.nonlinear || time_dependent?.typ == TimeDependent.e_type.reference)
                        {
                            needs_femPN = true;
                        }
                    }
                    if (shrinkage_id.HasValue)
                    {
                        needs_femPN = true;
                    }
                }
                return needs_femPN;
            }

            /// <summary>
            /// Returns the material id from physical_properties for the single-material subtypes. A
            /// laminated section reports its first layer's material, and First throws if the layer
            /// list is empty. Rigid sections report 0, and unknown subtypes throw.
            /// </summary>
            public int GetMaterialId()
            {
                int materialId = 0;
                switch (this)
                {
                    case SurfaceSection_uniform:
                        materialId = ((SurfaceSection_uniform)this).physical_properties.GetMaterialId();
                        break;
                    case SurfaceSection_variable:
                        materialId = ((SurfaceSection_variable)this).physical_properties.GetMaterialId();
                        break;
                    case SurfaceSection_circle:
                        materialId = ((SurfaceSection_circle)this).physical_properties.GetMaterialId();
                        break;
                    case SurfaceSection_matrix:
                        materialId = ((SurfaceSection_matrix)this).physical_properties.GetMaterialId();
                        break;
                    case SurfaceSection_laminated:
                        materialId = ((SurfaceSection_laminated)this).layers.First().physical_properties.GetMaterialId();
                        break;
                    case SurfaceSection_rigid:
                        materialId = 0;
                        break;
                    default:
                        throw new Exception("Unknown section type \"" + GetType()?.ToString() + "\".");
                }
                return materialId;
            }

            /// <summary>
            /// Collects (layer, shrinkage id) pairs for the middle-layer shrinkage under the time
            /// dependency td. Single-material sections add at most one pair and use -1 as the
            /// layer, because they have no layer id. Laminated sections add one pair per layer that
            /// has shrinkage, keyed by the layer id. Rigid sections give an empty list, and so does
            /// any section without shrinkage.
            /// </summary>
            public List<(int layer, int shrinkage_id)> GetShrinkage(TimeDependent td)
            {
                List<(int layer, int shrinkage_id)> shrinkage = new List<(int layer, int shrinkage_id)>();
                switch (this)
                {
                    case SurfaceSection_uniform:
                        int? shrinkage_id = ((SurfaceSection_uniform)this).physical_properties.GetShrinkageId(td, (int)shrinkage_type.MIDDLE_LAYER);
                        if (shrinkage_id.HasValue)
                        {
                            shrinkage.Add((-1, shrinkage_id.Value));
                        }
                        break;
                    case SurfaceSection_variable:
                        int? shrinkage_idd = ((SurfaceSection_variable)this).physical_properties.GetShrinkageId(td, (int)shrinkage_type.MIDDLE_LAYER);
                        if (shrinkage_idd.HasValue)
                        {
                            shrinkage.Add((-1, shrinkage_idd.Value));
                        }
                        break;
                    case SurfaceSection_circle:
                        int? shrinkage_iddd = ((SurfaceSection_circle)this).physical_properties.GetShrinkageId(td, (int)shrinkage_type.MIDDLE_LAYER);
                        if (shrinkage_iddd.HasValue)
                        {
                            shrinkage.Add((-1, shrinkage_iddd.Value));
                        }
                        break;
                    case SurfaceSection_matrix:
                        int? shrinkage_mat_id = ((SurfaceSection_matrix)this).physical_properties.GetShrinkageId(td, (int)shrinkage_type.MIDDLE_LAYER);
                        if (shrinkage_mat_id.HasValue)
                        {
                            shrinkage.Add((-1, shrinkage_mat_id.Value));
                        }
                        break;
                    case SurfaceSection_laminated:
                        foreach (var mm in ((SurfaceSection_laminated)this).layers)
                        {
                            // A layer listed in the section's deactivation is skipped. With no
                            // deactivation, ?. gives null, ?? turns it into false, and the layer
                            // is included.
                            if (!(((SurfaceSection_laminated)this).deactivation?.layers.Contains(mm.id) ?? false))
                            {
                                int? shrinkage_idddd = mm.physical_properties.GetShrinkageId(td, (int)shrinkage_type.MIDDLE_LAYER);
                                if (shrinkage_idddd.HasValue)
                                {
                                    shrinkage.Add((mm.id, shrinkage_idddd.Value));
                                }
                            }
                        }
                        break;
                    case SurfaceSection_rigid:
                        break;
                    default:
                        throw new Exception("Unknown section type \"" + GetType()?.ToString() + "\".");
                }

                return shrinkage;
            }

            /// <summary>
            /// When diffrent_material is false, returns s itself. Otherwise it looks up the
            /// element's temperature and water state and returns one section per combination of
            /// source id, temperature and inside_water. The first call for a combination
            /// deep-clones s and gives the clone a new id. It then swaps in the
            /// temperature-specific material, stores the clone in the cache and registers it with
            /// sections. Later calls with the same key return that same instance without cloning
            /// again.
            /// </summary>
            public static SurfaceSection GetSurfaceSection(bool diffrent_material, int elem_id, Material material, SurfaceSection s, Sections sections, ref ElementsSpecialChar ET, Materials mats, TimeDependent time_dependent)
            {
                SurfaceSection ns = null;
                if (diffrent_material)
                {
                    (double temperature, bool inside_water) temp = ElementsSpecialChar.GetSpecChar(elem_id, ET.reference_temperature, ET.surface_temperature_water);
                    if (!ET.surface_section_temperature_water_data.TryGetValue(Tuple.Create(s.id, temp.temperature, temp.inside_water), out ns))
                    {
                        if (s is SurfaceSection_laminated)
                        {
                            SurfaceSection_laminated ll = DeepClone((SurfaceSection_laminated)s);
                            // The new id is one above the largest id in surface_sections_Ids, so
                            // at least one id must already be registered, or Max throws. For
                            // example, with ids {1, 2, 3, 7} and s.id = 3, the clone gets id 8,
                            // and SetId also receives the source id 3.
                            ll.SetId(s.id, sections.surface_sections_Ids.Keys.Max() + 1);
                            SurfaceSection_laminated ll2 = ll as SurfaceSection_laminated;
                            SurfaceSection_laminated s_lam2 = s as SurfaceSection_laminated;
                            // Each layer's material is looked up by the source layer's material id
                            // with the same temperature and water key. The layer indices of the
                            // clone and the source match because the clone is a deep copy of s.
                            for (int i = 0; i < ((SurfaceSection_laminated)s).layers.Count; i++)
                            {
                                ET.material_temperature_water_data.TryGetValue(Tuple.Create(s_lam2.layers[i].physical_properties.GetMaterialId(), temp.temperature, temp.inside_water), out Material m);
                                ll2.layers[i].SetMaterial(m);
                            }
                            ns = ll2;
                        }
                        else
                        {
                            // Non-laminated sections take the single material passed in by the
                            // caller, not a lookup from material_temperature_water_data.
                            SurfaceSection ss = DeepClone(s);
                            ss.SetId(s.id, sections.surface_sections_Ids.Keys.Max() + 1);
                            ss.SetMaterial(material);
                            ns = ss;
                        }
                        // The clone is cached before it is registered with sections. A repeated
                        // key therefore finds it through TryGetValue above, and Add is never
                        // reached twice for one key.
                        ET.surface_section_temperature_water_data.Add(Tuple.Create(s.id, temp.temperature, temp.inside_water), ns);

                        sections.AddSurfaceSection(ns, mats, time_dependent);
                    }
                }
                else
                {
                    ns = s;
                }

                return ns;
            }

            /// <summary>
            /// Merges a list of deactivation records into this section's deactivation. A null or
            /// empty list changes nothing. If the section has no deactivation yet, a deep copy of
            /// the first record becomes its deactivation, and merging starts at index 1 so that
            /// record is not counted twice. Layer lists are joined with Union, so a layer named in
            /// several records appears once. Partial values are combined with
            /// SolverMc.Functions.SumMax whenever a record has one.
            /// </summary>
            public void AddDeactivation(List<StructureModification.DeactivationSurfaceSectionLayer> d)
            {
                if (d != null && d.Count > 0)
                {
                    int start_id = 0;
                    if (deactivation == null)
                    {
                        deactivation = DeepClone(d.First());
                        start_id = 1;
                    }
                    for (int i = start_id; i < d.Count; i++)
                    {
                        deactivation.layers = deactivation.layers.Union(d[i].layers).ToList();

                        if (d[i].partial != null)
                        {
                            deactivation.partial = SolverMc.Functions.SumMax(deactivation.partial, d[i].partial);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A section with no material, thickness or physical properties. It is built as a non-phase
        /// section with drying type NONE. The base methods treat it as having material id 0 and no
        /// shrinkage, and they reject partial deactivation for it.
        /// </summary>
        [Serializable]
        public class SurfaceSection_rigid : SurfaceSection
        {
            public SurfaceSection_rigid(Int32 Iid) : base(Iid, false, e_drying_type.NONE)
            {

            }
        }

        /// <summary>
        /// A constant-thickness section read from the XML surface_section_uniform record.
        /// </summary>
        [Serializable]
        public class SurfaceSection_uniform : SurfaceSection
        {
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public double thickness { get; private set; } = double.NaN; // tloušťka stěny

            /// <summary>
            /// The checked casts throw OverflowException when an XML id does not fit in an int.
            /// Viscosity and shrinkage start as null and are set only when the record marks them as
            /// specified. The same holds for the integration point count and the quadrature type.
            /// </summary>
            public SurfaceSection_uniform(surface_section_uniform ss, ref VelkaData VD, int ix) : base( checked((int)ss.id), ss.phase_sectionSpecified ? ss.phase_section : false, SetAndConvertDryingType(ss.drying_sidesSpecified, ss.drying_sides))
            {
                Material mm = VD.materials.GetMaterialById(checked((int)ss.material));
                physical_properties = new Sections.PhysicalProperties(mm.id, null, null, null);

                if (ss.material_visco_parameterSpecified)
                {
                    physical_properties.SetViscosity(ConvertUint(ss.material_visco_parameter));
                }
                if (ss.material_initial_strainSpecified)
                {
                    physical_properties.SetShrinkage(ConvertUint(ss.material_initial_strain));
                }

                thickness = ss.thickness; // tloušťka stěny
                if (ss.number_of_integration_pointsSpecified)
                {
                    SetNumberOfIntegrationPoints(ss.number_of_integration_points);
                }
                if (ss.quadrature_typeSpecified)
                {
                    SetQuadratureType(ConvertQuadratureType(ss.quadrature_type));
                }
            }
            /// <summary>
            /// Reduces the wall thickness by the lower plus the upper deactivated part. For
            /// example, 0.3 with lower 0.05 and upper 0.1 becomes 0.15. A result of exactly 0 is
            /// accepted, while anything below 0 throws. The change is made in place, so each call
            /// subtracts again.
            /// </summary>
            public new void ApplyPartialDeactivation()
            {
                if (deactivation != null && deactivation.partial.HasValue)
                {
                    thickness -= (deactivation.partial.Value.lower + deactivation.partial.Value.upper);
                    if (thickness < 0)
                    {
                        throw new Exception("There is too large partial deactivation on surface section id = " + id + (id_org.HasValue ? ((", orig_id = " + id_org.Value) + "!") : "!"));
                    }
                }
            }
            /// <summary>
            /// Flattens every material_change entry of all modifications, in order, into (layers,
            /// material, viscosity, shrinkage) tuples. Material takes the last entry with a
            /// positive id. Viscosity and shrinkage take the last entry whose value is null or
            /// positive, so a later null is passed on to the setter, while zero or negative values
            /// are skipped. For example, (material 4, viscosity 2) followed by (material 0,
            /// viscosity null) gives material 4 and viscosity null.
            /// </summary>
            public void Modify(List<StructureModification.SurfaceModification> m, Materials materials)
            {
                if (m != null)
                {
                    List<(List<int>, int, int?, int?)> mat_change_list = new List<(List<int>, int, int?, int?)>();
                    foreach (var mm2 in m)
                    {
                        if (mm2.material_change?.Count > 0)
                        {
                            List<(List<int>, int, int?, int?)> l2 = mm2.material_change.Select(x => (x.layers != null ? x.layers.ToList() : null, x.material, x.viscosity, x.shrinkage)).ToList();
                            mat_change_list.AddRange(l2);
                        }
                    }

                    if (mat_change_list.Count > 0)
                    {
                        // Material
                        int pom_ID = mat_change_list.FindLastIndex(x => x.Item2 > 0);
                        if (pom_ID > -1)
                        {
                            physical_properties.SetMaterial(mat_change_list[pom_ID].Item2);
                        }

                        // Viscosity
                        pom_ID = mat_change_list.FindLastIndex(x => x.Item3 == null || x.Item3 > 0);
                        if (pom_ID > -1)
                        {
                            physical_properties.SetViscosity(mat_change_list[pom_ID].Item3);
                        }

                        // Shrinkage
                        pom_ID = mat_change_list.FindLastIndex(x => x.Item4 == null || x.Item4 > 0);
                        if (pom_ID > -1)
                        {
                            physical_properties.SetShrinkage(mat_change_list[pom_ID].Item4);
                        }
                    }

                    // Runs after the explicit changes, so the material chosen above is the one
                    // that ModifyMaterial receives. The returned material's id then replaces it.
                    physical_properties.SetMaterial(materials.ModifyMaterial(m, physical_properties.GetMaterial(materials)).id);
                    physical_properties.Modify(m, materials);
                }
            }
            /// <summary>
            /// A null material leaves the current material id unchanged.
            /// </summary>
            public virtual void SetMaterial(Material material)
            {
                if (material != null)
                {
                    physical_properties.SetMaterial(material.id);
                }
            }
        }

        /// <summary>
        /// A section whose thickness is given at chosen nodes. The thickness and nodes arrays are
        /// parallel and have the same length, with thickness[i] belonging to node nodes[i].
        /// </summary>
        [Serializable]
        public class SurfaceSection_variable : SurfaceSection
        {
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public double[] thickness { get; private set; } // tloušťky stěny
            public int[] nodes { get; private set; }  // vazby na body, kde je uživatelem zadaná hodnota thickness

            public plate_thickness_direction? direction { get; private set; }

            /// <summary>
            /// Reads the plain variable-thickness record. A length mismatch between thicknesses and
            /// definition_nodes throws before any array is filled.
            /// </summary>
            public SurfaceSection_variable(surface_section_variable ss, ref VelkaData VD, int ix) : base( checked((int)ss.id), ss.phase_sectionSpecified ? ss.phase_section : false, SetAndConvertDryingType(ss.drying_sidesSpecified, ss.drying_sides))
            {
                Material mm = VD.materials.GetMaterialById(checked((int)ss.material));
                physical_properties = new Sections.PhysicalProperties(mm.id, null, null, null);

                if (ss.material_visco_parameterSpecified)
                {
                    physical_properties.SetViscosity(ConvertUint(ss.material_visco_parameter));
                }
                if (ss.material_initial_strainSpecified)
                {
                    physical_properties.SetShrinkage(ConvertUint(ss.material_initial_strain));
                }

                int poc = ss.thicknesses.Length; // Tloušťky stěny
                if (poc != ss.definition_nodes.Length)
                {
                    throw new Exception("Different number of thicknesses and definition_nodes in section ID \"" + ss.id.ToString() + "\".");
                }
                thickness = new double[poc];
                nodes = new int[poc];

                for (int ii = 0; ii < poc; ii++)
                {
                    thickness[ii] = ss.thicknesses[ii];
                    nodes[ii] = checked((int)ss.definition_nodes[ii]);
                }

                if (ss.number_of_integration_pointsSpecified)
                {
                    SetNumberOfIntegrationPoints(ss.number_of_integration_points);
                }
                if (ss.quadrature_typeSpecified)
                {
                    SetQuadratureType(ConvertQuadratureType(ss.quadrature_type));
                }
            }
            /// <summary>
            /// Reads the directional variant. Unlike the other constructor, it sets no viscosity or
            /// shrinkage from the record, and it stores the converted thickness direction.
            /// </summary>
            public SurfaceSection_variable(surface_section_variable_direction ss, ref VelkaData VD, int ix) : base(checked((int)ss.id), ss.phase_sectionSpecified ? ss.phase_section : false, SetAndConvertDryingType(ss.drying_sidesSpecified, ss.drying_sides))
            {
                Material mm = VD.materials.GetMaterialById(checked((int)ss.material));
                physical_properties = new Sections.PhysicalProperties(mm.id, null, null, null);

                int poc = ss.thicknesses.Length; // Tloušťky stěny
                if (poc != ss.definition_nodes.Length)
                {
                    throw new Exception("Different number of thicknesses and definition_nodes in section ID \"" + ss.id.ToString() + "\".");
                }
                thickness = new double[poc];
                nodes = new int[poc];
                for (int ii = 0; ii < poc; ii++)
                {
                    thickness[ii] = ss.thicknesses[ii];
                    nodes[ii] = checked((int)ss.definition_nodes[ii]);
                }

                direction = ConvertDirection(ss.direction);

                if (ss.number_of_integration_pointsSpecified)
                {
                    SetNumberOfIntegrationPoints(ss.number_of_integration_points);
                }
                if (ss.quadrature_typeSpecified)
                {
                    SetQuadratureType(ConvertQuadratureType(ss.quadrature_type));
                }
            }

            /// <summary>
            /// Subtracts the lower plus the upper deactivated part from every nodal thickness. The
            /// loop throws at the first value that drops below 0, and by then the earlier entries
            /// have already been reduced. A null thickness array is left alone.
            /// </summary>
            public new void ApplyPartialDeactivation()
            {
                if (deactivation != null && deactivation.partial.HasValue)
                {
                    if (thickness != null)
                    {
                        for (int i = 0; i < thickness.Length; i++)
                        {
                            thickness[i] -= (deactivation.partial.Value.lower + deactivation.partial.Value.upper);
                            if (thickness[i] < 0)
                            {
                                throw new Exception("There is too large partial deactivation on surface section id = " + id + (id_org.HasValue ? ((", orig_id = " + id_org.Value) + "!") : "!"));
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Applies the same selection as the uniform section's Modify. The last positive
            /// material wins, and the last null-or-positive viscosity and shrinkage are applied.
            /// Then ModifyMaterial and the physical properties' own Modify run over the same
            /// modification list.
            /// </summary>
            public void Modify(List<StructureModification.SurfaceModification> m, Materials materials)
            {
                if (m != null)
                {
                    List<(List<int>, int, int?, int?)> mat_change_list = new List<(List<int>, int, int?, int?)>();
                    foreach (var mm2 in m)
                    {
                        if (mm2.material_change?.Count > 0)
                        {
                            List<(List<int>, int, int?, int?)> l2 = mm2.material_change.Select(x => (x.layers != null ? x.layers.ToList() : null, x.material, x.viscosity, x.shrinkage)).ToList();
                            mat_change_list.AddRange(l2);
                        }
                    }

                    if (mat_change_list.Count > 0)
                    {
                        // Material
                        int pom_ID = mat_change_list.FindLastIndex(x => x.Item2 > 0);
                        if (pom_ID > -1)
                        {
                            physical_properties.SetMaterial(mat_change_list[pom_ID].Item2);
                        }

                        // Viscosity
                        pom_ID = mat_change_list.FindLastIndex(x => x.Item3 == null || x.Item3 > 0);
                        if (pom_ID > -1)
                        {
                            physical_properties.SetViscosity(mat_change_list[pom_ID].Item3);
                        }

                        // Shrinkage
                        pom_ID = mat_change_list.FindLastIndex(x => x.Item4 == null || x.Item4 > 0);
                        if (pom_ID > -1)
                        {
                            physical_properties.SetShrinkage(mat_change_list[pom_ID].Item4);
                        }
                    }

                    physical_properties.SetMaterial(materials.ModifyMaterial(m, physical_properties.GetMaterial(materials)).id);
                    physical_properties.Modify(m, materials);
                }
            }
            /// <summary>
            /// A null material leaves the current material id unchanged.
            /// </summary>
            public virtual void SetMaterial(Material material)
            {
                if (material != null)
                {
                    physical_properties.SetMaterial(material.id);
                }
            }
            /// <summary>
            /// Sort the nodes and thickness according to the geometry because the order of the thickness values does not have to match the order of the vertices
            /// </summary>
            public void SortNodesAndthicknessByGeo(List<Line> lines, int section_id)
            {
                // Reorders only sections defined by exactly four nodes. Any other count leaves
                // both arrays untouched.
                int nel = nodes.Length;
                if (nel == 4)
                {
                    HashSet<int> point_ids = new HashSet<int>();
                    foreach (var line in lines)
                    {
                        foreach (var nn in line.node)
                        {
                            point_ids.Add(nn.id);
                        }
                    }

                    List<int> nod = new List<int>();
                    List<double> th = new List<double>();
                    // Walks the node ids of the lines in HashSet enumeration order and picks the
                    // matching node and its thickness together, so the pairs stay aligned. A
                    // defined node that no line touches is dropped, which can shorten both arrays.
                    // For example, nodes [10, 11, 12, 13] with thickness [a, b, c, d], visited as
                    // 12, 13, 10, 11, give nodes [12, 13, 10, 11] and thickness [c, d, a, b].
                    foreach (int id in point_ids)
                    {
                        for (int ii = 0; ii < nel; ii++)
                        {
                            if (id == nodes[ii])
                            {
                                nod.Add(nodes[ii]);
                                th.Add(thickness[ii]);
                                break;
                            }
                        }
                    }

                    nodes = nod.ToArray();
                    thickness = th.ToArray();
                }
            }
        }

        [Serializable]
        public partial class SurfaceSection_circle : SurfaceSection
        {
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public double[] center { get; private set; }  // souřadnice středu
            public double gradient { get; private set; } = double.NaN; // gradient nárůstu tloušťky stěny v zadaném směru
            public double thickness_center { get; private set; } = double.NaN; // počáteční tloušťka stěny ve středu

            /// <summary>
            /// Describes a thickness that starts at thickness_center at the centre point and
            /// changes with gradient. The centre coordinates are converted from the XML point.
            /// </summary>
            public SurfaceSection_circle(surface_section_variable_circle ss, ref VelkaData VD, int ix) : base( checked((int)ss.id), ss.phase_sectionSpecified ? ss.phase_section : false, SetAndConvertDryingType(ss.drying_sidesSpecified, ss.drying_sides))
            {
                Material mm = VD.materials.GetMaterialById(checked((int)ss.material));
                physical_properties = new Sections.PhysicalProperties(mm.id, null, null, null);

                if (ss.material_visco_parameterSpecified)
                {
                    physical_properties.SetViscosity(ConvertUint(ss.material_visco_parameter));
                }
                if (ss.material_initial_strainSpecified)
                {
                    physical_properties.SetShrinkage(ConvertUint(ss.material_initial_strain));
                }

                center = ConvertPoint(ss.center_circle);
                gradient = ss.gradient;
                thickness_center = ss.thickness_center;

                if (ss.number_of_integration_pointsSpecified)
                {
                    SetNumberOfIntegrationPoints(ss.number_of_integration_points);
                }
                if (ss.quadrature_typeSpecified)
                {
                    SetQuadratureType(ConvertQuadratureType(ss.quadrature_type));
                }
            }

            /// <summary>
            /// Only the centre thickness is reduced by the lower plus the upper deactivated part,
            /// and the gradient stays as it is. A negative result throws, and each call subtracts
            /// again because the value is changed in place.
            /// </summary>
            public new void ApplyPartialDeactivation()
            {
                if (deactivation != null && deactivation.partial.HasValue)
                {
                    thickness_center -= (deactivation.partial.Value.lower + deactivation.partial.Value.upper);
                    if (thickness_center < 0)
                    {
                        throw new Exception("There is too large partial deactivation on surface section id = " + id + (id_org.HasValue ? ((", orig_id = " + id_org.Value) + "!") : "!"));
                    }
                }
            }
        }
    }
}
