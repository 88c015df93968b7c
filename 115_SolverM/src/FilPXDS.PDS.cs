/*
 * Builds the stiffness record of a one-dimensional element in three ways: from a member section
 * and its material, by interpolating between a start and an end record, or by reading a packed
 * byte array. The section constructor branches on the concrete section type, resolves the material
 * when none is passed, fills the axial, shear, torsional, bending and warping stiffnesses, and may
 * change the member type. For geometric sections it also registers physical properties, reuses or
 * clones the section when reinforcements change, and shares the results with the FileCSB store.
 * Transport coefficients for heat, fluid and diffusion are filled last, and only when the matching
 * analysis flag is on.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SolverMc;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class Elements_1D
        {
            public partial class Stiffness
            {
                /// <summary>
                /// Fills every stiffness field from the start section; member_type is a local copy
                /// that some branches overwrite and that is stored only after the switch. Argument
                /// material wins over the section's own: each branch resolves it from
                /// physical_properties only when it is null. list_material_viscosity_id is passed
                /// by reference into AddSurfacePhysicalProperties, so entries added there are
                /// visible to the caller across elements. mesh decides whether curing times are
                /// looked up per element (mesh given) or per member (mesh null).
                /// </summary>
                public Stiffness(VelkaData.Materials materials, VelkaData.Sections sections, VelkaData.Material material, int member_type, int physical_nonlinearity, int nonlinear_section_number, VelkaData.MemberSection start_section, double elem_lenght, double coef_1, double coef_2, double reduct, bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis, InputBinaryFile.BinaryFile.EntitiesRheologicalTime ert, int elem_id, int elem_first_id, VelkaData.TimeDependent time_dependent, double? relativeHumidity, long? member_curing_time, VelkaData.StructureModification modification, int member_id, ref Dictionary<(int, int?), int> list_material_viscosity_id, FileCSB fileCSB, VelkaData.Mesh mesh = null, CLI.CFemBaseResW fbR = null)
                {

                    // Both fields are assigned before the switch because the spring branch and the
                    // geometry branch replace them with section-specific values.
                    this.physical_nonlinearity = physical_nonlinearity;
                    this.nonlinear_section_number = nonlinear_section_number;
                    Coef1 = coef_1;
                    Coef2 = coef_2;
                    Reduct = reduct;

                    // Seventh item of the start section's plastic hinge data, or 0 when the
                    // section has no hinges.
                    PomerI = start_section.plastic_hinges?.Item7 ?? 0;
                    switch (start_section)
                    {
                        case (VelkaData.Section_spring s):
                            {
                                // A spring member takes its nonlinearity code from the spring
                                // component's function, if one is set, overriding the argument.
                                if (member_type == (int)VelkaData.Node.e_member_type.SPRING)
                                {
                                    if (s.component.nfunction != null)
                                    {
                                        this.physical_nonlinearity = (int)s.component.nfunction;
                                    }
                                }
                                // When the spring section has no physical properties, E, Mi, G,
                                // AlfaT and T stay unset and material keeps whatever the caller
                                // passed, possibly null.
                                if (s.physical_properties != null)
                                {
                                    material = material == null ? s.physical_properties.GetMaterial(materials) : material;
                                    // The return value is not checked; the out values are used as
                                    // they come back.
                                    material.TryGetMaterialParametres(out double ee, out double mi, out double gg, out var alfa_t, out double temp, out _);
                                    E = ee;
                                    Mi = mi;
                                    G = gg;
                                    // Several thermal expansion values may come back; the smallest
                                    // one is kept.
                                    AlfaT = alfa_t.Min();
                                    T = temp;
                                }
                                A = s.A;
                               // A first matrix entry of exactly 100000000 is kept as is; any
                               // other value is scaled by element length. Example: matrix[0] =
                               // 2000 and length 3 give EAx = 6000.
                               EAx = s.matrix[0] == 100000000 ? 100000000 : s.matrix[0] * elem_lenght;
                                // Both shear stiffnesses are derived from EAx rather than read;
                                // with EAx = 6000 each becomes 6000 / 2 * 100 = 300000.
                                GAy = EAx / 2 * 100;
                                GAz = EAx / 2 * 100;
                                physical_properties.Add((0, (int)VelkaData.PhysicalPropertiesEntity.B, 1, s.physical_properties));
                                break;
                            }
                        // A matrix section supplies the six stiffnesses directly, in the order
                        // EAx, GAy, GAz, GIx, EIy, EIz.
                        case (VelkaData.Section_matrix ma):
                            {
                                material = material == null ? ma.physical_properties.GetMaterial(materials) : material;
                                material.TryGetMaterialParametres(out double ee, out double mi, out double gg, out var alfa_t, out double temp, out _);
                                E = ee;
                                Mi = mi;
                                G = gg;
                                AlfaT = alfa_t.Min();
                                T = temp;
                                A = ma.A;
                                EAx = ma.matrix[0];
                                GAy = ma.matrix[1];
                                GAz = ma.matrix[2];
                                GIx = ma.matrix[3];
                                EIy = ma.matrix[4];
                                EIz = ma.matrix[5];
                                // Section rotation beta is converted from radians to degrees, so
                                // 0.5236 becomes about 30.
                                Alfa12 = ma.beta / Math.PI * 180;
                                physical_properties.Add((0, (int)VelkaData.PhysicalPropertiesEntity.B, 1, ma.physical_properties));
                                break;
                            }
                        case (VelkaData.Rigid_Section r):
                            {
                                // The rigid section resolves no material, so E, G and the
                                // transport coefficients depend only on the material argument.
                                if (r.normal_type == true)
                                {
                                    // Stiffnesses grow with element length, the bending terms with
                                    // its cube. Example: length 2 gives EAx = 200, GAy = 200000,
                                    // EIy = 800.
                                    EAx = 100 * elem_lenght;
                                    GAy = 100000 * elem_lenght;
                                    GAz = 100000 * elem_lenght;
                                    GIx = 100 * elem_lenght;
                                    EIy = 100 * Math.Pow(elem_lenght, 3);
                                    EIz = 100 * Math.Pow(elem_lenght, 3);
                                }
                                else
                                {
                                    // The other rigid case switches the member type to RIGID_UV
                                    // and uses fixed values independent of length.
                                    member_type = (int)VelkaData.Node.e_member_type.RIGID_UV;
                                    EAx = Math.Pow(10, 13);
                                    GAy = Math.Pow(10, 16);
                                    GAz = Math.Pow(10, 16);
                                    GIx = Math.Pow(10, 13);
                                    EIy = Math.Pow(10, 13);
                                    EIz = Math.Pow(10, 13);
                                }
                                break;
                            }
                        case (VelkaData.Section_stiffness stiffness):
                            {
                                // An ordinary Beam whose section keeps warping active becomes
                                // ThinWalledB7; other member types are left unchanged.
                                if (stiffness.warping_deactivation == false && member_type == (int)VelkaData.Node.e_member_type.Beam)
                                {
                                    member_type = (int)VelkaData.Node.e_member_type.ThinWalledB7;
                                }
                                material = material == null ? stiffness.physical_properties.GetMaterial(materials) : material;
                                material.TryGetMaterialParametres(out double ee, out double mi, out double gg, out var alfa_t, out double temp, out _);
                                E = ee;
                                Mi = mi;
                                G = gg;
                                AlfaT = alfa_t.Min();
                                T = temp;
                                // alfa_12 is converted from radians to degrees.
                                Alfa12 = stiffness.alfa_12 * 180 / Math.PI;
                                A = stiffness.A;
                                // Every stiffness is the material modulus times the section
                                // quantity: E for axial, bending and warping terms, G for shear
                                // and torsion.
                                EAx = ee * stiffness.Ax;
                                GAy = gg * stiffness.Au;
                                GAz = gg * stiffness.Av;
                                 GIx = gg * stiffness.It;
                                EIy = ee * stiffness.Iu;
                                EIz = ee * stiffness.Iv;
                                EIOmega = ee * stiffness.Iw;
                                // Shear centre offsets are copied as given.
                                ys = stiffness.shear_center_u;
                                zs = stiffness.shear_center_v;
                                // The warping beta factors scale E times the matching section
                                // quantity; Iyr uses Iv with beta_v and Izr uses Iu with beta_u.
                                Iyr = ee * stiffness.Iv * stiffness.warping_beta_v;
                                Izr = ee * stiffness.Iu * stiffness.warping_beta_u;
                                Ior = ee * stiffness.Iw * stiffness.warping_beta_omega;
                                physical_properties.Add((0, (int)VelkaData.PhysicalPropertiesEntity.B, 1, stiffness.physical_properties));
                                break;
                            }
                        case (VelkaData.Section_geometry g):
                            {
                                if (g.warping_deactivation == false && member_type == (int)VelkaData.Node.e_member_type.Beam)
                                {
                                    member_type = (int)VelkaData.Node.e_member_type.ThinWalledB7;
                                }

                                // Set to the geometric section id at once; for truss members this
                                // value survives, since only non-truss members are updated after
                                // the clone check.
                                this.nonlinear_section_number = g.id;

                                // Filled through AddSurfacePhysicalProperties; when any entries
                                // appear, the section is treated as changed and needs its own
                                // section id.
                                var reinforcements_change = new List<(int, int, int, int, int?, int?)>();

                                // Each node of a physical node group and each line of a physical
                                // line group adds its own entry carrying the group id, entity
                                // kind, entity id and properties.
                                g.physical_nodes.ForEach(t => t.nodes.ForEach(n => physical_properties.Add((t.id, (int)VelkaData.PhysicalPropertiesEntity.Point, n.id, t.physical_properties))));
                                g.physical_lines.ForEach(t => t.lines.ForEach(l => physical_properties.Add((t.id, (int)VelkaData.PhysicalPropertiesEntity.Line, l.id, t.physical_properties))));
                                foreach (var t in g.physical_surfaces)
                                {
                                    foreach (var s in t.surfaces)
                                    {
                                        // Curing time is taken first from the structure
                                        // modification, keyed by element id when a mesh is given
                                        // and by member id otherwise; a null modification gives
                                        // null.
                                        long? time = modification?.GetCuringTime(mesh != null ? VelkaData.StructureModification.e_curingTimeTyp.elem : VelkaData.StructureModification.e_curingTimeTyp.macro, mesh != null ? elem_id : (int?)member_id, 2, s.id);
                                        // Fallback order: modification time, then the surface's
                                        // own age (its second item, converted to long), then the
                                        // member curing time, which may itself be null.
                                        if (time == null && s.age != null)
                                        {
                                            time = Convert.ToInt64(s.age.Value.Item2);
                                        }
                                        else if (time == null)
                                        {
                                            time = member_curing_time;
                                        }

                                        // Area and exterior drying perimeter come from prurez_data
                                        // at the surface index and are null when prurez_data is
                                        // null.
                                        AddSurfacePhysicalProperties(t.id, elem_first_id, (int)VelkaData.PhysicalPropertiesEntity.Surface, s.id, t.physical_properties, ref list_material_viscosity_id, time, g.prurez_data?.areas[s.ix], g.prurez_data?.perimeters.perimeter_exterier_drying[s.ix], ref reinforcements_change);
                                    }
                                }

                                var section_id = g.id;
                                // With no reinforcement changes the original section id is used.
                                // Otherwise the pair of section id and change list is looked up;
                                // on a miss TryGetValue leaves section_id at 0, and the block
                                // below replaces it with a newly created section's id.
                                if (reinforcements_change.Count > 0 && !fileCSB.section_csb_ix.TryGetValue((g.id, reinforcements_change), out section_id))
                                {
                                    // The new id is one above the largest existing key; keys 1, 4
                                    // and 7 give 8.
                                    int new_section_id = sections.member_sections_table.sections.Keys.Max() + 1;

                                    // The clone is registered with a back-reference to its parent,
                                    // placed at the end of the member section list, and cached
                                    // under the same key, so later elements with identical changes
                                    // reuse it instead of cloning again.
                                    var new_section = VelkaData.DeepClone<VelkaData.Section_geometry>(g, false);

                                    new_section.section_parent = g.id;
                                    new_section.SetIdIx(new_section.id, new_section_id, sections.member_sections.Count(), true);

                                    sections.AddMemberSection(new_section);

                                    section_id = new_section.id;

                                    fileCSB.section_csb_ix.Add((g.id, reinforcements_change), section_id);
                                }

                                // The FileCSB section is created once per section id, from the
                                // original geometry and its mesh and the physical properties
                                // gathered so far for this element.
                                if (!fileCSB.section.ContainsKey(section_id))
                                {
                                    FileCSB.MemberSection new_section = FileCSB.MemberSection.CreateMemberSection(g, g.mesh, physical_properties);
                                    fileCSB.section.Add(section_id, new_section);
                                }

                                if (member_type != (int)VelkaData.Node.e_member_type.Truss)
                                {
                                    this.nonlinear_section_number = section_id;
                                }

                                #region Properties

                                // Material data is read from the section_stiffness object inside
                                // the geometric section, not from the geometry itself.
                                material = material == null ? g.section_stiffness.physical_properties.GetMaterial(materials) : material;
                                material.TryGetMaterialParametres(out double ee, out double mi, out double gg, out var alfa_t, out double temp, out _);
                                E = ee;
                                Mi = mi;
                                G = gg;
                                AlfaT = alfa_t.Min();
                                T = temp;
                                // Temperature differences are the m value minus the b value along
                                // each axis.
                                delta_T_y = g.section_stiffness.T_y_m - g.section_stiffness.T_y_b;
                                delta_T_z = g.section_stiffness.T_z_m - g.section_stiffness.T_z_b;

                                // An explicit EG pair overrides the material's moduli. Every
                                // stiffness below uses E and G, so the override reaches them all,
                                // while Mi, AlfaT and T stay from the material.
                                if (g.section_stiffness.EG != null)
                                {
                                    E = g.section_stiffness.EG.Value.Item1;
                                    G = g.section_stiffness.EG.Value.Item2;
                                }
                                A = g.section_stiffness.A;
                                EAx = E * g.section_stiffness.Ax;
                                GAy = G * g.section_stiffness.Au;
                                GAz = G * g.section_stiffness.Av;
                                GIx = G * g.section_stiffness.It;
                                EIy = E * g.section_stiffness.Iu;
                                EIz = E * g.section_stiffness.Iv;
                                EIOmega = E * g.section_stiffness.Iw;
                                // Shear centre offsets are taken only when shear eccentricity is
                                // not deactivated; otherwise ys and zs are left unset by this
                                // branch.
                                if (g.shear_eccentricity_deactivation == false)
                                {
                                    ys = g.section_stiffness.shear_center_u;
                                    zs = g.section_stiffness.shear_center_v;
                                }
                                Iyr = E * g.section_stiffness.Iv * g.section_stiffness.warping_beta_v;
                                Izr = E * g.section_stiffness.Iu * g.section_stiffness.warping_beta_u;
                                Ior = E * g.section_stiffness.Iw * g.section_stiffness.warping_beta_omega;

                                // For a phased section the offsets in section_diffs (Item1, Item2)
                                // move the reference axes like the parallel-axis rule. Example: E
                                // = 30000, A = 0.1, Item1 = 0.2, Item2 = 0.5 give ESy = 1500, ESz
                                // = 600, EIy += 750, EIz += 120, EDyz = 300.
                                if (g.section_stiffness.section_diffs != null && g.phased_section == true)
                                {
                                    var f1 = E * g.section_stiffness.section_diffs.Value.Item2 * A;
                                    var f2 = E * g.section_stiffness.section_diffs.Value.Item1 * A;
                                    var f3 = E * Math.Pow(g.section_stiffness.section_diffs.Value.Item2, 2) * A;
                                    var f4 = E * Math.Pow(g.section_stiffness.section_diffs.Value.Item1, 2) * A;
                                    var f5 = E * g.section_stiffness.section_diffs.Value.Item2 * g.section_stiffness.section_diffs.Value.Item1 * A;
                                    ESy = f1;
                                    ESz = f2;
                                    EIy += f3;
                                    EIz += f4;
                                    EDyz = f5;
                                }

                                Alfa12 = g.section_stiffness.alfa_12 * (180 / Math.PI);

                                #endregion

                                // Modification factors apply only to parametric sections with no
                                // entry that HasSpecificPhysicalProperties accepts; bit 0 of set
                                // records this case.
                                if (g.spec == VelkaData.Section_geometry.e_spec.parametric && !physical_properties.Any(HasSpecificPhysicalProperties))
                                {
                                    set[0] = true;
                                    if (modification != null)
                                    {
                                        // Factors multiply, so several matching entries compound.
                                        // A member factor_Iu of 0.5 and a section factor_Iu of 0.8
                                        // leave EIy at 0.4 of its value.
                                        foreach (var member_modification in modification.members)
                                        {
                                            if (member_modification is VelkaData.StructureModification.MemberModification mm && member_modification.members.Contains(member_id))
                                            {
                                                EAx *= mm.factor_Ax;
                                                GAy *= mm.factor_Au;
                                                GAz *= mm.factor_Av;
                                                GIx *= mm.factor_Ix;
                                                EIy *= mm.factor_Iu;
                                                EIz *= mm.factor_Iv;
                                                EIOmega *= mm.factor_Iw;
                                            }
                                        }
                                        // Section modifications match the original geometry id,
                                        // not a cloned one, and leave EIOmega unchanged.
                                        foreach (var section_modification in modification.memberSections)
                                        {
                                            if (section_modification.sections.Contains(g.id))
                                            {
                                                EAx *= section_modification.factor_Ax;
                                                GAy *= section_modification.factor_Au;
                                                GAz *= section_modification.factor_Av;
                                                GIx *= section_modification.factor_Ix;
                                                EIy *= section_modification.factor_Iu;
                                                EIz *= section_modification.factor_Iv;
                                            }
                                        }
                                    }
                                }

                                break;
                            }
                        default:
                            {
                                // Any other section type stops construction with an exception
                                // naming the type.
                                throw new Exception("Unknown member section \"" + start_section.GetType().ToString() + "\".");
                            }
                    }

                    // Stores the member type after any switch from the rigid, stiffness or
                    // geometry branches.
                    this.member_type = member_type;

                    // Only the xx component of conductivity is kept; a failed lookup leaves
                    // Kxx_heat unset.
                    if (material != null && thermal_analysis == true)
                    {
                        if (material.TryGetThermalConductivity(out var t_x_x, out _, out _, out _, out _, out _) == true)
                        {
                            Kxx_heat = t_x_x;
                        }
                    }
                    // Same pattern for permeability: the xx component is kept only when the lookup
                    // succeeds.
                    if (material != null && fluid_analysis == true)
                    {
                        if (material.TryGetPermeabilityCoefficient(out var pe_x_x, out _, out _, out _, out _, out _) == true)
                        {
                            Kxx_fluid = pe_x_x;
                        }
                    }

                    // Diffusion is copied only when the material defines a value.
                    if (material != null && diffusion_analysis == true)
                    {
                        if (material.diffusion_coefficient != null)
                        {
                            diffusion_coefficient = material.diffusion_coefficient.Value;
                        }
                    }
                }

                /// <summary>
                /// Interpolate stiffness.
                /// </summary>
                public Stiffness(Stiffness start, Stiffness end, double lenght_section, double distance_mid, int member_type, int physical_nonlinearity)
                {
                    // Builds a record partway between two records, with distance_mid as the
                    // interpolation position and lenght_section passed only to the bending
                    // interpolation. A nonzero member_type or physical_nonlinearity argument
                    // overrides the start value; zero keeps it. Section number and physical
                    // properties come from start alone.
                    this.member_type = start.member_type;

                    if (member_type != 0)
                    {
                        this.member_type = member_type;
                    }

                    this.physical_nonlinearity = start.physical_nonlinearity;

                    if (physical_nonlinearity != 0)
                    {
                        this.physical_nonlinearity = physical_nonlinearity;
                    }

                    this.nonlinear_section_number = start.nonlinear_section_number;

                    // Reserve fields are cleared, not interpolated.
                    this.reserve_int = 0;

                    A = Functions.LinearInterpolation(start.A, end.A, distance_mid);
                    EAx = Functions.LinearInterpolation(start.EAx, end.EAx, distance_mid);
                    GAy = Functions.LinearInterpolation(start.GAy, end.GAy, distance_mid);
                    GAz = Functions.LinearInterpolation(start.GAz, end.GAz, distance_mid);
                    GIx = Functions.LinearInterpolation(start.GIx, end.GIx, distance_mid);
                    // Bending stiffness goes through InterpolationStiffness, which also receives
                    // both areas, both moduli and the section length, rather than simple linear
                    // interpolation.
                    EIy = Functions.InterpolationStiffness(start.A, end.A, start.EIy, end.EIy, start.E, end.E, lenght_section, distance_mid, false);
                    EIz = Functions.InterpolationStiffness(start.A, end.A, start.EIz, end.EIz, start.E, end.E, lenght_section, distance_mid, false);
                    EIOmega = Functions.LinearInterpolation(start.EIOmega, end.EIOmega, distance_mid);
                    ESy = Functions.LinearInterpolation(start.ESy, end.ESy, distance_mid);
                    ESz = Functions.LinearInterpolation(start.ESz, end.ESz, distance_mid);
                    EDyz = Functions.LinearInterpolation(start.EDyz, end.EDyz, distance_mid);
                    // Angles are interpolated linearly when both share a sign or their magnitudes
                    // sum to at most 45 degrees. Example: 10 and -20 sum to 30, so linear
                    // interpolation applies.
                    if ((start.Alfa12 > 0 && end.Alfa12 > 0) || (start.Alfa12 < 0 && end.Alfa12 < 0) || Math.Abs(start.Alfa12) + Math.Abs(end.Alfa12) <= 45)
                    {
                        Alfa12 = Functions.LinearInterpolation(start.Alfa12, end.Alfa12, distance_mid);
                    }
                    else
                    {
                        // Otherwise the angle moves away from zero by half the magnitude
                        // difference, whatever distance_mid is. Example: start 80, end -70 give
                        // diff 5 and Alfa12 = 85; start -80, end 70 give -85.
                        var sa12 = start.Alfa12;
                        var ea12 = end.Alfa12;
                        var diff = Math.Abs(Math.Abs(sa12) - Math.Abs(ea12)) / 2;
                        if (sa12 < 0)
                        {
                            Alfa12 = sa12 - diff;
                        }
                        else
                        {
                            Alfa12 = sa12 + diff;
                        }

                        // In this case the local axes are treated as swapped, so start y terms
                        // pair with end z terms and start z with end y.
                        GAy = Functions.LinearInterpolation(start.GAy, end.GAz, distance_mid);
                        GAz = Functions.LinearInterpolation(start.GAz, end.GAy, distance_mid);
                        EIy = Functions.InterpolationStiffness(start.A, end.A, start.EIy, end.EIz, start.E, end.E, lenght_section, distance_mid, false);
                        EIz = Functions.InterpolationStiffness(start.A, end.A, start.EIz, end.EIy, start.E, end.E, lenght_section, distance_mid, false);
                        ESy = Functions.LinearInterpolation(start.ESy, end.ESz, distance_mid);
                        ESz = Functions.LinearInterpolation(start.ESz, end.ESy, distance_mid);
                    }

                    Coef1 = Functions.LinearInterpolation(start.Coef1, end.Coef1, distance_mid);
                    Coef2 = Functions.LinearInterpolation(start.Coef2, end.Coef2, distance_mid);
                    E = Functions.LinearInterpolation(start.E, end.E, distance_mid);
                    Mi = Functions.LinearInterpolation(start.Mi, end.Mi, distance_mid);
                    G = Functions.LinearInterpolation(start.G, end.G, distance_mid);
                    AlfaT = Functions.LinearInterpolation(start.AlfaT, end.AlfaT, distance_mid);
                    T = Functions.LinearInterpolation(start.T, end.T, distance_mid);
                    Reduct = Functions.LinearInterpolation(start.Reduct, end.Reduct, distance_mid);
                    PomerI = Functions.LinearInterpolation(start.PomerI, end.PomerI, distance_mid);
                    ys = Functions.LinearInterpolation(start.ys, end.ys, distance_mid);
                    zs = Functions.LinearInterpolation(start.zs, end.zs, distance_mid);
                    Iyr = Functions.LinearInterpolation(start.Iyr, end.Iyr, distance_mid);
                    Izr = Functions.LinearInterpolation(start.Izr, end.Izr, distance_mid);
                    Ior = Functions.LinearInterpolation(start.Ior, end.Ior, distance_mid);
                    delta_T_y = Functions.LinearInterpolation(start.delta_T_y, end.delta_T_y, distance_mid);
                    delta_T_z = Functions.LinearInterpolation(start.delta_T_z, end.delta_T_z, distance_mid);
                    reserve_double = 0;
                    // Physical properties are taken from start as they are.
                    physical_properties = start.physical_properties;
                    Kxx_heat = Functions.LinearInterpolation(start.Kxx_heat, end.Kxx_heat, distance_mid);
                    Kxx_fluid = Functions.LinearInterpolation(start.Kxx_fluid, end.Kxx_fluid, distance_mid);
                    diffusion_coefficient = Functions.LinearInterpolation(start.diffusion_coefficient, end.diffusion_coefficient, distance_mid);
                }

                /// <summary>
                /// Reads fields in a fixed order that depends on the model type, advancing shift by
                /// 4 bytes per Int32 and 8 per double; byte order is the machine's, as BitConverter
                /// uses. Fields a layout does not contain are not assigned. An array shorter than
                /// its layout makes BitConverter throw.
                /// </summary>
                public Stiffness(VelkaData.model_type model_type, byte[] array)
                {
                    int shift = 0;
                    switch (model_type)
                    {
                        case (VelkaData.model_type.PLATE):
                            {
                                member_type = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                physical_nonlinearity = BitConverter.ToInt32(array, shift);
                                // Skips two more Int32 slots, so the doubles start at byte 16; in
                                // SHELL and WARPING these slots hold nonlinear_section_number and
                                // the set bits.
                                shift += 3 * sizeof(Int32);
                                // PLATE reads nine doubles: A, GAz, GIx, EIz, E, Mi, G, AlfaT, T,
                                // ending at byte 88.
                                A = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GIx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EIz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                E = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Mi = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                G = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                AlfaT = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                T = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                break;
                            }
                        case (VelkaData.model_type.WALL_XY):
                            {
                                member_type = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                physical_nonlinearity = BitConverter.ToInt32(array, shift);
                                // Same 16-byte header skip as PLATE.
                                shift += 3 * sizeof(Int32);
                                // WALL_XY reads sixteen doubles, ending at byte 144: twelve
                                // values, then four reserve slots.
                                A = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EAx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GIx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef1 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef2 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                E = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Mi = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                G = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                AlfaT = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                T = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                // All four reserve slots go to one field, so only the last one
                                // read is kept.
                                reserve_double = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                reserve_double = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                reserve_double = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                reserve_double = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                break;
                            }
                        case (VelkaData.model_type.SHELL):
                            {
                                member_type = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                physical_nonlinearity = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                // SHELL and WARPING read all four header integers, so
                                // nonlinear_section_number is restored from the array.
                                nonlinear_section_number = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                int num = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                // The fourth integer is unpacked into 32 flags, lowest bit first;
                                // bit 0 is the flag the section constructor sets for parametric
                                // sections.
                                set = new BitArray(new int[] { num });
                                // SHELL reads twenty doubles, ending at byte 176, with no EIOmega,
                                // shear centre or warping terms.
                                A = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EAx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GIx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EIy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EIz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                ESy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                ESz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EDyz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Alfa12 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef1 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef2 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                E = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Mi = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                G = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                AlfaT = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                T = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Reduct = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                PomerI = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                break;
                            }
                        case (VelkaData.model_type.WARPING):
                            {
                                member_type = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                physical_nonlinearity = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                nonlinear_section_number = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                int num = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                set = new BitArray(new int[] { num });
                                // WARPING reads twenty-eight doubles, ending at byte 240; it adds
                                // EIOmega after EIz and ys, zs, Iyr, Izr, Ior after PomerI, then
                                // two reserve slots.
                                A = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EAx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GAz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                GIx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EIy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EIz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EIOmega = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                ESy = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                ESz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EDyz = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Alfa12 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef1 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef2 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                E = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Mi = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                G = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                AlfaT = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                T = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Reduct = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                PomerI = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                ys = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                zs = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Iyr = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Izr = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Ior = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                // Both reserve slots go to one field, so only the last one read is
                                // kept.
                                reserve_double = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                reserve_double = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                break;
                            }
                        case (VelkaData.model_type.MEMBRANE):
                            {
                                member_type = BitConverter.ToInt32(array, shift);
                                shift += sizeof(Int32);
                                physical_nonlinearity = BitConverter.ToInt32(array, shift);
                                // Same 16-byte header skip as PLATE.
                                shift += 3 * sizeof(Int32);
                                // MEMBRANE reads seven doubles: A, EAx, Coef1, Coef2, E, AlfaT, T,
                                // ending at byte 72.
                                A = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                EAx = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef1 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                Coef2 = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                E = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                AlfaT = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                T = BitConverter.ToDouble(array, shift);
                                shift += sizeof(double);
                                break;
                            }
                        default:
                            // Any other model type stops construction with an exception.
                            throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                    }
                }
            }
        }
    }
}
