/*
 * Loads member sections that were produced by structure modifications. Each analysis info file of
 * type Section is read, its result sections are read from the working folder, and each one is
 * given a free id and index before being returned. The file also splits a member into section
 * parts by adding new nodes and a member refinement. It defines the keys and comparers that
 * identify sections created by a given chain of modifications, the table of member section ids,
 * and the physical properties whose material, viscosity and shrinkage ids modifications can
 * override.
 */
using Newtonsoft.Json;
using SolverMc;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Sections
        {
            public enum e_type
            {
                Mass,
                Weight
            }

            private static List<Section_geometry> LoadCalculatedModifiedMemberSections(Sections sections, string workingFolder, string name)
            {
                List<Section_geometry> mss = new List<Section_geometry>();
                {
                    // The success flag of TryGetInfoFiles is discarded, and the returned list is
                    // used as given.
                    _ = SolverMc.AnalysesInfo.TryGetInfoFiles(workingFolder, out List<SolverMc.AnalysesInfo.AnInfo> ai, SolverMc.AnalysesInfo.e_type.Section, name);
                    Dictionary<int, int> mapped_section_ids = [];
                    // Assumes every info file carries a section number (num.Value).
                    HashSet<int> section_ids = ai.Select(x => x.num.Value).ToHashSet<int>();
                    // Enumerable.Max throws on an empty sequence, so the member section table must
                    // already hold at least one section.
                    int max_mem_sec_id = sections.member_sections_table.sections.Keys.Max();
                    // New ids start above both the table ids and the info numbers, so they cannot
                    // collide with either. Example: table maximum 12 and info numbers {3, 15} make
                    // the first new id 16.
                    if (section_ids?.Count > 0)
                        max_mem_sec_id = Math.Max(max_mem_sec_id, section_ids.Max());
                    // New sections get indices that continue after the last existing member
                    // section, one per section accepted below.
                    int max_ix = sections.member_sections.Count - 1;
                    // Only info files without an error and without a tag are read. Within each,
                    // only references flagged as including objects created by modification, and
                    // whose interpolated id equals the info number, are used.
                    foreach (SolverMc.AnalysesInfo.AnInfo info in ai)
                    {
                        // Reading member sections created by modifications
                        if (!info.error && string.IsNullOrWhiteSpace(info.tag) && info.references != null)
                            foreach (((int interpolated_id, int id, bool includesObjectCreatedByModification, (int section_id, double f)? factor_interpolation), string, string) tra in info.references.Where(x => x.Item1.Item3 && (info.num.Value == x.Item1.Item1)))
                            {
                                int id = -1;
                                // With no interpolation factor, the base section is the info's own
                                // section. With a factor, the interpolated section must already be
                                // registered under (interpolated id, section id, factor),
                                // otherwise loading stops with an exception.
                                if (tra.Item1.factor_interpolation == null) id = info.num.Value;
                                else
                                {
                                    if (!sections.created_mem_secs_geom_interpolation.TryGetValue((tra.Item1.interpolated_id, tra.Item1.factor_interpolation.Value.section_id, tra.Item1.factor_interpolation.Value.f), out (int, bool) _))
                                        throw new Exception($"Section from SeRe SectionInterpolation does not have representation in VelkaData!!!{tra}");
                                    id = tra.Item1.interpolated_id;
                                }
                                MemberSection ms = sections.GetMemberSectionById(id);
                                // The base section must still be a geometry section, because its
                                // geometry is the template for reading the modified result.
                                if (ms is not Section_geometry ssg0)
                                    throw new Exception($"Section that was specified using geometry is now defined differently!!! Id:{id}");
                                // Non-positive ids are skipped, but only after the type check
                                // above has passed.
                                if (id <= 0)
                                    continue;
                                // The reference's second item is the folder, relative to the
                                // working folder, from which the modified section result is read.
                                if (Section_geometry.TryReadResultModifiedSection(ssg0, Path.Combine(workingFolder, tra.Item2), out Section_geometry ssg))
                                {
                                    int id_set = 0;
                                    // If the reference id is already taken in the member section
                                    // table, the section gets the next free id. Its sub-info file
                                    // is then renumbered and copied into the info folder's SeRe
                                    // directory as "{name}.{third item}". id_set keeps the new id
                                    // even when the sub-info cannot be loaded.
                                    if (((IReadOnlyDictionary<int, int>)sections.member_sections_table.sections).ContainsKey(tra.Item1.id))
                                    {
                                        id_set = ++max_mem_sec_id;
                                        if (SolverMc.AnalysesInfo.AnInfo.TryLoadAnInfo(workingFolder, SolverMc.AnalysesInfo.e_type.Section, info.name, tra.Item1.id, out SolverMc.AnalysesInfo.AnInfo section_sub_info, false))
                                        {
                                            section_sub_info.ChangeSectionNumber(id_set);
                                            // Dictionary.Add throws if the same reference id is
                                            // remapped twice in one load.
                                            mapped_section_ids.Add(tra.Item1.id, id_set);
                                            string sub_info_sere = Path.Combine(workingFolder, info.folder, "SeRe", $"{name}.{tra.Item3}");
                                            File.Copy(section_sub_info.filePath, sub_info_sere, true);
                                        }
                                    }
                                    else
                                        id_set = tra.Item1.id;
                                    // The interpolated id, the chosen id and the next free index
                                    // are written into the section read from the result.
                                    ssg.SetIdIx(tra.Item1.interpolated_id, id_set, ++max_ix, true);
                                    // Guid.Parse throws a FormatException if the reference's third
                                    // item is not a GUID string.
                                    ssg.SetGuid(true, Guid.Parse(tra.Item3));
                                    mss.Add(ssg);
                                }
                            }
                    }
                }
                return mss;
            }
            private static List<Section_geometry> LoadCalculatedModifiedMemberSectionsOld(Sections sections, string workingFolder, string name)
            {
                List<Section_geometry> mss = new List<Section_geometry>();
                // For each info file without an error, every top-level subfolder of its
                // SectionModification folder is treated as one result. The folder name must parse
                // as a GUID, and the info's section must be a geometry section, or the cast
                // throws.
                _ = SolverMc.AnalysesInfo.TryGetInfoFiles(workingFolder, out List<SolverMc.AnalysesInfo.AnInfo> ai, SolverMc.AnalysesInfo.e_type.Section, name);
                foreach (SolverMc.AnalysesInfo.AnInfo info in ai)
                {
                    // Reading member sections created by modifications during bisection!!
                    if (!info.error)
                    {
                        string bisDir = Path.Combine(workingFolder, info.folder, SolverMc.Manager.WorkingFolders.SectionModification);
                        if (Directory.Exists(bisDir))
                        {
                            DirectoryInfo bisections = new DirectoryInfo(bisDir);
                            foreach (DirectoryInfo d in bisections.GetDirectories("*", SearchOption.TopDirectoryOnly))
                                if (Section_geometry.TryReadResultModifiedSection((Section_geometry)sections.GetMemberSectionById(info.num.Value), d.FullName, out Section_geometry ssg))
                                {
                                    ssg.SetGuid(true, Guid.Parse(d.Name));
                                    mss.Add(ssg);
                                }
                        }
                    }

                }
                return mss;
            }

            /// <summary>
            /// Splits a member into parts described by sec. The first part starts at the first node
            /// of the member's line with its section_start section. Each part adds a new node for
            /// its end with its section_end section, and each part after the first also adds a new
            /// node for its start.
            /// </summary>
            public MemberSectionParts CreateMemberPartEccentricity(part_section[] sec, int member_id, VelkaData VD)
            {
                MemberSectionParts msp = null;
                List<Node> nodes_i = [];
                List<double> dist_end_i = [];
                List<double> dist_start_mod = [];
                List<MemberSection> sections = [];
                Member m = VD.GetMemberById(member_id);

                for (int i = 0; i < sec.Length; i++)
                {
                    if (i == 0)
                    {
                        // The section ids arrive as numbers and are cast to int for the lookup.
                        sections.Add(VD.sections.GetMemberSectionById((int)sec[i].section_start));
                        nodes_i.Add(VD.nodes.GetNodeById(m.line.node.First().id));
                    }
                    else
                    {
                        dist_start_mod.Add(sec[i].distance_start);
                        // AddNode is taken to append the created node, so the new node is read
                        // back as the last entry of the node list.
                        VD.nodes.AddNode(ref VD, null);
                        nodes_i.Add(VD.nodes.node.Last());
                    }
                    dist_end_i.Add(sec[i].distance_end);
                    sections.Add(VD.sections.GetMemberSectionById((int)sec[i].section_end));
                    VD.nodes.AddNode(ref VD, null);
                    nodes_i.Add(VD.nodes.node.Last());
                }

                // The refinement and the parts object are created only when the three lists have
                // equal length; otherwise null is returned and no refinement is added.
                if (nodes_i.Count == dist_end_i.Count && dist_end_i.Count == sections.Count)
                {
                    List<int?> ids = nodes_i.Select(x => (int?)x.id).ToList();
                    // End distances are passed as percentages, paired with the node ids in the
                    // same order.
                    VD.meshSettings.refinement.AddMemberRefinement(member_id, ids, dist_end_i, distance_type.Percentage);
                    msp = new MemberSectionParts(sections, nodes_i);
                }
                return msp;
            }

            [Serializable()]
            public class ModCreatedSurfSecsKey
            {
                /// <summary>
                /// Identifies, together with a surface section id, the chain of surface
                /// modifications and layer deactivations that produced a section. Order matters,
                /// because the comparer matches items by position.
                /// </summary>
                public List<StructureModification.SurfaceModification> mod = [];
                public List<StructureModification.DeactivationSurfaceSectionLayer> deact = [];
                /// <summary>
                /// Copies the lists of an earlier key, if any, and appends the new modification and
                /// deactivation. This extends a chain without changing the earlier key's own lists.
                /// </summary>
                public ModCreatedSurfSecsKey(ModCreatedSurfSecsKey key, StructureModification.SurfaceModification mod, StructureModification.DeactivationSurfaceSectionLayer deact)
                {
                    if (key != null)
                    {
                        for (int i = 0; i < key.mod.Count; i++)
                        {
                            this.mod.Add(key.mod[i]);
                        }
                        for (int i = 0; i < key.deact.Count; i++)
                        {
                            this.deact.Add(key.deact[i]);
                        }
                    }
                    if (mod != null)
                        this.mod.Add(mod);
                    if (deact != null)
                        this.deact.Add(deact);
                }
                /// <summary>
                /// Appends to this key in place, so a key already stored in a dictionary must not
                /// be changed this way.
                /// </summary>
                public void Add(StructureModification.SurfaceModification mod, StructureModification.DeactivationSurfaceSectionLayer deact)
                {
                    if (mod != null)
                        this.mod.Add(mod);
                    if (deact != null)
                        this.deact.Add(deact);
                }
            }

            [Serializable()]
            public class ModCreatedSurfSecsKeyComparer : IEqualityComparer<(int, ModCreatedSurfSecsKey)>
            {
                /// <summary>
                /// Two keys match when their ids are equal and both lists have the same length and
                /// hold the same object instances in the same order. Equal but distinct
                /// modification objects do not match.
                /// </summary>
                public bool Equals((int, ModCreatedSurfSecsKey) k1, (int, ModCreatedSurfSecsKey) k2)
                {
                    bool match = false;
                    if (k1.Item1 == k2.Item1)
                    {
                        if ((k1.Item2.mod.Count == k2.Item2.mod.Count) && (k1.Item2.deact.Count == k2.Item2.deact.Count))
                        {
                            for (int i = 0; i < k1.Item2.mod.Count; i++)
                            {
                                if (!ReferenceEquals(k1.Item2.mod[i], k2.Item2.mod[i]))
                                {
                                    return false;
                                }
                            }
                            for (int i = 0; i < k1.Item2.deact.Count; i++)
                            {
                                if (!ReferenceEquals(k1.Item2.deact[i], k2.Item2.deact[i]))
                                {
                                    return false;
                                }
                            }
                            match = true;
                        }
                    }
                    return match;
                }

                public int GetHashCode((int, ModCreatedSurfSecsKey) obj)
                {
                    // The hash combines the id with both lists through Functions.CombineHashes.
                    return Functions.CombineHashes(obj.Item1, Functions.CombineHashes(obj.Item2.mod, Functions.CombineHashes(obj.Item2.deact)));
                }
            }

            [Serializable()]
            public class ModCreatedMemberSecsKey
            {
                /// <summary>
                /// Holds the position in mod of the last section swap recorded by the constructor;
                /// null when none was recorded.
                /// </summary>
                public int? swap_ix = null;
                public List<StructureModification.MemberModification_base> mod = new List<StructureModification.MemberModification_base>();
                public List<StructureModification.DeactivationMemberSectionPhysicalPart> deact = new List<StructureModification.DeactivationMemberSectionPhysicalPart>();
                /// <summary>
                /// Copies an earlier key's lists and carries over the position of its last section
                /// swap. A new swap modification is appended at index Count and becomes the
                /// recorded swap.
                /// </summary>
                public ModCreatedMemberSecsKey(ModCreatedMemberSecsKey key, StructureModification.MemberModification_base mod, StructureModification.DeactivationMemberSectionPhysicalPart deact)
                {
                    if (key != null)
                    {
                        for (int i = 0; i < key.mod.Count; i++)
                        {
                            this.mod.Add(key.mod[i]);
                            if ((key.mod[i] is StructureModification.MemberModificationSectionSwap) && key.mod[i] != null)
                                swap_ix = this.mod.Count - 1;
                        }
                        for (int i = 0; i < key.deact.Count; i++)
                        {
                            this.deact.Add(key.deact[i]);
                        }
                    }
                    if (mod != null)
                    {
                        if ((mod is StructureModification.MemberModificationSectionSwap) && mod != null)
                            swap_ix = this.mod.Count;
                        this.mod.Add(mod);
                    }
                    if (deact != null)
                        this.deact.Add(deact);
                }

                public void Add(StructureModification.MemberModification_base mod, StructureModification.DeactivationMemberSectionPhysicalPart deact)
                {
                    if (mod != null)
                        this.mod.Add(mod);
                    if (deact != null)
                        this.deact.Add(deact);
                }

                public bool ContainsSectionSwap()
                {
                    return this.swap_ix.HasValue;
                }

                public bool TryGetSectionSwap(out StructureModification.MemberModificationSectionSwap ss)
                {
                    ss = null;
                    if (this.swap_ix.HasValue)
                    {
                        // The element at swap_ix is cast to a section swap, so the list must not
                        // be reordered after the constructor has run.
                        ss = (StructureModification.MemberModificationSectionSwap)this.mod[this.swap_ix.Value];
                    }
                    return this.swap_ix.HasValue;
                }
            }

            [Serializable()]
            public class ModCreatedMemberSecsKeyComparer : IEqualityComparer<(int, (int, double)?, ModCreatedMemberSecsKey)>
            {
                /// <summary>
                /// Like the surface comparer, but the optional (section id, factor) interpolation
                /// must also be equal. Two nulls are equal, while null and a value are not.
                /// </summary>
                public bool Equals((int, (int, double)?, ModCreatedMemberSecsKey) k1, (int, (int, double)?, ModCreatedMemberSecsKey) k2)
                {
                    bool match = false;
                    if (k1.Item1 == k2.Item1 && k1.Item2 == k2.Item2)
                    {
                        if ((k1.Item3.mod.Count == k2.Item3.mod.Count) && (k1.Item3.deact.Count == k2.Item3.deact.Count))
                        {
                            for (int i = 0; i < k1.Item3.mod.Count; i++)
                            {
                                if (!ReferenceEquals(k1.Item3.mod[i], k2.Item3.mod[i]))
                                {
                                    return false;
                                }
                            }
                            for (int i = 0; i < k1.Item3.deact.Count; i++)
                            {
                                if (!ReferenceEquals(k1.Item3.deact[i], k2.Item3.deact[i]))
                                {
                                    return false;
                                }
                            }
                            match = true;
                        }
                    }
                    return match;
                }

                public int GetHashCode((int, (int, double)?, ModCreatedMemberSecsKey) obj)
                {
                    // The interpolation part is left out of the hash, so keys that differ only in
                    // it share a hash and are told apart by Equals.
                    return Functions.CombineHashes(obj.Item1, Functions.CombineHashes(obj.Item3.mod, Functions.CombineHashes(obj.Item3.deact)));
                }
            }

            [Serializable()]
            public class MemberSectionTable
            {
                /// <summary>
                /// Keys are member section ids. The loader above takes their maximum and checks
                /// them to find free ids.
                /// </summary>
                public Dictionary<int, int> sections { get; set; } = [];
                public Dictionary<int, int> sections_geometry { get; set; } = [];
                public Dictionary<int, List<int>> sections_children { get; set; } = [];
            }

            [Serializable()]
            public class PhysicalProperties
            {
                private int material_id { get; set; }
                private int? viscosity_id { get; set; }
                private int? shrinkage_id { get; set; }
                private int? relaxation_id { get; set; }
                public PhysicalProperties(int material_id, int? viscosity_id = null, int? shrinkage_id = null, int? relaxation_id = null)
                {
                    this.material_id = material_id;
                    this.viscosity_id = viscosity_id;
                    this.shrinkage_id = shrinkage_id;
                    this.relaxation_id = relaxation_id;
                }

                /// <summary>
                /// Each tuple is (material, viscosity, shrinkage). The last tuple with a positive
                /// material sets the material. For viscosity and shrinkage, the last tuple whose
                /// value is null or positive wins, and a winning null clears the id. Example:
                /// [(5,2,null),(0,7,3),(-1,-1,-1)] gives material 5, viscosity 7 and shrinkage 3.
                /// </summary>
                public void Modify(List<(int, int?, int?)>? mod)
                {
                    if (mod?.Count > 0)
                    {
                        int ix = (mod).FindLastIndex(x => x.Item1 > 0);
                        if (ix > -1) SetMaterial(mod[ix].Item1);
                        ix = (mod).FindLastIndex(x => x.Item2.HasValue == false || x.Item2.Value > 0);
                        if (ix > -1) SetViscosity(mod[ix].Item2);
                        ix = (mod).FindLastIndex(x => x.Item3.HasValue == false || x.Item3.Value > 0);
                        if (ix > -1) SetShrinkage(mod[ix].Item3);
                    }
                }

                public void SetMaterial(int material_id)
                {
                    this.material_id = material_id;
                }
                public int GetMaterialId()
                {
                    return material_id;
                }
                public void SetViscosity(int? viscosity_id)
                {
                    this.viscosity_id = viscosity_id;
                }
                public void SetViscosity(int viscosity_id)
                {
                    this.viscosity_id = viscosity_id;
                }
                public int? GetViscosityId() { return this.viscosity_id; }
                /// <summary>The shrinkage id whether or not the analysis is time dependent.</summary>
                public int? GetShrinkageIdAlways() => shrinkage_id;
                public void SetRelaxation(int? relaxation_id)
                {
                    this.relaxation_id = relaxation_id;
                }
                public int? GetRelaxationId() { return this.relaxation_id; }
                public void SetShrinkage(int shrinkage_id)
                {
                    this.shrinkage_id = shrinkage_id;
                }
                public void SetShrinkage(int? shrinkage_id)
                {
                    this.shrinkage_id = shrinkage_id;
                }
                public void SetAllProperties(int material_id, int? viscosity_id, int? shrinkage_id)
                {
                    this.material_id = material_id;
                    this.viscosity_id = viscosity_id;
                    this.shrinkage_id = shrinkage_id;
                }
                /// <summary>
                /// Without time-dependent data no shrinkage applies and null is returned; otherwise
                /// the stored id is returned.
                /// </summary>
                public int? GetShrinkageId(TimeDependent? td, int master_entity_dimension = 0)
                {
                    if (td == null) return null;
                    return shrinkage_id;
                }
                public void Modify(List<StructureModification.SurfaceModification> m, Materials materials, int? layer = null, TimeDependent? td = null, (double, double, double, double)? sectionData = null)
                {
                    if (m != null)
                    {
                        // Only the first modification that has a bisection factor changes the
                        // material. The material id is replaced by the one that
                        // ModifyMaterialLambda returns for that factor and the current material.
                        int t = m.FindIndex(x => x.factor_bisection.HasValue);
                        if (t > -1)
                        {
                            SetMaterial(materials.ModifyMaterialLambda(m[t].factor_bisection.Value.Item1, material_id));
                        }
                        // Rheological times apply only when a shrinkage id is set. A time entry
                        // with layer -1 matches every layer, and a call without a layer accepts
                        // any entry.
                        if (shrinkage_id.HasValue && m.Any(x => x.rheological_time?.Any(a => layer.HasValue == false || a.Item1 == -1 || a.Item1 == layer.Value) == true))
                        {
                            List<(int, long)> rt = StructureModification.SurfaceModification.MergeSurfaceModifications(m).rheological_time;
                            if (layer.HasValue == false)
                            {
                                // Without a layer, the merged modifications must hold at most one
                                // rheological time entry.
                                if (rt.Count > 1) throw new Exception("Problem with rheological data modification.");
                            }
                            (int, long) rt_mod = default;
                            // With a layer, First throws if no merged entry matches that layer or
                            // -1. Without a layer, an empty merged list makes rt[0] throw.
                            if (layer.HasValue == true)
                                rt_mod = rt.First(x => x.Item1 == -1 || x.Item1 == layer.Value);
                            else
                                rt_mod = rt[0];
                            if (td != null && GetMaterial(materials).concrete.HasValue && sectionData.HasValue)
                            {
                                (double, double, double, double) sd = sectionData.Value;
                            }
                        }
                    }
                }

                /// <summary>
                /// Looks up the material by the stored id; the overload below takes it from the
                /// VelkaData's materials.
                /// </summary>
                public Material GetMaterial(Materials materials)
                {
                    return materials.GetMaterialById(material_id);
                }

                public Material GetMaterial(VelkaData vd)
                {
                    return vd.materials.GetMaterialById(material_id);
                }
            }

            [Serializable()]
            public class MemberSectionParts
            {
                public List<MemberSection> section { get; private set; }
                public List<Node> node { get; private set; }
                /// <summary>
                /// Keeps the lists that are passed in rather than copies, so later changes to them
                /// show through here.
                /// </summary>
                public MemberSectionParts(List<MemberSection> section, List<Node> node)
                {
                    this.section = section;
                    this.node = node;
                }
            }
        }
    }
}
