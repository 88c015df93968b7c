/*
 * Builds modified and interpolated copies of member and surface sections and registers them in the
 * shared section tables. Both ModifySection overloads first look in a cache keyed by the source
 * section and the modification key. Only on a miss do they clone the source, give the clone the
 * next free id and add it through AddMemberSection or AddSurfaceSection.
 * TryCreateSectionInterpolation does the same for geometry blends at a ratio rounded to three
 * decimals. LoadCalculatedInterpolatedMemberSections rebuilds interpolated geometry sections from
 * analysis info folders on disk and renumbers any whose number is already taken. New ids come from
 * the current largest key, so the tables must be filled before these calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using Newtonsoft.Json;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Sections
        {
            /// <summary>
            /// Returns the section a member should use under key m. This is a cached earlier
            /// result, the swapped-in section, a new modified clone, or section itself when nothing
            /// applies. A null section is returned unchanged. With
            /// preCalcOfGeometrySectionsModification false, a geometry clone takes over the
            /// identity and stiffness of a matching child section that already exists.
            /// </summary>
            public MemberSection ModifySection(ModCreatedMemberSecsKey m, MemberSection section, bool preCalcOfGeometrySectionsModification = true, Materials materials = null)
            {
                MemberSection resultSection = section;

                if (section != null)
                {
                    int ix = section.id;

                    // The key includes section2 of a geometry section, and null for other types.
                    // So the same source id and modification with different section2 values give
                    // separate cached results.
                    var key = (ix, (section as Section_geometry)?.section2, m);
                    if (mod_created_mem_secs.TryGetValue(key, out int section_id))
                    {
                        resultSection = GetMemberSectionById(section_id) as MemberSection;
                    }
                    else
                    {
                        if (m.mod.Count > 0)
                        {
                            // A section swap replaces the starting section. Later modifications
                            // are applied to the swapped-in section, while the cache key still
                            // names the original one.
                            if (m.TryGetSectionSwap(out var swap))
                            {
                                resultSection = GetMemberSectionById(swap.new_section) as MemberSection;

                                // When the swap is the only modification, the swapped section is
                                // returned directly, without cloning or caching.
                                if (m.mod.Count == 1)
                                {
                                    goto skip;
                                }
                            }
                        }

                        // A clone is made only if there is at least one MemberModification or one
                        // non-null deactivation. Otherwise the current section, original or
                        // swapped, is returned without adding a cache entry.
                        if (m.mod.Count(x => x is StructureModification.MemberModification) != 0 || m.deact.Any(x => x != null))
                        {
                            // The merge leaves out the swap, which has already been applied by
                            // replacing resultSection.
                            var modification = StructureModification.MemberModification.MergeMemberModificationsWithoutSwap(m.mod);

                            switch (resultSection)
                            {
                                //create new section
                                case Section_geometry sg:
                                    {
                                        var ng = DeepClone(sg);

                                        int? new_material_ss = null;

                                        // The clone keeps the root id: id_org when the source is
                                        // itself a modified section, otherwise its id. It takes
                                        // the next free id (largest key 41 gives 42) and the next
                                        // list index. Keys.Max throws on an empty table, so at
                                        // least one section must already exist.
                                        ng.SetIdIx(sg.id_org ?? sg.id, member_sections_table.sections.Keys.Max() + 1, member_sections.Count);
                                        // Only the material change is applied at this point. The
                                        // full modification is applied after the stiffness
                                        // sub-section has been updated.
                                        ng.Modify(modification?.material_change, materials);

                                        if (ng.section_stiffness != null)
                                        {
                                            var cur_s = ng.section_stiffness;

                                            // The stiffness sub-section takes the clone's root id,
                                            // id, index and modified flag, so both parts describe
                                            // the same new section.
                                            cur_s.SetIdIx(ng.id_org.Value, ng.id, ng.ix, ng.modified);
                                            // The new stiffness material id is derived from the
                                            // source section's stiffness material together with
                                            // the modification.
                                            new_material_ss = GetMaterialId(sg.section_stiffness.physical_properties.GetMaterialId(), materials, modification);

                                            cur_s.Modify(StructureModification.MemberModification.MergeMemberModificationsWithoutSwap(m.mod), new_material_ss);
                                            ng.SetSectionStiffness(cur_s);
                                        }

                                        ng.Modify(modification, materials);
                                        ng.AddDeactivation(m.deact);
                                        // The clone gets a fresh Guid. When the pre-calculation
                                        // flag is false, the guid of the matching child replaces
                                        // it below.
                                        ng.SetGuid(false, Guid.NewGuid());

                                        resultSection = ng;

                                        // With the flag false, the clone must match a child of the
                                        // root section created earlier. The child needs the same
                                        // section2 and, within tolerance, the same material
                                        // string. The match supplies the parent id, the guid and a
                                        // copy of its stiffness.
                                        if (!preCalcOfGeometrySectionsModification)
                                        {
                                            foreach (var kv in member_sections_table.sections_geometry)
                                            {
                                                if (member_sections_table.sections_children.TryGetValue(sg.id_org ?? sg.id, out var childIds))
                                                {
                                                    var mat_cs = string.Join("", Section_geometry.CreateMatcsString(ng));
                                                    foreach (var child_id in childIds)
                                                    {
                                                        var tc = (Section_geometry)GetMemberSectionById(child_id);
                                                        if (tc.section2 == ng.section2)
                                                        {
                                                            // A child with no stored matcsx string has that
                                                            // string rebuilt from its geometry before the
                                                            // comparison.
                                                            if (Section_geometry.MatcsxKey.ToleranceEquals(string.IsNullOrWhiteSpace(tc.matcsx) ? string.Join("", Section_geometry.CreateMatcsString(tc)) : tc.matcsx, mat_cs))
                                                            {
                                                                ng.section_parent = tc.id;
                                                                ng.SetGuid(tc.guid_info.Item1, tc.guid_info.Item2);
                                                                var ss = ng.section_stiffness.physical_properties;
                                                                ng.SetSectionStiffness(DeepClone(tc.section_stiffness));
                                                                // The copied stiffness carries the child's material,
                                                                // so it is reset to the clone's main material when
                                                                // GetMainMaterial finds one.
                                                                if (ng.GetMainMaterial(out var mat_id_ss1))
                                                                    ng.section_stiffness.Modify(null, mat_id_ss1);
                                                                goto exit_found;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Reaching this point means no child matched. The
                                            // serialized clone is put into the message.
                                            throw new Exception("Corresponding modified section was not found!" + JsonConvert.SerializeObject(ng));

                                        exit_found:;
                                        }

                                        AddMemberSection(resultSection);
                                    }
                                    break;
                                case Section_stiffness ss:
                                    {
                                        var new_section = DeepClone(ss);

                                        // Unlike the geometry case, the first argument is ss.id
                                        // itself, not id_org.
                                        new_section.SetIdIx(ss.id, member_sections_table.sections.Keys.Max() + 1, member_sections.Count);

                                        // The material change goes to the copy, so the source
                                        // section ss keeps its materials for the members that
                                        // still use it; the new material id is read from the copy.
                                        new_section.physical_properties.Modify(modification.material_change?.Select(x => ValueTuple.Create(x.Item2, x.Item3, x.Item4)).ToList());
                                        var new_material_id = GetMaterialId(new_section.physical_properties.GetMaterialId(), materials, modification);

                                        // The full merged modification is applied last, with the
                                        // material id read after the material change.
                                        new_section.Modify(StructureModification.MemberModification.MergeMemberModificationsWithoutSwap(m.mod), new_material_id);
                                        resultSection = new_section;

                                        AddMemberSection(resultSection);
                                    }
                                    break;
                                case Section_spring ssp:
                                    {
                                        // The spring section is changed in place rather than
                                        // cloned. If it has no physical properties, only the
                                        // merged modification runs, with a null material id.
                                        ssp.physical_properties?.Modify(modification.material_change?.Select(x => ValueTuple.Create(x.Item2, x.Item3, x.Item4)).ToList());

                                        ssp.Modify(StructureModification.MemberModification.MergeMemberModificationsWithoutSwap(m.mod), material_id: ssp.physical_properties?.GetMaterialId());

                                        resultSection = ssp;
                                    }
                                    // The jump past the cache step means the spring result is
                                    // neither added to the tables nor stored in
                                    // mod_created_mem_secs.
                                    goto skip;
                                case Section_matrix sm:
                                    {
                                        var new_section = DeepClone(sm);
                                        new_section.SetIdIx(sm.id, member_sections_table.sections.Keys.Max() + 1, member_sections.Count);

                                        new_section.physical_properties.Modify(modification.material_change?.Select(x => ValueTuple.Create(x.Item2, x.Item3, x.Item4)).ToList());
                                        var new_material_id = GetMaterialId(new_section.physical_properties.GetMaterialId(), materials, modification);

                                        // The material id passed here is read from the copy
                                        // after its material change, and new_material_id is not
                                        // used.
                                        new_section.Modify(StructureModification.MemberModification.MergeMemberModificationsWithoutSwap(m.mod), material_id: new_section.physical_properties.GetMaterialId());
                                        resultSection = new_section;

                                        AddMemberSection(resultSection);
                                    }
                                    break;
                                default:
                                    // resultSection may be the swapped-in section, so the reported
                                    // type is the type of that section.
                                    throw new Exception("Unknown section type \"" + resultSection.GetType()?.ToString() + "\".");
                            }

                            // Dictionary.Add throws on an existing key. The TryGetValue miss above
                            // rules that out within this call.
                            mod_created_mem_secs.Add(key, resultSection.id);
                        }
                    }
                }

            // Reached directly for a null section, for a swap-only modification and for a spring
            // section.
            skip:;
                return resultSection;
            }

            /// <summary>
            /// Surface counterpart, cached on the source id and m. On a miss, each supported type
            /// is cloned, given the next free surface id, modified and deactivated by m, and added
            /// together with the materials and time-dependent data. Unlike the member version, a
            /// clone is made even when m holds no modification.
            /// </summary>
            public SurfaceSection ModifySection(ModCreatedSurfSecsKey m, SurfaceSection section, Materials materials, TimeDependent time_dependent)
            {
                SurfaceSection resultSection = section;

                if (section != null)
                {
                    var key = (section.id, m);
                    if (mod_created_surf_secs.TryGetValue(key, out int section_id))
                    {
                        resultSection = GetSurfaceSectionById(section_id) as SurfaceSection;
                    }
                    else
                    {
                        switch (section)
                        {
                            case SurfaceSection_uniform ss:
                                {
                                    var ng = DeepClone(ss);

                                    // SetId receives the source id and the largest key of
                                    // surface_sections_Ids plus one. Keys.Max throws when that
                                    // table is empty.
                                    ng.SetId(ss.id, surface_sections_Ids.Keys.Max() + 1);
                                    ng.Modify(m.mod, materials);
                                    ng.AddDeactivation(m.deact);
                                    resultSection = ng;

                                    AddSurfaceSection(resultSection, materials, time_dependent);
                                }
                                break;
                            case SurfaceSection_variable ss:
                                {
                                    var ng = DeepClone(ss);

                                    ng.SetId(ss.id, surface_sections_Ids.Keys.Max() + 1);
                                    ng.Modify(m.mod, materials);
                                    ng.AddDeactivation(m.deact);
                                    resultSection = ng;

                                    AddSurfaceSection(resultSection, materials, time_dependent);
                                }
                                break;
                            case SurfaceSection_circle ss:
                                {
                                    var ng = DeepClone(ss);

                                    ng.SetId(ss.id, surface_sections_Ids.Keys.Max() + 1);
                                    ng.Modify(m.mod, materials);
                                    ng.AddDeactivation(m.deact);
                                    resultSection = ng;

                                    AddSurfaceSection(resultSection, materials, time_dependent);
                                }
                                break;
                            case SurfaceSection_matrix ss:
                                {
                                    var ng = DeepClone(ss);

                                    ng.SetId(ss.id, surface_sections_Ids.Keys.Max() + 1);
                                    ng.Modify(m.mod, materials);
                                    ng.AddDeactivation(m.deact);
                                    resultSection = ng;

                                    AddSurfaceSection(resultSection, materials, time_dependent);
                                }
                                break;
                            case SurfaceSection_laminated ss:
                                {
                                    // A stiffness matrix change within a tolerance of 1e-12 is
                                    // refused when any layer uses a nonlinear material, a
                                    // viscosity or a shrinkage.
                                    if (m.mod.Any(x => x.HasKMod(1e-12)))
                                    {
                                        // A layer counts as nonlinear only if its material is
                                        // found in materials and is either flagged by
                                        // IsMaterialForFempnlin or not Linear. A layer whose
                                        // material id is not found counts as linear.
                                        bool NonlinearLayer(SurfaceSection_laminated_layer l)
                                            => materials.TryGetMaterialById(l.physical_properties.GetMaterialId(), out var lm)
                                               && (lm.IsMaterialForFempnlin() || lm.linear_type != Material.e_linear_type.Linear);
                                        if (ss.layers.Any(x => NonlinearLayer(x) || x.physical_properties.GetViscosityId().HasValue || x.physical_properties.GetShrinkageIdAlways().HasValue))
                                        {
                                            throw new Exception("Laminated surface (id" + ss.id.ToString() + ") with nonlinear material or viscosity or shrinkage cannot have modification of stiffness matrix elements: " + JsonConvert.SerializeObject(m.mod));
                                        }
                                    }

                                    var ng = DeepClone(ss);

                                    ng.SetId(ss.id, surface_sections_Ids.Keys.Max() + 1);
                                    ng.Modify(m.mod, materials);
                                    ng.AddDeactivation(m.deact);
                                    resultSection = ng;

                                    AddSurfaceSection(resultSection, materials, time_dependent);
                                }
                                break;
                            default:
                                throw new Exception("Unknown section type \"" + resultSection.GetType()?.ToString() + "\".");
                        }

                        // The result is cached only when id_org has a value. Otherwise the next
                        // call with the same key builds another clone.
                        if (resultSection.id_org.HasValue)
                            mod_created_surf_secs.Add(key, resultSection.id);
                    }
                }

                return resultSection;
            }

            /// <summary>
            /// Returns false with a null section when SimilarGeometry rejects the pair. In every
            /// other case it returns true with a cached or newly built interpolated section.
            /// </summary>
            public bool TryCreateSectionInterpolation(Section_geometry section_1, Section_geometry section_2, double ratio, out MemberSection section)
            {
                bool state = false;
                section = null;

                if (Section_geometry.SimilarGeometry(section_1, section_2))
                {
                    // The lower id always comes first, and the ratio is mirrored to match. For
                    // sections 7 and 3 at ratio 0.25, sec1 is section 3 and the ratio becomes
                    // 0.75.
                    var id1 = Math.Min(section_1.id, section_2.id);
                    var id2 = Math.Max(section_1.id, section_2.id);

                    Section_geometry sec1;
                    Section_geometry sec2;

                    if(section_1.id == id1)
                    {
                        sec1 = section_1;
                        sec2 = section_2;
                    }
                    else
                    {
                        sec1 = section_2;
                        sec2 = section_1;
                        ratio = 1 - ratio;
                    }

                    // The key uses the ratio rounded to three decimals. So 0.1234 and 0.1231 both
                    // map to 0.123 and share one section.
                    var key = ValueTuple.Create(id1, id2, Math.Round(ratio, 3));
                    if (created_mem_secs_geom_interpolation.TryGetValue(key, out var y))
                    {
                        section = GetMemberSectionById(y.Item1) as MemberSection;
                        state = true;
                    }
                    else
                    {
                        // The rounded ratio from the key is used, so the built section matches the
                        // one a later lookup under this key expects.
                        var ng1 = Section_geometry.InterpolateGeometry(sec1, sec2, key.Item3);

                        // The interpolated section keeps the id it was built with as its root id
                        // and takes the next free id and list index.
                        ng1.SetIdIx(ng1.id, member_sections_table.sections.Keys.Max() + 1, member_sections.Count, false);

                        section = ng1;

                        AddMemberSection(section);

                        state = true;
                    }
                }

                return state;
            }

            /// <summary>
            /// With the flag set, DeactivateWarping is called on each member section present at
            /// entry. With it clear, nothing changes.
            /// </summary>
            public void ModifySections(bool deactivate_section_warping)
            {
                if (deactivate_section_warping)
                {
                    var mss_cnt = member_sections.Count;
                    for (int i = 0; i < mss_cnt; i++)
                    {
                        member_sections[i].DeactivateWarping();
                    }
                }
            }

            /// <summary>
            /// Rebuilds interpolated geometry sections whose results were already calculated in
            /// analysis folders of type Section for name. It returns only those whose result file
            /// could be read.
            /// </summary>
            private static List<Section_geometry> LoadCalculatedInterpolatedMemberSections(Sections sections, string workingFolder, string name)
            {
                var cso_res = new List<Section_geometry>();

                var folder = workingFolder;
                SolverMc.AnalysesInfo.TryGetInfoFiles(folder, out var directorys, SolverMc.AnalysesInfo.e_type.Section, name);

                var moved_IXs = new Dictionary<int, int>();

                // Numbers already used by folders are collected, with a missing number counted as
                // 0.
                var used_indexes = directorys.Select(x => x.num ?? 0).ToHashSet();
                var last_sec_id = sections.member_sections_table.sections.Keys.Max();

                if (used_indexes?.Count > 0)
                {
                    // New numbers start above both the table and the folders. With largest table
                    // key 40 and folder numbers 12 and 45, the first renumbered section gets 46.
                    last_sec_id = Math.Max(last_sec_id, used_indexes.Max());
                }

                // Running list index for the rebuilt sections, starting after the existing member
                // sections.
                var last_sec_num = sections.member_sections.Count;

                foreach (var ai in directorys)
                {
                    if (!ai.error)
                    {
                        // Only untagged, error-free entries with references are used. Of these
                        // references, only those whose first id names an existing geometry section
                        // are kept.
                        if (string.IsNullOrWhiteSpace(ai.tag) && ai.references != null)
                        {
                            foreach (var r in ai.references.Where(x => sections.member_sections_table.sections_geometry.ContainsKey(x.Item1.Item1)))
                            {
                                var moved = false;
                                var ix = 0;

                                // The stored number clashes with an existing section, so a new
                                // number is taken. The info saved under the old number is
                                // renumbered, the mapping is recorded, and the file is copied into
                                // the SeRe folder as name.guid.
                                if (sections.member_sections_table.sections.ContainsKey(r.Item1.Item2))
                                {
                                    ix = ++last_sec_id;
                                    moved = true;

                                    if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(workingFolder, SolverMc.AnalysesInfo.e_type.Section, ai.name, r.Item1.Item2, out var org_ai, false))
                                    {
                                        org_ai.ChangeSectionNumber(ix);

                                        moved_IXs.Add(r.Item1.Item2, ix);

                                        var calc_path = Path.Combine(folder, ai.folder, "SeRe", name + "." + r.Item3);

                                        File.Copy(org_ai.filePath, calc_path, true);
                                    }
                                }
                                else
                                {
                                    ix = r.Item1.Item2;
                                }

                                // Item1.Item1 is the first section, and Item1.Item4 gives the
                                // second section and the ratio. Item4 must have a value, or Value
                                // throws.
                                var ng = Section_geometry.InterpolateGeometry((Section_geometry)sections.GetMemberSectionById(r.Item1.Item1), (Section_geometry)sections.GetMemberSectionById(r.Item1.Item4.Value.Item1), r.Item1.Item4.Value.Item2);
                                ng.SetIdIx(r.Item1.Item1, ix, last_sec_num++, false);
                                // The guid comes from the reference text. Guid.Parse throws if
                                // that text is not a valid Guid.
                                ng.SetGuid(true, Guid.Parse(r.Item3));

                                if (Section_geometry.ReadResultFromFile(ng, Path.Combine(folder, r.Item2, ng.CreateFemTorsName())))
                                {
                                    cso_res.Add(ng);
                                }
                                else
                                {
                                    // When the result file cannot be read, the index and, if a new
                                    // number was taken, the number are handed back for the next
                                    // reference to use.
                                    last_sec_num--;

                                    if (moved)
                                        last_sec_id--;
                                }
                            }
                        }
                    }
                }

                // After all renumbering is done, each moved number has its info loaded under the
                // new number and copied into SeRe again.
                foreach (var ai in directorys)
                {
                    if (!ai.error && string.IsNullOrWhiteSpace(ai.tag) && ai.references != null)
                    {
                        foreach (var r in ai.references.Where(x => sections.member_sections_table.sections_geometry.ContainsKey(x.Item1.Item1)))
                        {
                            if (moved_IXs.TryGetValue(r.Item1.Item2, out var ix))
                            {
                                if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(workingFolder, SolverMc.AnalysesInfo.e_type.Section, ai.name, ix, out var org_ai, false))
                                {
                                    var calc_path = Path.Combine(folder, ai.folder, "SeRe", name + "." + r.Item3);

                                    File.Copy(org_ai.filePath, calc_path, true);
                                }
                            }
                        }
                    }
                }

                return cso_res;
            }
        }
    }
}
