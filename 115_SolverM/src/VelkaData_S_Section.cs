/*
 * Builds the solver's section objects from parsed XML input: circle, stiffness-matrix and
 * laminated surface sections with their layers, plus a registry of member nonlinearities. Each
 * surface section keeps its material, viscosity and shrinkage ids in a Sections.PhysicalProperties
 * object. The Modify methods gather every material_change entry from a list of surface
 * modifications and let the last applicable entry win for each of the three ids. They then hand
 * the result to Materials.ModifyMaterial and store the id of the material it returns. A laminated
 * section can also be trimmed from below and above by a partial deactivation, which thins or
 * deactivates its layers and re-stacks the remaining ones symmetrically about z = 0.
 * MemberNonlinearities registers four built-in entries before the input ones and looks them up by
 * id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;

using SolverM;
using SolverMc;

using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        //=====================================================================================================================
        // ELEMENT PROPERTIES SECTION
        //=====================================================================================================================
        
        public partial class SurfaceSection_circle : SurfaceSection
        {
            /// <summary>
            /// Applies a list of surface modifications to this section's physical properties; a
            /// null list leaves the section unchanged.
            /// </summary>
            public void Modify(List<StructureModification.SurfaceModification> m, Materials materials)
            {
                if (m != null)
                {
                    // Every material_change entry from every modification is flattened into this
                    // list in input order, so a later entry in the list comes from a later
                    // modification or a later position within one.
                    List<(List<int>? element_list, int material, int? viscosity, int? shrinkage)> modifications = new List<(List<int>? element_list,
                                                                                                                            int material,
                                                                                                                            int? viscosity,
                                                                                                                            int? shrinkage)>();
                    foreach (var modis in m)
                    {
                        // A null material_change list makes the lifted comparison false, so such
                        // modifications are skipped, as are empty ones.
                        if(modis.material_change?.Count > 0)
                        {
                            List<(List<int>? element_list, int material, int? viscosity, int? shrinkage)> activations_variable = modis.material_change.Select(x => 
                                                                                                                            (x.layers != null ? 
                                                                                                                                x.layers.ToList() : 
                                                                                                                                null,
                                                                                                                            x.material,
                                                                                                                            x.viscosity,
                                                                                                                            x.shrinkage)).ToList();
                            modifications.AddRange(activations_variable); 
                        }
                    }
                    
                    if(modifications.Count > 0)
                    {
                        // Each property takes the last entry that qualifies for it, and a property
                        // with no qualifying entry is left as it was. For example, with entries
                        // (material 3, viscosity 5) then (material 0, viscosity null), material 3
                        // is chosen because 0 does not qualify, and viscosity null is chosen
                        // because a null viscosity counts.
                        int ix = modifications.FindLastIndex(x => x.material > 0);
                        if(ix > -1)
                            physical_properties.SetMaterial(modifications[ix].material);

                        // A null viscosity qualifies and is passed on as null, while zero or
                        // negative values are ignored.
                        ix = modifications.FindLastIndex(x => x.viscosity == null || x.viscosity.Value > 0);
                        if(ix > -1)
                            physical_properties.SetViscosity(modifications[ix].viscosity);
                        
                        // Same rule as viscosity: null qualifies and is passed on, while zero or
                        // negative shrinkage ids are skipped.
                        ix = modifications.FindLastIndex(x => x.shrinkage == null || x.shrinkage.Value > 0);
                        if(ix > -1)
                            physical_properties.SetShrinkage(modifications[ix].shrinkage);
                    }

                    // ModifyMaterial receives the whole modification list and the currently
                    // selected material, and the id of the material it returns becomes the
                    // section's material. The -1 goes in the argument where a laminated layer
                    // passes its own id.
                    Material? mat_new = materials.ModifyMaterial(m, physical_properties.GetMaterial(materials), -1);
                    physical_properties.SetMaterial(mat_new.id);
                    
                    // Runs only after the material id has been replaced, so the physical
                    // properties see the modified material.
                    physical_properties.Modify(m, materials);
                }
            }

            /// <summary>
            /// A null material leaves the current material id untouched.
            /// </summary>
            public virtual void SetMaterial(Material? material)
            {
                if(material != null)
                    physical_properties.SetMaterial(material.id);
            }
        }
        //=====================================================================================================================
        [Serializable]
        public class SurfaceSection_matrix : SurfaceSection
        {
            /// <summary>
            /// Holds only a material id; the constructors reject viscosity and shrinkage, so these
            /// stay unset at construction.
            /// </summary>
            public Sections.PhysicalProperties physical_properties { get; private set; }
            public double rotation_z_axis { get; private set; } = double.NaN;
            public double self_thickness { get; private set; } = double.NaN;
            /// <summary>
            /// Stores 21 stiffness terms in a fixed order: indices 0 to 5 take d11, d12, d13, d22,
            /// d23, d33; indices 6 to 14 take d44 through d88; indices 15 to 20 take the mixed
            /// terms d16 through d38. Both constructors and any reader must use this layout.
            /// </summary>
            public double[] matrix { get; private set; } = new double[6+6+9];

            /// <summary>
            /// Builds the section from the XML stiffness-matrix element. The material must already
            /// exist in VD.materials, because its id is looked up first.
            /// </summary>
            public SurfaceSection_matrix(surface_section_stiffness_matrix ss, ref VelkaData VD, int ix) : base((int)(ss.id),
                                                                                                                ss.phase_sectionSpecified ? ss.phase_section : false,
                                                                                                                e_drying_type.NONE)
            {
                Material mat = VD.materials.GetMaterialById((int)ss.material);
                physical_properties = new Sections.PhysicalProperties(mat.id, null);

                // Viscosity, shrinkage, integration-point count and quadrature type are all
                // refused for this section kind, so setting any of them in the input stops
                // construction with an exception.
                if (ss.material_visco_parameterSpecified)
                    throw new Exception("Cannot use viscosity on surface_section_stiffness_matrix!");
                
                if (ss.material_initial_strainSpecified)
                    throw new Exception("Cannot use shrinkage on surface_section_stiffness_matrix!");
                
                if (ss.number_of_integration_pointsSpecified)
                    throw new Exception("Unable to to set number of integration point on surface_section_stiffness_matrix");
                    
                if(ss.quadrature_typeSpecified)
                    throw new Exception("Unable to to set type of quadrature on surface_section_stiffness_matrix");
                
                // Both scalars start as NaN and receive the input values here.
                rotation_z_axis = ss.stiffness_matrix.rotation_z_axis;
                self_thickness = ss.self_thickness;

                // The upper triangle of the first 3x3 block, read row by row.
                matrix[0] = ss.stiffness_matrix.d11;
                matrix[1] = ss.stiffness_matrix.d12;
                matrix[2] = ss.stiffness_matrix.d13;
                matrix[3] = ss.stiffness_matrix.d22;
                matrix[4] = ss.stiffness_matrix.d23;
                matrix[5] = ss.stiffness_matrix.d33;

                // The upper-triangle terms of indices 4 to 8, excluding the mixed terms that are
                // stored after them.
                matrix[6] = ss.stiffness_matrix.d44;
                matrix[7] = ss.stiffness_matrix.d45;
                matrix[8] = ss.stiffness_matrix.d55;
                matrix[9] = ss.stiffness_matrix.d66;
                matrix[10] = ss.stiffness_matrix.d67;
                matrix[11] = ss.stiffness_matrix.d68;
                matrix[12] = ss.stiffness_matrix.d77;
                matrix[13] = ss.stiffness_matrix.d78;
                matrix[14] = ss.stiffness_matrix.d88;

                // The mixed terms between indices 1 to 3 and indices 6 to 8 come last, at
                // positions 15 to 20.
                matrix[15] = ss.stiffness_matrix.d16;
                matrix[16] = ss.stiffness_matrix.d17;
                matrix[17] = ss.stiffness_matrix.d18;
                matrix[18] = ss.stiffness_matrix.d27;
                matrix[19] = ss.stiffness_matrix.d28;
                matrix[20] = ss.stiffness_matrix.d38;
            }
            /// <summary>
            /// Builds a matrix section from values already in memory instead of XML. A non-null
            /// viscosity or shrinkage id throws, the same rule the XML constructor applies.
            /// </summary>
            public SurfaceSection_matrix(int section_id,
                                        double[] matrix,
                                        double self_thickness,
                                        double rotation_z_axis,
                                        int material_id,
                                        Materials mats, 
                                        int ix,
                                        int? viscosity_id,
                                        int? shrinkage_id) : base(section_id, false, e_drying_type.NONE)
            {
                Material mat = mats.GetMaterialById(material_id);
                physical_properties = new Sections.PhysicalProperties(mat.id, null);

                if (viscosity_id.HasValue)
                    throw new Exception("Cannot use viscosity on surface_section_stiffness_matrix!");
                
                if (shrinkage_id.HasValue)
                    throw new Exception("Cannot use shrinkage on surface_section_stiffness_matrix!");
                
                this.rotation_z_axis = rotation_z_axis;
                this.self_thickness = self_thickness;

                // The given array goes through Functions.CopyArray and is not stored directly.
                // Callers must supply it in the 21-entry layout described for the matrix property.
                this.matrix = Functions.CopyArray(matrix);
            }

            /// <summary>
            /// A matrix section has no layers to trim, so any partial deactivation is refused. The
            /// error message includes the original id when one is present.
            /// </summary>
            public void ApplyPartialDeactivation()
            {
                if(deactivation != null && deactivation.partial != null)
                {
                    throw new Exception("Partial deactivation cannot be applied on matrix surface section id = " + 
                                            id.ToString() + (id_org == null ? "!" : ", orig_id = " + id_org.Value.ToString() + "!"));
                }
            }

            /// <summary>
            /// Same last-entry-wins selection as the circle section: material above zero, viscosity
            /// and shrinkage null or above zero. It ends by storing the id of the material returned
            /// by ModifyMaterial.
            /// </summary>
            public void Modify(List<StructureModification.SurfaceModification> m, Materials materials)
            {
                if (m != null)
                {
                    Material? material = null;
                    
                    List<(List<int>? element_list, int material, int? viscosity, int? shrinkage)> modifications = new List<(List<int>? element_list,
                                                                                                                    int material,
                                                                                                                    int? viscosity,
                                                                                                                    int? shrinkage)>();
                    foreach (var modis in m)
                    {
                        if(modis.material_change?.Count > 0)
                        {
                            List<(List<int>? element_list, int material, int? viscosity, int? shrinkage)> activations_variable = modis.material_change.Select(
                                                                                                                            x => (
                                                                                                                            x.layers != null ? x.layers.ToList() : null,
                                                                                                                            x.material,
                                                                                                                            x.viscosity,
                                                                                                                            x.shrinkage)).ToList();
                            modifications.AddRange(activations_variable); 
                        }
                    }
                    
                    if(modifications.Count > 0)
                    {
                        int ix = modifications.FindLastIndex(x => x.material > 0);
                        if(ix > -1)
                            physical_properties.SetMaterial(modifications[ix].material);

                        ix = modifications.FindLastIndex(x => x.viscosity == null || x.viscosity.Value > 0);
                        if(ix > -1)
                            physical_properties.SetViscosity(modifications[ix].viscosity);
                        
                        ix = modifications.FindLastIndex(x => x.shrinkage == null || x.shrinkage.Value > 0);
                        if(ix > -1)
                            physical_properties.SetShrinkage(modifications[ix].shrinkage);
                    }

                    // The -1 fills the argument where a laminated layer passes its own id.
                    material = materials.ModifyMaterial(m, physical_properties.GetMaterial(materials), -1);

                    physical_properties.SetMaterial(material.id);
                }
            }

            /// <summary>
            /// A null material leaves the current material id untouched.
            /// </summary>
            public virtual void SetMaterial(Material? material)
            {
                if(material != null)
                    physical_properties.SetMaterial(material.id);
            }
        }
        //=====================================================================================================================
        [Serializable]
        public class SurfaceSection_laminated : SurfaceSection
        {
            /// <summary>
            /// Both flags keep their defaults, false and true, unless the input specifies them.
            /// </summary>
            public bool shear_coupling_deactivation { get; private set; } = false;
            public bool automatic_shear_stiffness { get; private set; } = true;

            /// <summary>
            /// Kept in input order, and each layer's ix is its position in this list.
            /// ApplyPartialDeactivation depends on that order to stack the layers again.
            /// </summary>
            public List<SurfaceSection_laminated_layer> layers { get; private set; } = new List<SurfaceSection_laminated_layer>();

            /// <summary>
            /// Builds a laminated section. Integration points and quadrature can only be given per
            /// layer, so setting them on the section throws.
            /// </summary>
            public SurfaceSection_laminated(surface_section_laminated ss, ref VelkaData VD, int ix) : base((int)(ss.id),
                                                                                                            ss.phase_sectionSpecified ? ss.phase_section : false,
                                                                                                            e_drying_type.NONE)
            {
                if(ss.layers.shear_coupling_deactivationSpecified)
                    shear_coupling_deactivation = ss.layers.shear_coupling_deactivation;
                if(ss.automatic_shear_stiffnessSpecified)
                    automatic_shear_stiffness = ss.automatic_shear_stiffness;

                if(ss.number_of_integration_pointsSpecified)
                    throw new Exception("Unable to to set number of integration point to laminated surface section ID: \"" + 
                                                                                id.ToString() + "\".");
                    
                if(ss.quadrature_typeSpecified)
                    throw new Exception("Unable to to set type of quadrature to laminated surface section ID: \"" + 
                                                                                id.ToString() + "\".");

                // Layers are created first, and in a second pass each layer's material is
                // considered for registration.
                if(ss.layers != null)
                {
                    int poc_vrst = ss.layers.layer.Length;

                    for(int i = 0; i < poc_vrst; i++)
                        layers.Add(new SurfaceSection_laminated_layer(ss.layers.layer[i], i, ref VD));
                    
                    // Each layer's material id goes into material_FemPnLin if the section is a
                    // phase section, if IsFemPnLinSection holds for the section, or if the
                    // material itself reports IsMaterialForFempnlin.
                    for(int i = 0; i < poc_vrst; i++)
                    {
                        int material_id = (int)(ss.layers.layer[i].material);
                        if(phase_section || IsFemPnLinSection(VD.materials, null) || VD.materials.GetMaterialById(material_id).IsMaterialForFempnlin())
                            VD.materials.material_FemPnLin.Add(material_id);
                    }
                }
            }

            /// <summary>
            /// Applies a partial deactivation, read here as a pair (amount removed from the bottom,
            /// amount removed from the top). It trims layers at the new limits and adds fully
            /// removed layers to the deactivated ids. The remaining layers are then re-stacked with
            /// the same order and thicknesses, centred on z = 0. Nothing happens when there is no
            /// deactivation or no partial part.
            /// </summary>
            public void ApplyPartialDeactivation()
            {
                if(deactivation != null && deactivation.partial != null)
                {
                    // arg, the first layer's z_location, later fixes the stacking direction.
                    // sum_th is the total thickness before trimming.
                    double z_min = double.MaxValue, z_max = double.MinValue, sum_th = 0, arg = layers[0].z_location;
                    double actual_min, actual_max;

                    List<int> id_layers;

                    // Finds the overall extent of the laminate, where each layer spans z_location
                    // plus or minus half its thickness.
                    for(int j = 0; j < layers.Count; j++)
                    {
                        actual_min = layers[j].z_location - 0.5 * layers[j].thickness;
                        actual_max = layers[j].z_location + 0.5 * layers[j].thickness;

                        if(actual_min < z_min )
                            z_min = actual_min;

                        if(actual_max > z_max)
                            z_max = actual_max;

                        sum_th += layers[j].thickness;
                    }

                    // For example, two layers at z = -0.05 and 0.05, each 0.1 thick, span -0.1 to
                    // 0.1. A partial of (0.03, 0) moves z_min to -0.07 and leaves z_max at 0.1.
                    z_min += deactivation.partial.Value.Item1;
                    z_max -= deactivation.partial.Value.Item2;

                    // The bottom and top removals must leave a positive remaining thickness,
                    // otherwise construction of the trimmed laminate stops here.
                    if(z_min >= z_max)
                        throw new Exception("There is too large partial deactivation on surface section id = " + id.ToString() + 
                                            (id_org == null ? "!" : ", orig_id = " + id_org.Value.ToString() + "!"));
                        
                    id_layers = new List<int>(layers.Count);

                    // Layer extents are recomputed from the untrimmed values, so both limit checks
                    // below compare against each layer's original span.
                    for(int j = 0; j < layers.Count; j++)
                    {   
                        actual_min = layers[j].z_location - 0.5 * layers[j].thickness;
                        actual_max = layers[j].z_location + 0.5 * layers[j].thickness;
                        
                        // A layer lying entirely below the new z_min is deactivated. A layer
                        // crossing it is cut to its part above z_min, and its centre moves up by
                        // half the removed thickness. In the example the lower layer becomes 0.07
                        // thick with centre -0.05 + 0.5 * 0.03 = -0.035, spanning -0.07 to 0.
                        if(actual_min < z_min)
                        {   // Lower limit...
                            if(actual_max <= z_min)
                            {
                                id_layers.Add(layers[j].id);
                                continue;
                            }

                            double th = Math.Abs(actual_max - z_min);
                            layers[j].Set_z_and_thickness(layers[j].z_location + 0.5 * (layers[j].thickness - th), th);
                        }

                        // Mirror of the lower limit: a layer wholly above the new z_max is
                        // deactivated, and one crossing it keeps only its part below z_max, with
                        // its centre moved down.
                        if(actual_max > z_max)
                        {   // Upper limit
                            if (actual_min >= z_max)
                            {
                                id_layers.Add(layers[j].id);
                                continue;
                            }
                            
                            double th = Math.Abs(z_max - actual_min);
                            layers[j].Set_z_and_thickness(layers[j].z_location - 0.5 * (layers[j].thickness - th), th);
                        }
                        
                        // A layer whose trimmed thickness came out negative is deactivated as
                        // well.
                        if(layers[j].thickness < 0.0)
                            id_layers.Add(layers[j].id);
                    }

                    // Union keeps any layers deactivated before and adds the new ones without
                    // duplicates.
                    deactivation.layers = deactivation.layers.Union(id_layers).ToList();

                    // ZJISTĚNÍ PLNĚ AKTIVNÍCH VRSTEV, VRSTEV, KTERÉ SE PŘI KONTROLE PARTIAL DEACTIVATION NEDEAKTIVOVALY.
                    List<SurfaceSection_laminated_layer> layers_ok = new List<SurfaceSection_laminated_layer>();
                    // th2 accumulates the thickness of the layers that stay active; in the example
                    // it is 0.07 + 0.1 = 0.17.
                    double th2 = 0;
                    for(int j = 0; j < layers.Count; j++)
                    {
                        int is_ok = 0;
                        for(int i = 0; i < id_layers.Count; i++)
                            if(layers[j].id == id_layers[i])
                                is_ok++;

                        if(is_ok == 0)
                        {
                            layers_ok.Add(layers[j]);
                            th2 += layers[j].thickness;
                        }
                    }

                    // With a single surviving layer, its thickness is set directly to the total
                    // minus both removals and its centre to 0.
                    if(layers_ok.Count == 1)
                    {
                        th2 = sum_th - (deactivation.partial.Value.Item1 + deactivation.partial.Value.Item2);
                        layers_ok[0].Set_z_and_thickness(0, th2);
                    }

                    // The surviving thickness must equal the original total minus both removals
                    // within 1e-9; otherwise an exception is thrown. In the example 0.17 - 0.2 +
                    // 0.03 = 0.
                    if (Math.Abs(th2 - sum_th + (deactivation.partial.Value.Item1 + deactivation.partial.Value.Item2)) > 1e-9)
                        throw new Exception("Incorrect calculation in charring! Contact Tomas Benes.");
                    
                    int pom;
                    // When the first layer lies below the mid-plane, the layers are stacked upward
                    // from -th2/2 (pom = 1). Otherwise they are stacked downward from +th2/2 (pom
                    // = -1), so list order is kept from the side the first layer was on.
                    if (arg < 0)
                        pom = 1;
                    else
                        pom = -1;

                    // Stacking walks from one face: each layer's centre is placed half its
                    // thickness past the running position, which then advances by the full
                    // thickness. In the example with pom = 1, h_act starts at -0.085. The first
                    // layer is centred at -0.05 and h_act moves to -0.015; the second is centred
                    // at 0.035 and h_act ends at 0.085.
                    double h_act = th2*-0.5*pom;
                    // NOVÝ DOPOČET Z.LOCATION VRSTEV S PŘESNOU POLOHOU.
                    for(int i = 0; i < layers_ok.Count; i++)
                    {
                        layers_ok[i].Set_z_and_thickness(h_act + pom * layers_ok[i].thickness * 0.5, layers_ok[i].thickness);
                        h_act += pom * layers_ok[i].thickness;
                    }

                    // After stacking, the running position must reach the opposite face, pom * th2
                    // / 2, within 1e-9, or an exception is thrown.
                    if(Math.Abs(h_act - pom * th2 * 0.5) > 1e-9)
                        throw new Exception("Incorrect calculation in charring! Contact Tomas Benes.");
                    
                    // NAKONEC PĚKNĚ SMYCKOU PŘEJMENUJI ORIGINÁLNÍ VRSTVY Z PŮVODNÍ SADY POTŘEBNÝMI PARAMETRY NOVÝCH VERZÍ.
                    for (int j = 0; j < layers.Count; j++)
                        for (int i = 0; i < layers_ok.Count; i++)
                            if(layers[j].id == layers_ok[i].id)
                                layers[j] = layers_ok[i];
                }
            }

            /// <summary>
            /// Applies modifications to the shear-coupling flag and then to every layer, telling
            /// each layer whether it is currently deactivated.
            /// </summary>
            public void Modify(List<StructureModification.SurfaceModification> m, Materials materials)
            {
                if (m != null)
                {
                    // The flag flips once if any modification requests a switch, however many do.
                    if(m.Any(x => x.shear_coupling_switch))
                        shear_coupling_deactivation = !shear_coupling_deactivation;
                    
                    // An explicit deactivation request is checked after the switch, so it wins and
                    // always leaves the flag true.
                    if(m.Any(x => x.shear_coupling_deactivation == true))
                        shear_coupling_deactivation = true;
                    
                    for(int i = 0; i < layers.Count; i++)
                        layers[i].Modify(m, materials, IsLayerDeactivation(i));
                }
            }

            /// <summary>
            /// True only when a deactivation exists and its layer id list contains the id of the
            /// layer at this index, which must be a valid position in layers.
            /// </summary>
            public virtual bool IsLayerDeactivation(int layer_index)
            {
                return (deactivation == null ? false : deactivation.layers.Any(x => x == layers[layer_index].id));
            }
        }

        /// <summary>
        /// A single ply of a laminated section with its own geometry, material ids, optional
        /// integration settings and drying sides.
        /// </summary>
        [Serializable]
        public class SurfaceSection_laminated_layer
        {
            /// <summary>
            /// id comes from the input and is matched against layer lists in modifications and
            /// deactivations. ix is the position in the section's layer list.
            /// </summary>
            public int id { get; private set; }
            public int ix { get; private set; }
            public Sections.PhysicalProperties physical_properties { get; private set; }

            public double thickness { get; private set; } = double.NaN;
            public double z_location { get; private set; } = double.NaN;
            public double reinforcement_diameter { get; private set; }
            public double direction_angle { get; private set; } = double.NaN;

            public int? integration_points { get; private set; }
            public quadrature_type? quadrature_type { get; private set; }

            public e_drying_type drying { get; private set; } = e_drying_type.NONE;

            public SurfaceSection_laminated_layer(surface_section_laminated_layer ssl, int index, 
                                                    ref VelkaData VD)
            {
                id = (int)ssl.id;
                ix = index;

                // When the input gives no integration points or quadrature, these stay null.
                if(ssl.number_of_integration_pointsSpecified)
                    integration_points = ssl.number_of_integration_points;

                // Maps the XML quadrature enum onto the solver's own enum with the same member
                // names.
                if(ssl.quadrature_typeSpecified)
                {
                    switch (ssl.quadrature_type)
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
                            // Any XML value without a mapping above stops construction.
                            throw new Exception("Unknown type of quadrature: \"" + ssl.quadrature_type.GetType().ToString() + "\".");
                    }
                }

                // The material must already exist in VD.materials; viscosity and shrinkage ids are
                // added only when the input specifies them.
                Material mat = VD.materials.GetMaterialById((int)ssl.material);
                physical_properties = new Sections.PhysicalProperties(mat.id, null);

                if (ssl.material_visco_parameterSpecified)
                    physical_properties.SetViscosity(ConvertUint(ssl.material_visco_parameter));

                if(ssl.material_initial_strainSpecified)
                    physical_properties.SetShrinkage(ConvertUint(ssl.material_initial_strain));

                thickness = ssl.thickness;
                z_location = ssl.z_location;
                
                // Without an input value the diameter stays 0, while thickness, z_location and
                // direction are always copied.
                if(ssl.reinforcement_diameterSpecified)
                    reinforcement_diameter = ssl.reinforcement_diameter;

                direction_angle = ssl.direction;

                // Drying sides are converted through the shared SurfaceSection helper, which
                // receives the specified flag as well.
                drying = SurfaceSection.SetAndConvertDryingType(ssl.drying_sidesSpecified, ssl.drying_sides);
            }

            /// <summary>
            /// Same last-entry-wins material, viscosity and shrinkage selection as the section
            /// types, except that only entries aimed at this layer are considered. The deactivated
            /// flag is passed on to ModifyMaterial.
            /// </summary>
            public void Modify(List<StructureModification.SurfaceModification> m, Materials materials, 
                            bool deactivated = false)
            {
                if (m != null)
                {
                    List<(List<int>? element_list, int material, int? viscosity, int? shrinkage)> modifications = new List<(List<int>? element_list,
                                                                                                                    int material, 
                                                                                                                    int? viscosity, 
                                                                                                                    int? shrinkage)>();
                    foreach (var modis in m)
                    {
                        if(modis.material_change?.Count > 0)
                        {
                            // An entry applies when it names no layers, which means all layers, or
                            // when its layer list contains this layer's id.
                            List<(List<int>? element_list, int material, int? viscosity, int? shrinkage)> activations_variable = modis.material_change.Where(
                                                                                                                            x => (x.layers == null || 
                                                                                                                                    x.layers.Contains(id))).Select(
                                                                                                                            x => (
                                                                                                                            x.layers != null ? x.layers.ToList() : null,
                                                                                                                            x.material,
                                                                                                                            x.viscosity, x.shrinkage)).ToList();
                            modifications.AddRange(activations_variable); 
                        }
                    }
                    
                    if(modifications.Count > 0)
                    {
                        int ix = modifications.FindLastIndex(x => x.material > 0);
                        if(ix > -1)
                            physical_properties.SetMaterial(modifications[ix].material);

                        ix = modifications.FindLastIndex(x => x.viscosity == null || x.viscosity.Value > 0);
                        if(ix > -1)
                            physical_properties.SetViscosity(modifications[ix].viscosity);
                        
                        ix = modifications.FindLastIndex(x => x.shrinkage == null || x.shrinkage.Value > 0);
                        if(ix > -1)
                            physical_properties.SetShrinkage(modifications[ix].shrinkage);
                    }

                    // Unlike the section types, the layer passes its own id and the deactivated
                    // flag to ModifyMaterial, which returns the material whose id is then stored.
                    Material? material = materials.ModifyMaterial(m, physical_properties.GetMaterial(materials), id, deactivated);

                    physical_properties.SetMaterial(material.id);
                }
            }
            /// <summary>
            /// A null material leaves the current material id untouched.
            /// </summary>
            public void SetMaterial(Material? material)
            {
                if(material != null)
                    physical_properties.SetMaterial(material.id);
            }
            /// <summary>
            /// Sets both values without checks; ApplyPartialDeactivation relies on this to store
            /// trimmed thicknesses, including zero or negative ones.
            /// </summary>
            public void Set_z_and_thickness(double z, double thickness)
            {
                z_location = z;
                this.thickness = thickness;
            }
        }

        //=====================================================================================================================
        // MEMBER NON-LINEARITIES
        //=====================================================================================================================
        [Serializable]
        public class MemberNonlinearities
        {
            /// <summary>
            /// The list keeps insertion order and the table gives lookup by id; both hold the same
            /// objects and are filled together.
            /// </summary>
            public List<MemberNonlinearity> member_nonlinearity { get; private set; } = new List<MemberNonlinearity>();
            public Dictionary<int, MemberNonlinearity> table { get; private set; } = new Dictionary<int, MemberNonlinearity>();

            public MemberNonlinearities() {}

            /// <summary>
            /// One input member nonlinearity: slippage becomes a gap, tearing and yielding keep
            /// their compression and tension forces. The base type or an unknown type throws.
            /// </summary>
            static MemberNonlinearity CreateMemberNonlinearity(SolverMi.XML.member_nonlinearity_base mn) => mn switch
            {
                SolverMi.XML.member_nonlinearity_slippage s => new MemberNonlinearity_gap(s),
                SolverMi.XML.member_nonlinearity_tearing t => new MemberNonlinearity_tearing(t),
                SolverMi.XML.member_nonlinearity_yielding y => new MemberNonlinearity_yielding(y),
                _ => throw new Exception($"Unknown member nonlinearity \"{mn?.GetType().Name}\"."),
            };

            /// <summary>
            /// Registers four built-in nonlinearities before any from the input. Because table is a
            /// Dictionary filled with Add, an input id equal to a built-in id, or to another input
            /// id, throws.
            /// </summary>
            public MemberNonlinearities(ref solver_input SI, ref VelkaData VD)
            {
                // Built-in tearing entry created with bounds 0 and positive infinity.
                MemberNonlinearity_tearing failure_in_compresion = new MemberNonlinearity_tearing(IntStr.id_failure_in_compresion, 0, 
                                                                                                    double.PositiveInfinity);
                member_nonlinearity.Add(failure_in_compresion);
                table.Add(failure_in_compresion.id, failure_in_compresion);

                // Built-in tearing entry with the bounds reversed: negative infinity and 0.
                MemberNonlinearity_tearing failure_in_tension = new MemberNonlinearity_tearing(IntStr.id_failure_in_tension,
                                                                                                    double.NegativeInfinity, 0);
                member_nonlinearity.Add(failure_in_tension);
                table.Add(failure_in_tension.id, failure_in_tension);

                MemberNonlinearity_buckling buckling = new MemberNonlinearity_buckling(IntStr.id_buckling);
                member_nonlinearity.Add(buckling);
                table.Add(buckling.id, buckling);

                MemberNonlinearity_prestressing prestressing = new MemberNonlinearity_prestressing(IntStr.id_tendon_prestressing);
                member_nonlinearity.Add(prestressing);
                table.Add(prestressing.id, prestressing);

                // With no structure or no member_nonlinearities in the input, only the four
                // built-in entries exist.
                if(SI.structure?.member_nonlinearities != null)
                {
                    int pc = SI.structure.member_nonlinearities.Length;
                    for (int i = 0; i < pc; i++)
                    {
                        // Input entries are converted in input order and added to both
                        // collections, keeping their input ids.
                        MemberNonlinearity mn = CreateMemberNonlinearity(SI.structure.member_nonlinearities[i]);
                        member_nonlinearity.Add(mn);
                        table.Add(mn.id, mn);
                    }
                }
            }

            /// <summary>
            /// Looks an id up in table and throws when it is not registered, so callers never get
            /// null back.
            /// </summary>
            public MemberNonlinearity GetMemberNonlinearityById(int id)
            {
                MemberNonlinearity? mn = null;
                if(!table.TryGetValue(id, out mn))
                    throw new Exception("Unable to find MemberNonlinearity ID: \"" + id.ToString() + "\".");

                return mn;
            }
        }

        /// <summary>
        /// A built-in nonlinearity that carries only an id; it is created once per
        /// MemberNonlinearities with the id from IntStr.
        /// </summary>
        [Serializable]
        public class MemberNonlinearity_prestressing : MemberNonlinearity
        {
            /// <summary>
            /// A static field, so a single value is shared by all instances; the constructor does
            /// not set it.
            /// </summary>
            public static double coef = 1000000;
            public MemberNonlinearity_prestressing(int Iid) : base(Iid) {}
        }
    }
}
