/*
 * Fills the 1D and 3D element tables from members and solids. Each element gets an id into a
 * stiffness table held as a dictionary: a new stiffness is added with id count + 1, and a
 * stiffness equal to a stored one reuses that id. The ids are 1-based and dense, and they depend
 * on the order of calls, because the tables are shared across macros and calls. Elements_1D finds
 * each element's member part from its midpoint along the member, then records its rotation and the
 * part offsets. Elements_3D picks the material kind once per solid and builds the stiffness per
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using TaskInfo = SolverM.MinorTask.TaskInfo;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class FillData
        {
            /// <summary>Gives every element of the 3D macro the stiffness (one table entry for equal stiffnesses).</summary>
            private static void AddElem3DStiffnessOnElem(FilPXDS.Elements_3D.Stiffness stiffness, VelkaData.Mesh.Mto.Macro3d macro3d, Element_3D element_3d)
            {
                // When an equal stiffness is already stored, its id is reused; otherwise the next
                // id is Count + 1, so a table with 3 entries gives 4.
                if (!element_3d.stiffness.TryGetValue(stiffness, out int id))
                    element_3d.stiffness.Add(stiffness, id = element_3d.stiffness.Count + 1);
                // Every element of the macro gets the same id, and this overwrites any id set
                // earlier for those elements.
                foreach (int e in macro3d.GetElements())
                    element_3d.stiffness_type_id[e] = id;
            }

            /// <summary>The kind of 1D element a member is meshed into.</summary>
            private static int MemberKind(Member member) => member switch
            {
                Member_Spring => (int)Node.e_member_type.SPRING,
                Member_TrussN or Member_Cable => (int)Node.e_member_type.Truss,
                _ => (int)Node.e_member_type.Beam,
            };

            /// <summary>
            /// Puts the 1D elements of the members into the 1D tables: the stiffness of each element from the section
            /// of the member part it lies in (its material at the element's temperature), the offsets of the parts,
            /// and the element's rotation about its axis. The 0D elements at hinged ends are left to the releases.
            /// </summary>
            public static void Elements_1D(AnalysisTask task, AnalysisSettings settings, Members members, Sections sections, Element_1D element_1d, FileTR fileTR,
                FilePKON.Contact0D contact_0d, VelkaData.Mesh mesh, VelkaData.Materials materials, ElementsSpecialChar specChar, TaskInfo taskInfo,
                bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis, TimeDependent timeDependent, InputBinaryFile.BinaryFile.EntitiesRheologicalTime ert,
                long? curingTime, double? relativeHumidity, ref Dictionary<(int, int?), int> list_material_viscosity_id, FileCSB fileCSB)
            {
                // Without members or mesh macros, nothing is written to any table.
                if (members?.member == null || mesh?.mto == null) return;
                foreach (var member in members.member)
                {
                    if (member.deactivated || member.parts == null || member.parts.Count == 0) continue;
                    if (!mesh.mto.macro1d.TryGetValue(member.id, out var macro)) continue;
                    // A 0D element at either end of the macro is excluded. For example, firstElem
                    // 10 and lastElem 20 with both 0D elements present give the range 11..19.
                    int first = macro.firstElem + (macro.first0dElem != 0 ? 1 : 0);
                    int last = macro.lastElem - (macro.last0dElem != 0 ? 1 : 0);
                    // The macro holds only 0D elements, so no stiffness, rotation or eccentricity
                    // is recorded for this member.
                    if (last < first) continue;
                    // lengths[e - first] is the length of element e, and the loop and
                    // AddEccentricities both rely on that indexing.
                    double[] lengths = Enumerable.Range(first, last - first + 1).Select(e => mesh.GetElem1dLenght(e)).ToArray();
                    double total = lengths.Sum();
                    // A given curingTime takes precedence over the member's own age.
                    long? age = curingTime ?? (member.age.HasValue ? Convert.ToInt64(member.age.Value.t) : null);
                    double run = 0;
                    for (int e = first; e <= last; e++)
                    {
                        double length = lengths[e - first];
                        // t is the relative position of the element's midpoint. With lengths 2, 3
                        // and 5, the third element gets t = (5 + 2.5) / 10 = 0.75. A zero total
                        // length gives t = 0.
                        double t = total > 0 ? (run + 0.5 * length) / total : 0;
                        run += length;
                        // At a shared boundary the first matching part wins. When no part's
                        // start_distance..end_distance range holds t, the last part is used.
                        var part = member.parts.FirstOrDefault(p => t >= p.start_distance && t <= p.end_distance) ?? member.parts.Last();
                        var section = part.start_section;
                        // Only the part's start section sets the material and the stiffness.
                        Material material = section == null ? null : Material.TakeMaterial(section, materials);
                        if (material != null)
                            material = Material.TakeMaterial(1, e, material, materials, ref specChar, specChar?.member_temperature_water);
                        var stiffness = new FilPXDS.Elements_1D.Stiffness(materials, sections, material, MemberKind(member), 0, 0, section, length, 1, 1, 1,
                            thermal_analysis, fluid_analysis, diffusion_analysis, ert, e, macro.firstElem, timeDependent, relativeHumidity, age,
                            task?.analysis?.modification, member.id, ref list_material_viscosity_id, fileCSB, mesh);
                        // Equal stiffnesses across elements and members share one table entry.
                        if (!element_1d.stiffness.TryGetValue(stiffness, out int id))
                            element_1d.stiffness.Add(stiffness, id = element_1d.stiffness.Count + 1);
                        element_1d.stiffness_type_id[e] = id;

                        // A member without a rotation, or a null result, leaves the element
                        // without a rotation id.
                        var rotation = member.rotation == null ? null : FilPXDS.Elements_1D.GetRotation(member.rotation, e, mesh);
                        if (rotation != null)
                        {
                            if (!element_1d.rotation.TryGetValue(rotation, out int rotationId))
                                element_1d.rotation.Add(rotation, rotationId = element_1d.rotation.Count + 1);
                            element_1d.rotation_type_id[e] = rotationId;
                        }
                    }
                    // Offsets are added once per member, after all its elements, from the same
                    // element lengths.
                    FilPXDS.Elements_1D.AddEccentricities(member.parts, macro, element_1d.eccentricity, element_1d.eccentricity_type_id, lengths, member.rotation, fileTR, mesh);
                }
            }

            /// <summary>
            /// Puts the 3D elements of the solids into the 3D table: the stiffness of the solid's material (its kind:
            /// standard, nonlinear for the engine's material library, gas or crack) for each element. Contact solids are
            /// left to the contacts.
            /// </summary>
            public static void Elements_3D(Dictionary<int, int> contactSolidIds, List<Solid> solids, Element_3D element_3d, FileTR fileTR, FilePKON.Contact2D contact_2d,
                VelkaData.Mesh mesh, VelkaData.Materials materials, VelkaData VD, ElementsSpecialChar specChar, ref Dictionary<(int, int?), int> list_material_viscosity_id,
                bool visco_analysis, bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis)
            {
                if (solids == null || mesh?.mto == null) return;
                foreach (var solid in solids)
                {
                    // A contact solid is skipped either by its type or by its id in
                    // contactSolidIds.
                    if (solid is Solid_contact || contactSolidIds?.ContainsKey(solid.id) == true) continue;
                    if (!mesh.mto.macro3d.TryGetValue(solid.id, out var macro)) continue;
                    Material baseMaterial = solid.physical_properties?.GetMaterial(materials);
                    // The checks run in order: a gas solid is Air even if its material would be
                    // XFEM or FemPnLin, and XFEM wins over FemPnLin.
                    var kind = solid is Solid_gas ? FilPXDS.Elements_3D.Stiffness.stiffness_element_type.Air
                        : baseMaterial?.XFemDiscontinuity == true ? FilPXDS.Elements_3D.Stiffness.stiffness_element_type.XFEM
                        : baseMaterial?.IsMaterialForFempnlin() == true ? FilPXDS.Elements_3D.Stiffness.stiffness_element_type.FemPnLin
                        : FilPXDS.Elements_3D.Stiffness.stiffness_element_type.Standard;
                    foreach (int e in macro.GetElements())
                    {
                        // The 3 marks a 3D element. Without a base material, the stiffness is
                        // built with a null material.
                        Material material = baseMaterial == null ? null
                            : Material.TakeMaterial(3, e, baseMaterial, materials, ref specChar, specChar?.solid_temperature_water);
                        var stiffness = new FilPXDS.Elements_3D.Stiffness(material, solid.physical_properties?.GetViscosityId(), kind, ref list_material_viscosity_id,
                            visco_analysis, thermal_analysis, fluid_analysis, diffusion_analysis);
                        if (!element_3d.stiffness.TryGetValue(stiffness, out int id))
                            element_3d.stiffness.Add(stiffness, id = element_3d.stiffness.Count + 1);
                        // This overwrites any id an earlier solid gave to the same element.
                        element_3d.stiffness_type_id[e] = id;
                    }
                }
            }
        }
    }
}
