using static SolverM.FilPXDS.Elements_2D;
using static SolverM.FilPXDS.Elements_3D;
using SolverM;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;
 
namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Sections
        {
            #region Nove built-in sekce

 
            /// <summary>
            /// Označí member-section jako založenou pro geom interpolaci.
            /// Pokud záznam s jejím klíčem existuje, nastaví se na (id, false).
            /// Nemodifikované sekce se hledají v created_mem_secs_geom_interpolation,
            /// modifikované v created_mem_secs_geom_interpolation_modified.
            /// </summary>
            public void MemberSectionGeometryTaskCreated(VelkaData.Section_geometry ms)
            {
                if (ms.id_org != null)
                {
                    if (ms.section2 != null)
                    {
                        // The four-part key includes matcsx. Only the modified dictionary uses all
                        // four parts, while the unmodified one is keyed by the first three.
                        var key = (ms.id_org.Value
                            , ms.section2.Value.Item1
                            , ms.section2.Value.Item2
                            , ms.matcsx);

                        if (ms.modified == false)
                        {
                            if (created_mem_secs_geom_interpolation.TryGetValue(
                                (key.Item1
                                , key.Item2
                                , key.Item3)
                                , out var _))
                            {
                                // The entry is overwritten rather than added, because TryGetValue
                                // above has confirmed the key exists. The flag false marks the
                                // section as now really created.
                                created_mem_secs_geom_interpolation[
                                    (key.Item1
                                    , key.Item2
                                    , key.Item3)] =
                                    (ms.id, false);
                            }
                        }
                        else
                        {
                            if (created_mem_secs_geom_interpolation_modified
                                .TryGetValue(key, out var _))
                            {
                                created_mem_secs_geom_interpolation_modified[key] =
                                    (ms.id, false);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Vrací true, pokud alespoň jedna surface section má partial deactivation.
            /// </summary>
            public bool IsSurfaceSectionPartialDeactivation()
            {
                // This is true as soon as any surface section has a non-null partial deactivation.
                // A section without any deactivation counts as false.
                return surface_sections.Any(x => x.deactivation?.partial != null);
            }


            /// <summary>
            /// Aplikuje partial deactivation na všechny surface sections.
            /// </summary>
            public void ApplyAllAsignedSurfaceSectionPartialDeactivation()
            {
                for (int i = 0; i < surface_sections.Count; i++)
                {
                    // Every surface section is called, and each applies its own partial
                    // deactivation, if it has one.
                    surface_sections[i].ApplyPartialDeactivation();
                }
            }

            /// <summary>
            /// Returns the weight per unit area of a surface element. Laminated sections sum the
            /// thickness times specific weight of each active layer and ignore the passed height.
            /// All other section types multiply the passed height by the specific weight of
            /// material 0.
            /// </summary>
            public static double GetSectionWeight(
            int elem_id,
            int section_macro_id,
            double heigth,
            FilPXDS.Elements_2D.Stiffness stiff,
            Sections sections,
            Materials mat,
            ElementsSpecialChar ESC,
            bool mass = false
        )
            {
                double w = 0;

                // A nonzero NCSS_s on the stiffness takes precedence over the macro's own section
                // id. If both are zero or negative, no section is looked up and the weight stays
                // 0.
                int ncss = (stiff.NCSS_s != 0) ? stiff.NCSS_s : section_macro_id;

                if (ncss > 0)
                {
                    var sec = sections.GetSurfaceSectionById(ncss);

                    if (sec is SurfaceSection_laminated lam)
                    {
                        for (int lay = 0; lay < lam.layers.Count; lay++)
                        {
                            // AKTIVNÍ vrstva = !IsLayerDeactivation
                            if (!lam.IsLayerDeactivation(lay))
                            {
                                // TakeMaterial resolves the material for this element and layer.
                                // It receives the element's surface water-temperature data, and
                                // ESC is passed by reference, so it may be replaced.
                                var material = VelkaData.Material.TakeMaterial
                                    (2, elem_id,
                                    sec.GetMaterial(mat, lay),
                                    mat,
                                    ref ESC, ESC.surface_temperature_water);

                                double layer_thickness = lam.layers[lay].thickness;
                                // Layers always use weight rather than mass, because false is
                                // passed where the other branch passes the mass flag. So the mass
                                // argument only affects non-laminated sections.
                                double layer_weight = layer_thickness *
                                    material.GetSpecificWeight(
                                        false,
                                        ElementsSpecialChar.GetWater(elem_id, ESC.surface_temperature_water),
                                        false);

                                w += layer_weight;
                            }
                        }
                    }
                    else
                    {
                        // Ostatní section typy (uniform/variable/circle/matrix/...)
                        var material = VelkaData.Material.TakeMaterial
                            (2, elem_id,
                            sec.GetMaterial(mat, 0),
                            mat,
                            ref ESC, ESC.surface_temperature_water);

                        // The result is assigned here, not accumulated, so a non-laminated section
                        // yields a single height × specific weight product.
                        w = heigth * material.GetSpecificWeight(
                            mass,
                            ElementsSpecialChar.GetWater(elem_id, ESC.surface_temperature_water),
                            false);
                    }
                }

                return w;
            }
 
 
            /// <summary>
            /// Builds a new Sections object that holds deep copies of only the geometry sections
            /// returned by GetOrgSectionGeometryIds. The copies are reindexed consecutively from 0,
            /// and the surface sections and other section types are not copied.
            /// </summary>
            public Sections DeepClone_DeleteAllButOrgSectionGeometry()
            {
                Sections vd_out = new Sections();

                // Chci pouze ty sekce, co nejsou modifikované section_geometry
                List<int> org_ids = GetOrgSectionGeometryIds();
                int ix = 0;
                foreach (var k in org_ids)
                {
                    var s = GetMemberSectionById(k);
                    // A modified section that also has id_org set must not appear in the list. If
                    // it does, the id list is inconsistent with the tables, and the method throws.
                    if (s.id_org != null && s.modified == true)
                        throw new Exception("Wrong OrgSectionGeometry ID list.");
                    else
                        vd_out.AddMemberSection(VelkaData.DeepClone(s, false), ix++);
                }

                return vd_out;
            }

            /// <summary>
            /// Returns the ids of geometry sections that are not a modified child of any parent.
            /// The check scans every child list for each id, so the cost grows with sections ×
            /// children.
            /// </summary>
            public List<int> GetOrgSectionGeometryIds()
            {
                List<int> ids = new List<int>();
                // Lehký itterátor
                foreach (int secId in member_sections_table.sections_geometry.Keys)
                {
                    // Procházení member_sections_table.sections_children kvůli determinaci,
                    // zda child není modifikovaný a tedy nepotřebuje svého parenta, když pak
                    // s ním nebudeme pracovat. Když je modifikovaný, tak automaticky není definován
                    // ani Id_org ani section2.
                    if (!member_sections_table.sections_children.Values.Any(x => x.Contains(secId)
                        && GetMemberSectionById(secId).modified))
                    {
                        ids.Add(secId);
                    }
                }
                return ids;
            }

            /// <summary>
            /// Converts the ID of a member section to its corresponding index.
            /// </summary>
            /// <param name="i">
            /// The ID of the member section to be converted.
            /// </param>
            /// <returns>
            /// The index of the member section corresponding to the given ID.
            /// </returns>
            /// <exception cref="Exception">
            /// Thrown when the member section with the given ID is not found.
            /// </exception>
            private int IdToIxMemberSection(int i)
            {
                // An unknown member section id throws here. Use TryGetMemberSection when absence
                // is expected.
                if (member_sections_table.sections.TryGetValue(i, out int ix))
                {
                    return ix;
                }
                else
                {
                    throw new Exception("Member section ID=\"" + i.ToString() + "\" was not found!");
                }
            }

            /// <summary>
            /// Retrieves a member section by its ID.
            /// </summary>
            /// <param name="i">The ID of the member section to retrieve.</param>
            /// <returns>The member section associated with the specified ID.</returns>
            public MemberSection GetMemberSectionById(int i)
            {
                return member_sections[IdToIxMemberSection(i)];
            }

            /// <summary>
            /// Attempts to retrieve a member section from the member_sections_table based on the provided ID.
            /// </summary>
            /// <param name="i">The ID of the member section to retrieve.</param>
            /// <param name="sec">When this method returns, contains the member section if the ID was found; otherwise, null.</param>
            /// <returns>True if the member section was found; otherwise, false.</returns>
            public bool TryGetMemberSection(int i, out MemberSection sec)
            {
                sec = null;
                bool b = false;
                if (member_sections_table.sections.TryGetValue(i, out int ix))
                {
                    sec = member_sections[ix];
                    b = true;
                }
                return b;
            }

            /// <summary>
            /// Surface section…
            /// </summary>
            public void AddSurfaceSection(SurfaceSection ss, Materials mats, TimeDependent time_dependent)
            {
                // The list position and the id map are updated together. The stored index is the
                // new last position, which is valid only while sections are appended and never
                // removed.
                surface_sections.Add(ss);
                // A duplicate surface section id throws here, but only after the section has
                // already been appended to the list.
                surface_sections_Ids.Add(ss.id, surface_sections.Count - 1);

                if (ss.id_org != null)
                {
                    if (surface_section_children.ContainsKey(ss.id_org.Value))
                    {
                        surface_section_children[ss.id_org.Value].Add(ss.id);
                    }
                    else
                    {
                        surface_section_children.Add(ss.id_org.Value, new List<int>() { ss.id });
                    }
                }
            }

            public SurfaceSection GetSurfaceSectionById(int i)
            {
                var six = IdToIxSurfaceSection(i);
                return surface_sections[six];
            }

            private int IdToIxSurfaceSection(int i)
            {
                // This is the surface-section counterpart of IdToIxMemberSection and likewise
                // throws on an unknown id.
                if (surface_sections_Ids.TryGetValue(i, out var out_int))
                {
                    return out_int;
                }
                else
                {
                    throw new Exception($"Surface_section id: {i}\" was not found!");
                }
            }

            /// <summary>
            /// Computes the critical buckling force of a member of the given length. Only stiffness
            /// and geometry sections with an isotropic material are accepted; any other section or
            /// material type throws. The length must be positive because it is squared in every
            /// denominator.
            /// </summary>
            public static double GetCriticalForceBuckling(double lenght, VelkaData.MemberSection membersection, VelkaData.Material material)
            {
                // A zero length would divide by zero and a negative one has no meaning, so both
                // are rejected before any formula runs.
                if (lenght <= 0)
                    throw new Exception("Wrong lenght member, member type buckling.");

                double ncr = 0;
                double Ax, Ay, Iy, Iz, E, G;
                bool shear_deactivation = false;

                if (membersection is VelkaData.Section_stiffness mss1)
                {
                    shear_deactivation = mss1.shear_deactivation;
                    Ax = mss1.Au;
                    Ay = mss1.Av;
                    Iy = mss1.Iu;
                    Iz = mss1.Iv;
                }
                else if (membersection is VelkaData.Section_geometry mss2)
                {
                    // Geometry sections carry their stiffness values in a nested stiffness
                    // section, and those values are read instead of the geometry itself.
                    shear_deactivation = mss2.section_stiffness.shear_deactivation;
                    Ax = mss2.section_stiffness.Au;
                    Ay = mss2.section_stiffness.Av;
                    Iy = mss2.section_stiffness.Iu;
                    Iz = mss2.section_stiffness.Iv;

                }
                else if (membersection is VelkaData.Section_matrix)
                    // Není podporováno
                    throw new Exception("Wrong member section for member type buckling.");
                else
                    // Není podporováno
                    throw new Exception("Wrong member section for member type buckling.");

                if (material != null)
                {
                    if (material is VelkaData.Material_isotropic_base mat)
                    {
                        E = mat.E;
                        G = mat.G;
                    }
                    else
                        // Není podporováno
                        throw new Exception("Material for member type buckling.");
                }
                else
                    throw new Exception("Material is null.");

                if (!shear_deactivation)
                {
                    // With shear enabled, each axis uses the Euler load reduced by shear
                    // flexibility: Ncr = Ne / (1 + Ne / (G·A)), where Ne = π²·E·I / L². The
                    // bending stiffness Iu is paired with the shear area Av, and Iv with Au. For
                    // example, with Ne = 1000 and G·A = 4000, Ncr = 1000 / 1.25 = 800.
                    double ncr_u = Math.PI * Math.PI * E * Iy / (lenght * lenght) / (1 + Math.PI * Math.PI * E * Iy / (lenght * lenght * G * Ay));
                    double ncr_v = Math.PI * Math.PI * E * Iz / (lenght * lenght) / (1 + Math.PI * Math.PI * E * Iz / (lenght * lenght * G * Ax));
                    // The governing critical force is the lower of the two axes, so the weaker
                    // direction buckles first.
                    ncr = Math.Min(ncr_u, ncr_v);
                }
                else
                {
                    // When shear deformation is deactivated, the shear term is dropped and the
                    // pure Euler load about the weaker axis remains: π²·E·min(Iu, Iv) / L².
                    ncr = Math.PI * Math.PI * E * Math.Min(Iy, Iz) / (lenght * lenght);
                }

                return ncr;
            }

            /// <summary>
            /// Tries to retrieve the area (A) of a given member section, based on the specified area type.
            /// </summary>
            /// <param name="membersection">
            /// The member section for which the area is to be retrieved. It must be a valid instance of either 
            /// <see cref="Section_stiffness"/>, <see cref="Section_geometry"/>, <see cref="Section_spring"/>, 
            /// <see cref="Section_matrix"/>, or <see cref="Rigid_Section"/>. If the section type is unsupported or invalid, 
            /// the method will return <c>false</c>.
            /// </param>
            /// <param name="areaType">
            /// Specifies the type of area to retrieve:
            /// <list type="bullet">
            /// <item><description><c>Mass</c> - The mass of the section.</description></item>
            /// <item><description><c>Weight</c> - The weight of the section.</description></item>
            /// <item><description>Default - The standard area of the section.</description></item>
            /// </list>
            /// </param>
            /// <param name="area">
            /// When the method successfully retrieves the area, this parameter is set to the area of the section as a <see cref="double"/>. 
            /// If the section type is unsupported, this parameter is set to <c>0</c>.
            /// </param>
            /// <returns>
            /// <c>true</c> if the area is successfully retrieved; otherwise, <c>false</c> if the section type is unsupported or the section is invalid.
            /// </returns>
            public static bool TryGetAreaAndSpecificWeight(VelkaData.MemberSection membersection, VelkaData.Sections.e_type areaType, VelkaData.Materials materials, ElementsSpecialChar ESC, out double area, out double specific_weight, out double weight, bool mass = false, int elem_id = -1)
            {
                // The area starts as NaN, and so does the specific weight, so that an unresolved
                // value shows up in the return value. A spring section supplies its own specific
                // weight, and a rigid section has zero area.
                var ret = true;
                weight = 0;

                VelkaData.Material? mat = null;
                area = double.NaN;
                specific_weight = double.NaN;

                if (membersection is VelkaData.Section_stiffness mss)
                {
                    mat = mss.physical_properties.GetMaterial(materials);
                    area = areaType switch
                    {
                        e_type.Mass => mss.A_mass,
                        e_type.Weight => mss.A_weight,
                        _ => mss.Ax,
                    };
                }
                else if (membersection is VelkaData.Section_geometry msg)
                {
                    mat = msg.section_stiffness.physical_properties.GetMaterial(materials);

                    area = areaType switch
                    {
                        e_type.Mass => msg.section_stiffness.A_mass,
                        e_type.Weight => msg.section_stiffness.A_weight,
                        _ => msg.section_stiffness.Ax,
                    };

                    // Only geometry sections provide a precomputed weight. For every other type
                    // the weight is derived at the end as area × specific weight.
                    weight = msg.section_stiffness.weight;
                }
                else if (membersection is VelkaData.Section_spring mss_sp)
                {
                    specific_weight = mss_sp.specific_weight;
                    area = areaType switch
                    {
                        e_type.Mass => mss_sp.A_mass,
                        e_type.Weight => mss_sp.A_weight,
                        _ => mss_sp.Ax,
                    };
                }
                else if (membersection is VelkaData.Section_matrix mss_matrix)
                {
                    mat = mss_matrix.physical_properties.GetMaterial(materials);
                    area = areaType switch
                    {
                        e_type.Mass => mss_matrix.A_mass,
                        e_type.Weight => mss_matrix.A_weight,
                        _ => mss_matrix.Ax,
                    };
                }
                else if (membersection is VelkaData.Rigid_Section mss_rigid)
                {
                    area = 0;
                }
                else
                {
                    area = 0;
                    ret = false;
                }

                if (mat is not null)
                {
                    // With a valid element id and ESC, the element-specific material is resolved
                    // first, so that the specific weight can reflect the element's
                    // water-temperature data.
                    if (elem_id > 0 && ESC is not null)
                    {
                        var mat_elem = VelkaData.Material.TakeMaterial(1, elem_id, mat, materials, ref ESC, ESC.member_temperature_water);
                        specific_weight = mat_elem.GetSpecificWeight(mass, false, false);
                    }
                    else
                    {
                        if (mat is VelkaData.Material_thermal mat_temp)
                        {
                            // Without element context, a thermal material is represented by the
                            // first material in its temperature list.
                            specific_weight = materials.GetMaterialById(mat_temp.materials_temp.First().Item1).GetSpecificWeight(mass, false, false);
                        }
                        else
                            specific_weight = mat.GetSpecificWeight(mass, false, false);
                    }
                }
                else if (membersection is not VelkaData.Section_spring)
                {
                    specific_weight = 0;
                }

                // Only a NaN specific weight counts as failure here. An unsupported section type
                // has already set ret to false earlier.
                if (double.IsNaN(specific_weight))
                    ret = false;

                // A zero precomputed weight is treated as absent and is recomputed from area ×
                // specific weight.
                if (weight == 0)
                    weight = area * specific_weight;

                return ret;
            }

            /// <summary>
            /// Returns the axial area Ax. Rigid sections count as supported with zero area, and any
            /// other type returns false with zero area.
            /// </summary>
            public static bool TryGetAreaX(VelkaData.MemberSection membersection, out double area)
            {
                var ret = true;

                if (membersection is VelkaData.Section_stiffness mss)
                {
                    area = mss.Ax;
                }
                else if (membersection is VelkaData.Section_geometry msg)
                {
                    area = msg.section_stiffness.Ax;
                }
                else if (membersection is VelkaData.Section_matrix mss_matrix)
                {
                    area = mss_matrix.Ax;
                }
                else if (membersection is VelkaData.Rigid_Section mss_rigid)
                {
                    area = 0;
                }
                else
                {
                    area = 0;
                    ret = false;
                }

                return ret;
            }

            /// <summary>
            /// Reads the temperature-load height and width at both member ends, and the thermal
            /// expansion coefficient from the start section's material.
            /// </summary>
            public static bool TryGetCharakteristicForTemperatureForceMemberSection(VelkaData.MemberSection membersection_start, VelkaData.MemberSection membersection_end, VelkaData.Materials materials
                , out double alfa, out double height_start, out double height_end, out double width_start, out double width_end)
            {
                var ret = true;
                    
                alfa = double.NaN;
                height_start = double.NaN;
                height_end = double.NaN;
                width_start = double.NaN;
                width_end = double.NaN;

                VelkaData.Material? mat;

                if (membersection_start is VelkaData.Section_stiffness mss)
                {
                    mat = mss.physical_properties.GetMaterial(materials);

                    height_start = mss.TempLoadHeight;
                    width_start = mss.TempLoadWidth;
                }
                else if (membersection_start is VelkaData.Section_geometry msg)
                {
                    mat = msg.section_stiffness.physical_properties.GetMaterial(materials);

                    height_start = msg.section_stiffness.TempLoadHeight;
                    width_start = msg.section_stiffness.TempLoadWidth;
                }
                else if (membersection_start is VelkaData.Section_matrix mss_matrix)
                {
                    mat = mss_matrix.physical_properties.GetMaterial(materials);

                    height_start = mss_matrix.TempLoadHeight;
                    width_start = mss_matrix.TempLoadWidth;
                }
                else
                {
                    mat = null;
                }

                if (membersection_end is VelkaData.Section_stiffness mss_e)
                {
                    height_end = mss_e.TempLoadHeight;
                    width_end = mss_e.TempLoadWidth;
                }
                else if (membersection_end is VelkaData.Section_geometry msg_e)
                {
                    height_end = msg_e.section_stiffness.TempLoadHeight;
                    width_end = msg_e.section_stiffness.TempLoadWidth;
                }
                else if (membersection_end is VelkaData.Section_matrix mss_matrix_e)
                {
                    height_end = mss_matrix_e.TempLoadHeight;
                    width_end = mss_matrix_e.TempLoadWidth;
                }
                double[]? values = null;

                // A thermal material uses the parameters of the first material in its temperature
                // list.
                if (mat is VelkaData.Material_thermal mat_temp)
                {
                    materials.GetMaterialById(mat_temp.materials_temp.First().Item1).TryGetMaterialParametres(out double dummylet, out double dummyletfemp, out double dummyletfinfinity, out values, out double dummy, out var dummStrMod);
                }
                else
                {
                    mat?.TryGetMaterialParametres(out double dummylet, out double dummyletfemp, out double dummyletfinfinity, out values, out double dummy, out var dummStrMod);
                }

                // The smallest value among the material's parameters is taken as alfa.
                alfa = values?.Min() ?? double.NaN;
                if (double.IsNaN(alfa) && double.IsNaN(alfa) && double.IsNaN(alfa))
                    ret = false;

                return ret;
            }

            #region Fillers
            /// <summary>
            /// Fills a MemberSection based on the provided MemberSectionBase.
            /// </summary>
            /// <param name="RS">Reference to the MemberSectionBase object containing stiffness information.</param>
            /// <param name="VD">Reference to the VelkaData object containing all section parameters.</param>
            /// <param name="index">The index of the member section to be filled.</param>
            /// <returns>A new instance of MemberSection based on the type of the provided MemberSectionBase.</returns>
            /// <exception cref="Exception">Thrown when the stiffness is missing or of an unknown type.</exception>
            private static MemberSection FillMemberSection(ref member_section_base RS, ref VelkaData VD, int index)
            {
                // Maps each serialized member section kind to its solver class. Any unknown kind
                // throws, so new kinds must be added here.
                MemberSection rV = null;
                if (RS == null)
                    throw new Exception("Missing any stiffness in stiffnesses!");
                else
                {
                    switch (RS)
                    {
                        case member_section_properties mspro:
                            rV = new Section_stiffness(mspro, ref VD, index);
                            break;
                        case member_section_geometry msgeo:
                            rV = new Section_geometry(msgeo, ref VD, index);
                            break;
                        case member_stiffness_matrix mmatr:
                            rV = new Section_matrix(mmatr, ref VD, index);
                            break;
                        case member_section_rigid mrigid:
                            rV = new Rigid_Section(ConvertUint(mrigid.id), index);
                            break;
                        default:
                            throw new Exception($"Unknown member section \"{RS.GetType()}\".");
                    }
                }

                return rV;
            }

            /// <summary>
            /// Creates a new instance of a SurfaceSection based on the provided RS object and its type.
            /// </summary>
            /// <param name="RS">A reference to a surface section object that defines the type of surface to be created.</param>
            /// <param name="VD">A reference to a VelkaData object that contains data for the creation of the surface section.</param>
            /// <param name="index">The index at which the new surface section will be created.</param>
            /// <returns>A new instance of the appropriate subclass of SurfaceSection.</returns>
            /// <exception cref="Exception">Thrown when the provided stiffness is missing or the type is unknown.</exception>
            private static SurfaceSection CreateSurfaceSection(ref surface_section_base RS, ref VelkaData VD, int index)
            {
                if (RS == null)
                    throw new Exception("Missing any stiffness in surface_sections!");

                SurfaceSection ssv = null;

                // Both variable kinds, plain and directional, map to SurfaceSection_variable. A
                // laminated input becomes SurfaceSection_laminated, which GetSectionWeight then
                // evaluates layer by layer.
                switch (RS)
                {
                    case surface_section_uniform type when RS is surface_section_uniform:
                        ssv = new SurfaceSection_uniform(type, ref VD, index);
                        break;
                    case surface_section_variable type when RS is surface_section_variable:
                        ssv = new SurfaceSection_variable(type, ref VD, index);
                        break;
                    case surface_section_variable_direction type when RS is surface_section_variable_direction:
                        ssv = new SurfaceSection_variable((surface_section_variable_direction)RS, ref VD, index);
                        break;
                    case surface_section_variable_circle type when RS is surface_section_variable_circle:
                        ssv = new SurfaceSection_circle((surface_section_variable_circle)RS, ref VD, index);
                        break;
                    case surface_section_stiffness_matrix type when RS is surface_section_stiffness_matrix:
                        ssv = new SurfaceSection_matrix((surface_section_stiffness_matrix)RS, ref VD, index);
                        break;
                    case surface_section_laminated type when RS is surface_section_laminated:
                        ssv = new SurfaceSection_laminated((surface_section_laminated)RS, ref VD, index);
                        break;
                    default:
                        throw new Exception($"Unknown surface section \"{RS.GetType()}\".");
                }

                return ssv;
            }
            #endregion

            /// <summary>
            /// Member section…
            /// Member sections was over the time extended by new section classes.
            /// This method can be used after the section definition in release processing...
            /// </summary>
            /// <param name="ss">New column to the table.</param>
            /// <param name="specIxForTables">Index stored in the tables; if null, the section's own index is used.</param>
            public void AddMemberSection(MemberSection ss, int? specIxForTables = null)
            {
                member_sections.Add(ss);

                // The index stored in the tables is specIxForTables when it is given, otherwise
                // the section's own ix. Cloning passes a compacted index so that it matches the
                // position in the new list.
                var kIxIx = (ss.id, specIxForTables != null ? (int)specIxForTables : ss.ix);
                // Dictionary.Add throws on a duplicate id, so every member section id may be
                // registered only once.
                member_sections_table.sections.Add(kIxIx.Item1, kIxIx.Item2);

                if (ss is VelkaData.Section_geometry sectGeo)
                {
                    // Geometry sections are indexed a second time. GetOrgSectionGeometryIds
                    // enumerates this table.
                    member_sections_table.sections_geometry.Add(kIxIx.Item1, kIxIx.Item2);

                    if (sectGeo.id_org is not null)
                    {
                        if (sectGeo.section2 is not null)
                        {
                            var secId = sectGeo.id_org.Value;
                            var newSecN = kIxIx.Item1;

                            var key = (
                                Id_org: secId,
                                Section2_N: sectGeo.section2.Value.Item1,
                                Section2_Rel: sectGeo.section2.Value.Item2)
                            ;

                            var value = (
                                Id: newSecN,
                                ConsiderCreatedDuringGeomInterpol: true
                                );

                            if (sectGeo.modified == false)
                            {
                                // An unmodified derived section must have a unique (id_org,
                                // section2) key; Add throws if the key is already present. The
                                // entry starts flagged as created during geometry interpolation.
                                created_mem_secs_geom_interpolation.Add(key, value);
                            }
                            else
                            {
                                // Modified
                                var mKey = (key.Id_org, key.Section2_N, key.Section2_Rel, sectGeo.matcsx);
                                // For modified sections a duplicate key is tolerated: the first
                                // registered section keeps the entry and later ones are not
                                // recorded.
                                if (created_mem_secs_geom_interpolation_modified.ContainsKey(mKey) == false)
                                {
                                    created_mem_secs_geom_interpolation_modified.Add(mKey, value);
                                }
                            }
                        }
                    }
                }

                // A child list is kept per parent id so that modifications applied to a parent can
                // be propagated to its derived sections.
                if (ss.id_org != null)
                {
                    if (member_sections_table.sections_children.ContainsKey(ss.id_org.Value))
                    {
                        member_sections_table.sections_children[ss.id_org.Value].Add(kIxIx.Item1);
                    }
                    else
                    {
                        member_sections_table.sections_children.Add(ss.id_org.Value, new List<int>() { kIxIx.Item1 });
                    }
                }
            }

            #region Úpravy sekcí
            /// <summary>
            /// Modifies the sections of the <see cref="VelkaData"/> based on the specified
            /// <see cref="VelkaData.StructureModification.DeactivationNonlinearities"/> object.
            /// </summary>
            /// <param name="m">
            /// The <see cref="VelkaData.StructureModification.DeactivationNonlinearities"/> object that specifies the modifications to be applied to the member sections.
            /// If null or if member nonlinearities are not enabled, no modifications are made.
            /// </param>
            public void ModifySections(VelkaData.StructureModification.DeactivationNonlinearities m)
            {
                if (m is not null)
                {
                    if (m.member_nonlinearities == true)
                    {
                        // The count is read once before the loop, so this loop expects Modify not
                        // to add or remove sections.
                        int in_u = member_sections.Count;
                        for (int i = 0; i < in_u; i++)
                        {
                            member_sections[i].Modify(m);
                        }
                    }
                }
            }

            public void ModifySections(List<VelkaData.StructureModification.DeactivationMemberSectionPhysicalPart> m)
            {
                if (m is not null)
                {
                    var l = m.Count;

                }
            }

            public void ModifySections(List<VelkaData.StructureModification.DeactivationSurfaceSectionLayer> m)
            {
                if (m is not null)
                {
                    int in_u = m.Count;
                    for (int i = 0; i < in_u; i++)
                    {
                        // Only items given by section add layer deactivations here; items given
                        // by surfaces are applied to the surfaces elsewhere.
                        if (m[i].typ == StructureModification.DeactivationSurfaceSectionLayer.e_type.by_section)
                        {
                            var sect = GetSurfaceSectionById(m[i].section);
                            if (sect is SurfaceSection_laminated sect_lam)
                            {
                                // The same deactivation is applied to the parent and then to each
                                // laminated child, so derived sections stay consistent with their
                                // original.
                                sect_lam.AddDeactivation(m[i].ToList());

                                if (surface_section_children.TryGetValue(m[i].section, out var chIds))
                                {
                                    var clenX = chIds.Count;
                                    for (int cx = 0; cx < clenX; cx++)
                                    {
                                        // Children that are not laminated are skipped without
                                        // error.
                                        if(GetSurfaceSectionById(chIds[cx]) is SurfaceSection_laminated s_sect_lam)
                                            s_sect_lam.AddDeactivation(m[i].ToList());
                                    }
                                }
                            }
                        }
                    }

                }
            }

            public void ModifySections(List<VelkaData.StructureModification.MemberSectionModification> m, bool doModif, bool checkSectionId = true)
            {
                if (m is not null)
                {
                    int ix = m.Count;
                    for (int i = 0; i < ix; i++)
                    {
                        // Modifikace sekce zahrnuje i stejnojmenný sekční mnoohatelník
                        int lengen = m[i].sections.Count;
                        for (int j = 0; j < lengen; j++)
                        {
                            if (TryGetMemberSection(m[i].sections[j], out MemberSection sect))
                            {
                                // Stejnojmenný sekční mnoohatelník modifikujeme v každém případě
                                sect.Modify(m[i], doModif);

                                if (member_sections_table.sections_children.TryGetValue(sect.id, out List<int> childrensecIds))
                                {
                                    var l = childrensecIds.Count;
                                    for (int c = 0; c < l; c++)
                                    {
                                        GetMemberSectionById(childrensecIds[c]).Modify(m[i], true);
                                    }
                                }
                            }
                            else if (checkSectionId == true)
                            {
                                // An id that cannot be found throws only when checkSectionId is
                                // true; otherwise it is silently skipped.
                                throw new Exception($"Member section ID=\"{m[i].sections[j].ToString()}\" was not found! (ModifySections)");
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Retrieves the material ID for a given original material ID, taking into account creep and aging modifications.
            /// </summary>
            /// <param name="orgMatId">The original material ID.</param>
            /// <param name="materials">The materials collection.</param>
            /// <param name="mod">The optional member modification object containing creep and aging information.</param>
            /// <returns>
            /// The material ID of the modified material. If no modifications are applied, the original material ID is returned.
            /// </returns>
            private int GetMaterialId(int orgMatId, Materials materials, VelkaData.StructureModification.MemberModification mod)
            {
                int retId = orgMatId;

                if (mod != null)
                {
                    // A material copy is needed only when creep differs from 1 or an aging time is
                    // given. In every other case the original id is returned unchanged.
                    if ((mod.creep.HasValue == true && mod.creep.Value != 1) || mod.aging_dll.HasValue)
                    {
                        double? e_modif = null;

                        if (mod.aging_dll.HasValue)
                        {
                            // Při heterogenní longtime modifikaci je nutné tuhost gespodku ponechat.
                            // Zvážit přidání podmínky, že to proběhne pouze v případě, že i efekt creep.
                            var mat = materials.GetMaterialById(orgMatId);
                            // Aging affects only concrete. For other materials e_modif stays null
                            // and only the creep factor is passed on.
                            if (mat.concrete != null)
                            {
                                ElementsSpecialChar decs = new ElementsSpecialChar();
                                VelkaData.Material.TryGetMaterialParametres(mat, 0,ref decs, null, out var E, out var femp, out var finfinity, out var reductions_y_as_creep, out var fyld, out var strmod);

                                var Ex = FortranFunctions.DCERheology_CalculateEcm_t(E, (int)mat.concrete.Value.Item1, mat.concrete.Value.Item2, mod.aging_dll.Value, mat.concrete.Value.Item4, mat.concrete.Value.Item5);
                                // e_modif is the ratio of the aged modulus to the base modulus.
                                // For example, Ex = 30000 and E = 33000 give about 0.909.
                                e_modif = Ex / E;
                            }
                        }

                        retId = materials.ModifyMaterialCreep(mod.creep, orgMatId, e_modif);
                    }
                }

                return retId;
            }
            #endregion
            #endregion
        }
    }
}
