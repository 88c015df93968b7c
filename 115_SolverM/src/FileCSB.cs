/*
 * Builds a binary CSB image of cross-section geometry and the materials it uses, and hands the
 * bytes to SolverMc.FilesMy under a given name. TryCreateCSB turns each used geometry-based member
 * section into a MemberSection. TryWriteCSB serializes those sections into a MemoryStream in this
 * order: a fixed header with three offset placeholders; per section, the node, initial-strain,
 * physical-node, physical-line and physical-surface blocks and then a section header; then the
 * member-section table, material records, material table and summation table. At the end it seeks
 * back to byte 20 and fills in the three offsets. Node and line references are written as 1-based
 * positions assigned while the node and line blocks are written, so those blocks must come before
 * any block that refers to them. Materials are collected on first reference into a per-call
 * dictionary, and their records are written only after every section, once each material's index
 * is fixed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    /// <summary>
    /// Binary file [*.CSB]
    /// </summary>
    public class FileCSB
    {
        /// <summary>
        /// Position of the summation table in the last image written from this instance.
        /// TryWriteCSB first writes the current value at bytes 20 to 27 as a placeholder, then sets
        /// the real position and overwrites those bytes at the end.
        /// </summary>
        private long offset_summation_table;
        /// <summary>
        /// Position of the material header table; its placeholder occupies bytes 28 to 35 and is
        /// overwritten the same way at the end of the write.
        /// </summary>
        private long offset_header_materials;
        /// <summary>
        /// Position of the member-section table; its placeholder occupies bytes 36 to 43 and is the
        /// last of the three offsets overwritten.
        /// </summary>
        private long offset_header_member_sections;

        /// <summary>
        /// While true, the writer emits VERSION_FILE_WITH_RELAXATION as the file version and adds
        /// one relaxation-id int to every physical node, line and surface record. The version
        /// number and that extra field are switched together by this one flag.
        /// </summary>
        private static readonly bool WRITE_RELAXATION_ID_TO_CSB = true;
        /// <summary>
        /// Version written in place of Header.version_file whenever relaxation ids are written.
        /// </summary>
        private const int VERSION_FILE_WITH_RELAXATION = 20260623;

        /// <summary>
        /// Leaves fileCSB null when the geometry table is empty or when none of its sections is
        /// used by the members and finite elements, and the writer then adds no file. Otherwise
        /// each used entry becomes a MemberSection keyed by the section's id. The table's value
        /// serves as the index into member_sections. An indexed entry that is not a
        /// Section_geometry throws NotImplementedException.
        /// </summary>
        public static void TryCreateCSB(VelkaData VD, VelkaData.FiniteElementData finiteElementData, out FileCSB fileCSB)
        {
            fileCSB = null;
            if (VD.sections.member_sections_table.sections_geometry.Count > 0)
            {
                // Ids of sections referenced by members or finite elements. Membership is tested
                // against member_sections[...].id, not against the table key.
                HashSet<int> used_member_sections = VD.sections.GetUsedMemberSections(VD.members, finiteElementData);    // used member sections
                if (used_member_sections.Count > 0)
                {
                    fileCSB = new FileCSB();
                    foreach (var e in VD.sections.member_sections_table.sections_geometry)
                    {
                        if (used_member_sections.Contains(VD.sections.member_sections[e.Value].id))
                        {
                            if (VD.sections.member_sections[e.Value] is VelkaData.Section_geometry section_geometry)
                            {
                                // Built without physical_properties, so the MemberSection shares
                                // the section's own physical lists instead of narrowed clones.
                                MemberSection memberSection = MemberSection.CreateMemberSection(section_geometry, section_geometry.mesh);
                                // Dictionary.Add throws if two table entries lead to sections with
                                // the same id.
                                fileCSB.section.Add(section_geometry.id, memberSection);
                            }
                            else
                            {
                                throw new NotImplementedException("Wrong create file *.CSB!");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write all file to [*.CSB]
        /// </summary>
        public static void TryWriteCSB(Dictionary<(int, int?), int> list_material_viscosity_id, VelkaData VD, SolverMc.FilesMy input, string name_csb, FileCSB fileCSB, bool visco_analysis)
        {
            // list_material_viscosity_id is passed by ref into
            // FilePNL_INB.Materials.TakeOrAddMaterialId, together with the material id, the
            // viscosity id and visco_analysis. The id it returns keys this file's material list. A
            // null fileCSB, or one with no sections, returns before anything is written or added
            // to input.
            Local_Analysis local_Analysis;
            // The struct has a single field, so this assignment alone makes the local definitely
            // assigned before it is passed by ref.
            local_Analysis.visco_analysis = visco_analysis;

            // create file - exception
            try
            {
                // return do not write empty file with 0
                if (fileCSB == null)
                {
                    return;
                }
                if (fileCSB.section.Count == 0)
                {
                    return;
                }

                // materials and fiber
                VelkaData.Materials materials = VD.materials;
                // Nullable: only the value true selects the fiber variants in the material loop;
                // false and null behave alike.
                bool? fiber = VD.sections.fiber;

                // header position
                List<long> offset_header_member_section = new List<long>();
                // Start position of each material record, one per record written. Index ^1 is
                // always the record just started.
                List<long> offset_materials = new List<long>();

                // data
                int n_member_section = 0;
                // Running totals over all sections for the summation table. They count nodes,
                // initial strains, node references of physical nodes, individual lines of physical
                // lines, and individual surfaces.
                int n_node = 0;
                int n_initial_strain = 0;
                int n_node_physical_node = 0;
                int n_line_physical_line = 0;
                int n_physical_surface = 0;

                // local data
                Local_Create local_Create = new Local_Create();
                // Collects MaterialHeader entries keyed by material id across every section of
                // this write. A material shared by several sections therefore gets one record and
                // one index.
                local_Create.material_list = new Dictionary<int, MaterialHeader>();
                // Section keys in write order, kept parallel to offset_header_member_section so
                // the member-section table can pair each key with its header offset.
                List<int> section_id_list = new List<int>();

                // section id
                int section_id = 1;

                // material name for number of state values
                string name = string.Empty;

                // MemoryStream
                using (MemoryStream ms = new MemoryStream())
                using (BinaryWriter w = new BinaryWriter(ms))
                {
                    // The header is an 8-byte file type, a 4-byte version and an 8-byte data-block
                    // offset, 20 bytes in total. The three offset longs that follow therefore
                    // start at byte 20, the position used by the final Seek.
                    w.Write(fileCSB.header.file_type);
                    w.Write(WRITE_RELAXATION_ID_TO_CSB ? VERSION_FILE_WITH_RELAXATION : fileCSB.header.version_file);
                    w.Write(fileCSB.header.offset_header_data_block);
                    // These hold whatever this instance kept from an earlier write, or 0, and are
                    // overwritten once the real positions are known.
                    w.Write(fileCSB.offset_summation_table);
                    w.Write(fileCSB.offset_header_materials);
                    w.Write(fileCSB.offset_header_member_sections);

                    // Sections are written in ascending key order, so the output does not depend
                    // on dictionary enumeration order.
                    foreach (var entry in fileCSB.section.OrderBy(x => x.Key))
                    {
                        long offset_nodes = 0;
                        long offset_initial_strains = 0;
                        long offset_physical_nodes = 0;
                        long offset_physical_lines = 0;
                        long offset_physical_surfaces = 0;

                        // Maps a node id to its 1-based position in this section's node block.
                        // Every later node reference in this section is written through this map.
                        Dictionary<int, int> node_list = new Dictionary<int, int>();
                        // Maps a line id to its 1-based position among this section's
                        // physical-line records. It is filled in the line block before the surface
                        // block reads it.
                        Dictionary<int, int> line_list = new Dictionary<int, int>();

                        n_member_section++;

                        section_id_list.Add(entry.Key);

                        //offset of member section
                        offset_nodes = ms.Position;
                        // Count placeholder: the real node count is known only after the loop.
                        int count = 0;
                        long offset_count = ms.Position;
                        w.Write(count);

                        // Each node record is the id followed by x and y as doubles; any further
                        // coordinates are not written. For example, the third node written gets
                        // position 3 in node_list.
                        foreach (var s in entry.Value.nodes.OrderBy(x => x.Key))
                        {
                            w.Write(s.Key);

                            w.Write((double)s.Value[0]);
                            w.Write((double)s.Value[1]);

                            count++;
                            // Keys come from a dictionary and are unique, so this Add cannot
                            // collide.
                            node_list.Add(s.Key, count);
                        }
                        // WriteToPos is given the placeholder's position and the final count.
                        SolverMc.Functions.WriteToPos(w, offset_count, count);

                        n_node += count;

                        // Write initial strain
                        offset_initial_strains = ms.Position;
                        // Each initial-strain record is the id followed by eps_x, kappa_y and
                        // kappa_z as doubles.
                        w.Write(entry.Value.initial_strains.Count);
                        for (int i = 0; i < entry.Value.initial_strains.Count; i++)
                        {
                            w.Write(entry.Value.initial_strains[i].id);

                            w.Write((double)entry.Value.initial_strains[i].eps_x);
                            w.Write((double)entry.Value.initial_strains[i].kappa_y);
                            w.Write((double)entry.Value.initial_strains[i].kappa_z);

                            n_initial_strain++;
                        }

                        // Write physical node
                        offset_physical_nodes = ms.Position;
                        // Each physical-node record holds: id, deactivation flag, 1-based material
                        // index, relaxation id when enabled, initial-strain reference and area.
                        // The node lists of all physical nodes follow only after all of these
                        // records.
                        w.Write(entry.Value.physical_nodes.Count);
                        for (int i = 0; i < entry.Value.physical_nodes.Count; i++)
                        {
                            w.Write(entry.Value.physical_nodes[i].id);

                            bool dec = false;
                            if (entry.Value.deactivation != null)
                                dec = entry.Value.deactivation.nodes.Any(x => x == entry.Value.physical_nodes[i].id);
                            // bool.GetHashCode returns 1 for true and 0 for false, so the flag is
                            // written as an int. It is 1 when the physical node's id is in the
                            // section's deactivation node list and 0 when there is no deactivation
                            // object.
                            w.Write(dec.GetHashCode());

                            // The id returned by TakeOrAddMaterialId keys the local material list,
                            // and the value written is that material's 1-based index in this file.
                            // For example, the first distinct material met in the write gets 1,
                            // and later references to it also get 1.
                            w.Write(TakeOrAddMaterialToDictionaryGetIndex(
                                FilePNL_INB.Materials.TakeOrAddMaterialId(entry.Value.physical_nodes[i].physical_properties.GetMaterialId(), entry.Value.physical_nodes[i].physical_properties.GetViscosityId(), visco_analysis, ref list_material_viscosity_id),
                                (entry.Value.physical_nodes[i].physical_properties.GetMaterial(VD)).ix,
                                entry.Value.physical_nodes[i].physical_properties.GetViscosityId(),
                                ref local_Analysis,
                                ref local_Create));

                            // A null relaxation id is written as 0.
                            if (WRITE_RELAXATION_ID_TO_CSB) w.Write(entry.Value.physical_nodes[i].physical_properties.GetRelaxationId() ?? 0);
                            if (entry.Value.physical_nodes[i].initial_strain != null)
                            {
                                // ix is shifted by one so that 0 can stand for no initial strain;
                                // ix 0 is written as 1.
                                w.Write(entry.Value.physical_nodes[i].initial_strain.ix + 1);
                            }
                            else
                            {
                                w.Write(0);
                            }

                            w.Write((double)entry.Value.physical_nodes[i].area);
                        }
                        // Second pass: for each physical node, its node count followed by its node
                        // positions.
                        for (int i = 0; i < entry.Value.physical_nodes.Count; i++)
                        {
                            w.Write(entry.Value.physical_nodes[i].nodes.Count);
                            List<int> pom = new List<int>();
                            for (int j = 0; j < entry.Value.physical_nodes[i].nodes.Count; j++)
                            {
                                // A node id that is not in this section's node dictionary yields 0
                                // from TryGetValue.
                                node_list.TryGetValue(entry.Value.physical_nodes[i].nodes[j].id, out var val1);
                                pom.Add(val1);
                                n_node_physical_node++;
                            }
                            // Positions are sorted in ascending order before writing. For example,
                            // nodes mapped to 4, 1 and 3 are written as 1, 3, 4.
                            pom.Sort();
                            SolverMc.Functions.Write(w, pom);
                        }


                        // Write physical line
                        offset_physical_lines = ms.Position;
                        // Counts individual lines, not physical lines: two physical lines holding
                        // 3 and 2 lines give a count of 5 records.
                        w.Write(entry.Value.physical_lines.Sum(x => x.lines.Count));
                        // Lines get consecutive positions across all physical lines of the
                        // section, starting at 1.
                        int line_new_id = 1;
                        for (int i = 0; i < entry.Value.physical_lines.Count; i++)
                        {
                            for (int j = 0; j < entry.Value.physical_lines[i].lines.Count; j++)
                            {
                                w.Write(entry.Value.physical_lines[i].lines[j].id);
                                // Add throws if the same line id occurs twice among this section's
                                // physical lines; the catch below wraps that exception.
                                line_list.Add(entry.Value.physical_lines[i].lines[j].id, line_new_id++);

                                bool dec = false;
                                if (entry.Value.deactivation != null)
                                    dec = entry.Value.deactivation.lines.Any(x => x == entry.Value.physical_lines[i].lines[j].id);
                                // Same encoding as for nodes: 1 when the line id is in the
                                // deactivation line list.
                                w.Write(dec.GetHashCode());

                                w.Write(TakeOrAddMaterialToDictionaryGetIndex(
                                    FilePNL_INB.Materials.TakeOrAddMaterialId(entry.Value.physical_lines[i].physical_properties.GetMaterialId(), entry.Value.physical_lines[i].physical_properties.GetViscosityId(), visco_analysis, ref list_material_viscosity_id),
                                    (entry.Value.physical_lines[i].physical_properties.GetMaterial(VD)).ix,
                                    entry.Value.physical_lines[i].physical_properties.GetViscosityId(),
                                    ref local_Analysis,
                                    ref local_Create));

                                if (WRITE_RELAXATION_ID_TO_CSB) w.Write(entry.Value.physical_lines[i].physical_properties.GetRelaxationId() ?? 0);
                                if (entry.Value.physical_lines[i].initial_strain != null)
                                {
                                    w.Write(entry.Value.physical_lines[i].initial_strain.ix + 1);
                                }
                                else
                                {
                                    w.Write(0);
                                }

                                // Line records end with thickness, where node records end with
                                // area.
                                w.Write((double)entry.Value.physical_lines[i].thickness);
                            }
                        }

                        // Second pass: each line's node count and node positions, kept in the
                        // line's own node order rather than sorted.
                        for (int i = 0; i < entry.Value.physical_lines.Count; i++)
                        {
                            for (int j = 0; j < entry.Value.physical_lines[i].lines.Count; j++)
                            {
                                w.Write(entry.Value.physical_lines[i].lines[j].node.Count);
                                for (int k = 0; k < entry.Value.physical_lines[i].lines[j].node.Count; k++)
                                {
                                    // Missing node ids are written as 0.
                                    node_list.TryGetValue(entry.Value.physical_lines[i].lines[j].node[k].id, out var val2); w.Write(val2);
                                }
                                n_line_physical_line++;
                            }
                        }

                        // Reused to count individual surface records, for the count written back
                        // after the surface blocks.
                        count = 0;
                        // Write physical surfaces
                        offset_physical_surfaces = ms.Position; //cluster
                        // This placeholder holds the number of physical surfaces. It is
                        // overwritten below with the number of individual surface records.
                        w.Write(entry.Value.physical_surfaces.Count);
                        for (int i = 0; i < entry.Value.physical_surfaces.Count; i++)
                        {
                            for (int j = 0; j < entry.Value.physical_surfaces[i].surfaces.Count; j++)
                            {
                                // Surface records hold: id, deactivation flag, material index,
                                // relaxation id when enabled and initial-strain reference. Unlike
                                // node and line records, they have no trailing double.
                                w.Write(entry.Value.physical_surfaces[i].surfaces[j].id);

                                bool dec = false;
                                if (entry.Value.deactivation != null)
                                    dec = entry.Value.deactivation.surfaces.Any(x => x == entry.Value.physical_surfaces[i].surfaces[j].id);
                                w.Write(dec.GetHashCode());

                                w.Write(TakeOrAddMaterialToDictionaryGetIndex(
                                    FilePNL_INB.Materials.TakeOrAddMaterialId(entry.Value.physical_surfaces[i].physical_properties.GetMaterialId(), entry.Value.physical_surfaces[i].physical_properties.GetViscosityId(), visco_analysis, ref list_material_viscosity_id),
                                    (entry.Value.physical_surfaces[i].physical_properties.GetMaterial(VD)).ix,
                                    entry.Value.physical_surfaces[i].physical_properties.GetViscosityId(),
                                    ref local_Analysis,
                                    ref local_Create));

                                if (WRITE_RELAXATION_ID_TO_CSB) w.Write(entry.Value.physical_surfaces[i].physical_properties.GetRelaxationId() ?? 0);
                                if (entry.Value.physical_surfaces[i].initial_strain != null)
                                {
                                    w.Write(entry.Value.physical_surfaces[i].initial_strain.ix + 1);
                                }
                                else
                                {
                                    w.Write(0);
                                }

                                count++;
                            }
                        }

                        // Second pass, per surface: the boundary node loop with its openings, then
                        // integrated nodes, then integrated lines.
                        for (int i = 0; i < entry.Value.physical_surfaces.Count; i++)
                        {
                            for (int j = 0; j < entry.Value.physical_surfaces[i].surfaces.Count; j++)
                            {
                                List<int> boundary_time = null;
                                List<int> node_in_line_list = new List<int>();
                                List<List<int>> opening = new List<List<int>>();

                                // local_Create.n records the number of outer boundary lines.
                                local_Create.n = entry.Value.physical_surfaces[i].surfaces[j].geometry.lines.Count;
                                for (int k = 0; k < entry.Value.physical_surfaces[i].surfaces[j].geometry.lines.Count; k++)
                                {
                                    int line_id = entry.Value.physical_surfaces[i].surfaces[j].geometry.lines[k].id;
                                    // The line type is looked up through the boundary line's ix in
                                    // the section's line list, not on the boundary line object
                                    // itself.
                                    if (entry.Value.lines.line[entry.Value.physical_surfaces[i].surfaces[j].geometry.lines[k].ix] is VelkaData.Straight_line)
                                    {
                                        // A straight line contributes only its end nodes. After
                                        // the first line, the pair is flipped when it does not
                                        // start at the loop's current last node. The first line
                                        // adds both ends; later lines add only the far end.
                                        // Example: lines (5,7) then (9,7) give 5, 7; the pair 9,7
                                        // is flipped to 7,9, and 9 is added to give 5, 7, 9.
                                        boundary_time = new List<int>() { entry.Value.physical_surfaces[i].surfaces[j].geometry.lines[k].node.First().id, entry.Value.physical_surfaces[i].surfaces[j].geometry.lines[k].node.Last().id };
                                        if (k != 0 && node_in_line_list.Last() != boundary_time[0]) boundary_time.Reverse();
                                        if (k == 0) node_in_line_list.Add(boundary_time.First());
                                        node_in_line_list.Add(boundary_time.Last());
                                    }
                                    else
                                    {
                                        // Other lines contribute every mesh node on them, flipped
                                        // by the same rule. All of those nodes are appended, so
                                        // the junction with the previous line appears twice in the
                                        // list.
                                        boundary_time = entry.Value.mesh.lin.GetNodesOnLine(line_id);
                                        if (k != 0 && node_in_line_list.Last() != boundary_time[0]) boundary_time.Reverse();
                                        for (int l = 0; l < boundary_time.Count; l++)
                                        {
                                            node_in_line_list.Add(boundary_time[l]);
                                        }
                                    }
                                }
                                // When the check reports the outer loop as clockwise, the loop is
                                // reversed. The written orientation then does not depend on how
                                // the boundary lines were stored.
                                if (VelkaData.Mesh.IsClockwiseInPlaneByNodes(entry.Value.mesh, node_in_line_list))
                                {
                                    node_in_line_list.Reverse();
                                }

                                // Openings are built with reverse_list true, which blocks the
                                // clockwise reversal inside CreateSortedNodeListFromLinesObject.
                                // Each opening therefore keeps its chained order.
                                for (int k = 0; k < entry.Value.physical_surfaces[i].surfaces[j].geometry.openings.Count; k++)
                                {
                                    opening.Add(CreateSortedNodeListFromLinesObject(entry.Value.physical_surfaces[i].surfaces[j].geometry.openings[k].lines, entry.Value.lines.line, entry.Value.mesh, true, ref local_Create));
                                }

                                for (int k = 0; k < opening.Count; k++)
                                {
                                    for (int l = 0; l < opening[k].Count; l++)
                                    {
                                        node_in_line_list.Add(opening[k][l]);
                                    }
                                    // After each opening, the loop's first node (the start of the
                                    // outer boundary) is appended again. Example: outer boundary
                                    // 1, 2, 3, 4 and one opening 7, 8, 9 give 1, 2, 3, 4, 7, 8, 9,
                                    // 1.
                                    node_in_line_list.Add(node_in_line_list.First());
                                }

                                w.Write(node_in_line_list.Count);
                                for (int l = 0; l < node_in_line_list.Count; l++)
                                {
                                    // Written as node positions; ids not present in this section
                                    // become 0.
                                    node_list.TryGetValue(node_in_line_list[l], out int nod);
                                    w.Write(nod);
                                }

                                // One count covers both integrated node lists. The positions of
                                // the first list are written before those of the independent list.
                                w.Write(entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_nodes.Count + entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_nodes_independent.Count);
                                for (int k = 0; k < entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_nodes.Count; k++)
                                {
                                    node_list.TryGetValue(entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_nodes[k], out int nod);
                                    w.Write(nod);
                                }
                                for (int k = 0; k < entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_nodes_independent.Count; k++)
                                {
                                    node_list.TryGetValue(entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_nodes_independent[k], out int nod);
                                    w.Write(nod);
                                }
                                // Integrated lines are mapped through line_list, which holds only
                                // lines of this section's physical lines; any other line is
                                // written as 0. The physical-line block must therefore be written
                                // before the surface block.
                                w.Write(entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_lines.Count);
                                for (int k = 0; k < entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_lines.Count; k++)
                                {
                                    line_list.TryGetValue(entry.Value.physical_surfaces[i].surfaces[j].geometry.integrated_lines[k], out int nod);
                                    w.Write(nod);
                                }

                                n_physical_surface++;
                            }
                        }

                        // Seeks back to the surface-count placeholder and overwrites it, then
                        // returns to the end. BinaryWriter.Seek takes an int offset, hence the
                        // cast.
                        w.Seek((int)offset_physical_surfaces, SeekOrigin.Begin);
                        // count is the number of individual surfaces: two physical surfaces
                        // holding 1 and 3 surfaces give 4.
                        w.Write(count);
                        w.Seek(0, SeekOrigin.End);

                        // The section header is written after its data, so all five block offsets
                        // are already known. Its own position goes into the member-section table.
                        offset_header_member_section.Add(ms.Position);
                        w.Write(entry.Key);
                        // section_id is not changed anywhere in this method, so every section
                        // header carries 1.
                        w.Write(section_id);
                        w.Write(offset_nodes);
                        w.Write(offset_initial_strains);
                        w.Write(offset_physical_nodes);
                        w.Write(offset_physical_lines);
                        w.Write(offset_physical_surfaces);
                    }

                    // Member-section table: a count, then (section key, header offset) pairs in
                    // the same ascending key order the sections were written in.
                    fileCSB.offset_header_member_sections = ms.Position; //member_offset_list
                    w.Write(offset_header_member_section.Count);
                    for (int i = 0; i < offset_header_member_section.Count; i++)
                    {
                        w.Write(section_id_list[i]);
                        w.Write(offset_header_member_section[i]);
                    }

                    // materials
                    foreach (var e in local_Create.material_list.Values)
                    {
                        // Runs after all sections, so the list already holds every material
                        // referenced by any node, line or surface. tmp is the material's linear
                        // type cast to int, except that Linear is forced to 1.
                        int tmp = (int)materials.material[e.material_ix].linear_type;
                        if (materials.material[e.material_ix].linear_type == VelkaData.Material.e_linear_type.Linear)
                        {
                            tmp = 1;
                        }


                        // Each case records where its record starts and passes the dll function
                        // type (num) and the state-value count (size) to SetData. It then writes
                        // id, 1, linear type, function flag, E, G, mi, specific weight and alfa,
                        // followed by a tail that depends on the case.
                        switch (materials.material[e.material_ix])
                        {
                            case VelkaData.Material_isotropic_reinforcement M:
                                {
                                    offset_materials.Add(ms.Position);
                                    int fun, fun_num = 1, visco_num_param = 0;

                                    // fun always ends as 1 for reinforcement.
                                    fun = 0; fun = fun_num;

                                    // variables holds the linear type, the function flag, a third
                                    // flag and the viscosity size. When a viscosity applies,
                                    // visco_name_e_size fills index 3 through its out parameter.
                                    int[] variables = new int[] { tmp, fun, visco_num_param, 0 };
                                    int num = 2;
                                    // name is shared by the whole material loop. It starts empty,
                                    // and once visco_name_e_size sets it for one material, the
                                    // same string is also passed to later NumberStateValue calls.
                                    int size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);

                                    // visco param
                                    if (visco_analysis && e.visco_id != null)
                                    {
                                        // Reached only in a visco analysis when the header has a
                                        // viscosity id. num becomes 2, and size is recomputed with
                                        // the visco type name and chain size.
                                        int visco_num = 2;
                                        var visco_param = materials.materialViscoParameters.GetMaterialViscoParameterById((int)e.visco_id);
                                        num = visco_num;
                                        visco_name_e_size(visco_param, ref name, out variables[3]);
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                    }

                                    // ms.Position still equals the offset just added, since
                                    // nothing has been written in between.
                                    e.SetData(ms.Position, num, size);

                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(fun);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    // Reinforcement and plastic records end with the material's
                                    // own diagram: a point count, then x and y pairs as doubles.
                                    w.Write(M.diagram.nodes.Count);
                                    for (int i = 0; i < M.diagram.nodes.Count; i++)
                                    {
                                        w.Write((double)M.diagram.nodes[i].x);
                                        w.Write((double)M.diagram.nodes[i].y);
                                    }


                                    break;
                                }


                            case VelkaData.Material_isotropic_plastic M:
                                {
                                    offset_materials.Add(ms.Position);

                                    int temp_fun;

                                    //fun
                                    temp_fun = 0;
                                    // Elastic maps to 0 and Ideal_plastic to 1; any other behavior
                                    // keeps 0.
                                    switch (M.behavior)
                                    {
                                        case VelkaData.Material.e_nonlinear_behavior.Elastic:
                                            temp_fun = 0;
                                            break;
                                        case VelkaData.Material.e_nonlinear_behavior.Ideal_plastic:
                                            temp_fun = 1;
                                            break;
                                    }

                                    int temp_damage = 0;
                                    // The damage flag becomes the third entry of variables.
                                    if (M.damage == true)
                                        temp_damage = 1;

                                    int[] variables = new int[] { tmp, temp_fun, temp_damage, 0 };

                                    // num is 2 for fiber sections and 1 otherwise; a null fiber
                                    // counts as not fiber.
                                    int num = fiber == true ? 2 : 1;
                                    // size stays 0 when there is no viscosity, no tension
                                    // stiffening and no fiber.
                                    int size = 0;
                                    #region visco
                                    if (visco_analysis && e.visco_id != null)
                                    {
                                        int visco_num = 2;
                                        var visco_param = materials.materialViscoParameters.GetMaterialViscoParameterById((int)e.visco_id);
                                        num = visco_num;
                                        visco_name_e_size(visco_param, ref name, out variables[3]);
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                    }
                                    else if (M.tension_stiffening.type != VelkaData.TensionStiffening.type_stiffness_tension.WITHOUT_TENSION_STIFFENING)
                                    {
                                        // Tension stiffening forces num to 2, and the state count
                                        // is computed from the type name with the _MEMBER suffix.
                                        num = 2;
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper() + "_MEMBER", name, variables, 1);
                                    }
                                    else if (VD.sections.fiber == true)
                                    {
                                        // Fiber sections without viscosity or tension stiffening
                                        // use the plain type name; num is already 2 from the fiber
                                        // test.
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                    }
                                    #endregion
                                    e.SetData(ms.Position, num, size);

                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(temp_fun);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    w.Write(M.diagram.nodes.Count);
                                    for (int i = 0; i < M.diagram.nodes.Count; i++)
                                    {
                                        w.Write((double)M.diagram.nodes[i].x);
                                        w.Write((double)M.diagram.nodes[i].y);
                                    }


                                    break;
                                }

                            case VelkaData.Material_isotropic_linear_elastic M:
                                {
                                    offset_materials.Add(ms.Position);

                                    int temp_fun = 0;
                                    int temp_damage = 0;

                                    // The linear-type slot is fixed at 1 here instead of tmp, and
                                    // 1 is also what the record below writes.
                                    int[] variables = new int[] { 1, temp_fun, temp_damage, 0 };

                                    int num = fiber == true ? 2 : 1;
                                    int size = 0;
                                    //visco
                                    if (visco_analysis && e.visco_id != null)
                                    {
                                        int visco_num2 = 2;
                                        var visco_param = materials.materialViscoParameters.GetMaterialViscoParameterById((int)e.visco_id);
                                        num = visco_num2;
                                        visco_name_e_size(visco_param, ref name, out variables[3]);
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                    }
                                    else if (num == 2)
                                    {
                                        // Without viscosity, size is computed only for fiber
                                        // sections (num 2); otherwise it stays 0.
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                    }

                                    e.SetData(ms.Position, num, size);


                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(1);
                                    w.Write(temp_fun);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    // Linear elastic has no stored diagram, so a three-point line
                                    // through (-1,-E), (0,0) and (1,E) is written instead. For
                                    // example, E of 30000 gives y values -30000, 0 and 30000.
                                    VelkaData.Function f = new VelkaData.Function();
                                    f.nodes.Add(new VelkaData.GraphNode(-1, -M.E));   // min
                                    f.nodes.Add(new VelkaData.GraphNode(0, 0));
                                    f.nodes.Add(new VelkaData.GraphNode(1, M.E));     // max

                                    w.Write(f.nodes.Count);
                                    for (int i = 0; i < f.nodes.Count; i++)
                                    {
                                        w.Write((double)f.nodes[i].x);
                                        w.Write((double)f.nodes[i].y);
                                    }

                                    break;
                                }


                            case VelkaData.Material_isotropic_visco_elastic_standard_linear_solid M:
                                {
                                    offset_materials.Add(ms.Position);
                                    int temp_type = 1;
                                    // Visco-elastic materials always use num 2. Their fourth
                                    // variable is 1 for the standard linear solid and the number
                                    // of fitting E-moduli for the chain types below.
                                    int[] variables = new int[] { tmp, temp_type, 0, 1 };
                                    e.SetData(offset_materials[^1], 2, SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1));


                                    // These three visco-elastic records end with a single 0 int
                                    // where other types write a diagram.
                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(temp_type);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    //visco param
                                    w.Write(0);

                                    break;
                                }
                            case VelkaData.Material_isotropic_visco_elastic_generalized_kelvin_chain M:
                                {
                                    offset_materials.Add(ms.Position);
                                    int temp_type = 1;
                                    // The chain length comes from the length of the fitting
                                    // function's e_modulus_viscosity array.
                                    int[] variables = new int[] { tmp, temp_type, 0, M.fittingFunction.e_modulus_viscosity.Length };
                                    e.SetData(offset_materials[^1], 2, SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1));


                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(temp_type);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    //visco param
                                    w.Write(0);

                                    break;
                                }
                            case VelkaData.Material_isotropic_visco_elastic_generalized_maxwell_chain M:
                                {
                                    offset_materials.Add(ms.Position);
                                    int temp_type = 1;
                                    // Same layout as the Kelvin chain: the chain length comes from
                                    // the fitting array, and the record ends with a 0 int.
                                    int[] variables = new int[] { tmp, temp_type, 0, M.fittingFunction.e_modulus_viscosity.Length };
                                    e.SetData(offset_materials[^1], 2, SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1));


                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(temp_type);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    //visco param
                                    w.Write(0);

                                    break;
                                }

                            case VelkaData.Material_isotropic_damage_mazars M:
                                {
                                    offset_materials.Add(ms.Position);
                                    int temp_fun = 0;

                                    // The third variable is 1 for this damage model and for the
                                    // anisotropic damage model below.
                                    int[] variables = new int[] { tmp, temp_fun, 1, 0 };

                                    // num is always 2 here. Both branches pass the same start
                                    // offset to SetData; only whether name was refreshed by
                                    // visco_name_e_size differs.
                                    int num = 2;
                                    int size = 0;
                                    //visco
                                    if (visco_analysis && e.visco_id != null)
                                    {
                                        var visco_param = materials.materialViscoParameters.GetMaterialViscoParameterById((int)e.visco_id);
                                        visco_name_e_size(visco_param, ref name, out variables[3]);
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);

                                        e.SetData(ms.Position, num, size);
                                    }
                                    else
                                    {
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                        e.SetData(offset_materials[^1], num, size);
                                    }

                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(temp_fun);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    // Written the same way as the linear elastic diagram, scaled
                                    // by this material's E.
                                    VelkaData.Function f = new VelkaData.Function();
                                    f.nodes.Add(new VelkaData.GraphNode(-1, -M.E));   // min
                                    f.nodes.Add(new VelkaData.GraphNode(0, 0));
                                    f.nodes.Add(new VelkaData.GraphNode(1, M.E));     // max

                                    w.Write(f.nodes.Count);
                                    for (int i = 0; i < f.nodes.Count; i++)
                                    {
                                        w.Write((double)f.nodes[i].x);
                                        w.Write((double)f.nodes[i].y);
                                    }

                                    break;
                                }

                            case VelkaData.Material_isotropic_anisotropic_damage_concrete M:
                                {
                                    offset_materials.Add(ms.Position);
                                    int fun = 0;

                                    int[] variables = new int[] { tmp, fun, 1, 0 };

                                    // Same rules as the Mazars case: num 2, a damage flag of 1 and
                                    // a synthetic three-point diagram.
                                    int num = 2;
                                    int size = 0;

                                    //visco param
                                    if (visco_analysis && e.visco_id != null)
                                    {
                                        var visco_param = materials.materialViscoParameters.GetMaterialViscoParameterById((int)e.visco_id);
                                        visco_name_e_size(visco_param, ref name, out variables[3]);
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);

                                        e.SetData(ms.Position, num, size);
                                    }
                                    else
                                    {
                                        size = SolverMc.FemPnLin.NumberStateValue(M.GetType().Name.ToString().ToUpper(), name, variables, 1);
                                        e.SetData(offset_materials[^1], num, size);
                                    }

                                    w.Write(M.id);
                                    w.Write(1);
                                    w.Write(tmp);
                                    w.Write(fun);
                                    w.Write((double)M.E);
                                    w.Write((double)M.G);
                                    w.Write((double)M.mi);
                                    w.Write((double)M.specific_weight);
                                    w.Write((double)M.alfa);

                                    VelkaData.Function f = new VelkaData.Function();
                                    f.nodes.Add(new VelkaData.GraphNode(-1, -M.E));   // min
                                    f.nodes.Add(new VelkaData.GraphNode(0, 0));
                                    f.nodes.Add(new VelkaData.GraphNode(1, M.E));     // max

                                    w.Write(f.nodes.Count);
                                    for (int i = 0; i < f.nodes.Count; i++)
                                    {
                                        w.Write((double)f.nodes[i].x);
                                        w.Write((double)f.nodes[i].y);
                                    }

                                    break;
                                }



                            // Any other material type throws, and the catch below wraps the
                            // exception.
                            default:
                                throw new NotImplementedException("Wrong material for member_section_geometry.");
                        }

                    }

                    // Material table: a count, then for each material its id, record offset as a
                    // long, dll function type and number of state values, in the same order as the
                    // records.
                    fileCSB.offset_header_materials = ms.Position; //material_offset_list
                    w.Write(local_Create.material_list.Count);
                    foreach (var e in local_Create.material_list.Values)
                    {
                        w.Write(e.material_id);
                        // offset_header_material is held as a double. MemoryStream positions stay
                        // far below 2^53, so the cast back to long is exact.
                        w.Write((long)e.offset_header_material);
                        w.Write(e.dll_funciton_type);
                        w.Write(e.number_state_value);
                    }

                    // Summation table: seven ints, starting with the material count and followed
                    // by the section and element totals.
                    fileCSB.offset_summation_table = ms.Position; //summation_table
                    w.Write(local_Create.material_list.Count);
                    w.Write(n_member_section);
                    w.Write(n_node);
                    w.Write(n_initial_strain);
                    w.Write(n_node_physical_node);
                    w.Write(n_line_physical_line);
                    w.Write(n_physical_surface);

                    // Byte 20 is where the three offset placeholders begin, directly after file
                    // type, version and data-block offset.
                    w.Seek(20, SeekOrigin.Begin);
                    w.Write(fileCSB.offset_summation_table);
                    w.Write(fileCSB.offset_header_materials);
                    w.Write(fileCSB.offset_header_member_sections);

                    w.Flush();

                    // ToArray copies the stream's contents, so the bytes remain valid after the
                    // using blocks dispose the stream and writer.
                    input.AddFile(new SolverMc.FilesMy.File(name_csb, ms.ToArray()));
                }// write
            }
            catch (Exception ex)
            {
                // Every exception, including the NotImplementedException cases above, is rethrown
                // with the original kept as InnerException.
                throw new Exception("Any wrong on file .PNL_CSB .", ex);
            }
        }

        /// <summary>
        /// Sets name to the upper-case type name of the viscosity parameter and size to its chain
        /// length. The standard linear solid gives 1, and Kelvin and Maxwell chains give
        /// chain_size. Any other type throws after name has already been overwritten.
        /// </summary>
        public static void visco_name_e_size(VelkaData.Material_visco_parameter visco, ref string name, out int size)
        {
            size = 0;
            name = visco.GetType().Name.ToString().ToUpper();
            switch (visco)
            {
                case VelkaData.Material_visco_isotropic_elastic_standard_linear_solid _:
                    size = 1;
                    return;
                case VelkaData.Material_visco_isotropic_elastic_generalized_kelvin_chain kelvin:
                    size = kelvin.chain_size;
                    return;
                case VelkaData.Material_visco_isotropic_elastic_generalized_maxwell_chain maxwell:
                    size = maxwell.chain_size;
                    return;
                default:
                    throw new Exception("Wrong visco data type:" + visco.GetType().ToString());
            }
        }

        /// <summary>
        /// Chains the given lines into one node-id list in the given order, using the end nodes of
        /// straight lines and all mesh nodes of other lines. Each line after the first is flipped
        /// when needed to continue from the current last node. Straightness is checked through each
        /// line's ix in line. With reverse_list false, a list the check reports as clockwise is
        /// reversed; with true it is returned as chained. local_create.n is set to the line count.
        /// </summary>
        private static List<int> CreateSortedNodeListFromLinesObject(VelkaData.Line[] line_objekt, List<VelkaData.Line> line, VelkaData.Mesh mesh, bool reverse_list, ref Local_Create local_create)
        {
            List<int> line_id_list = new List<int>();
            List<int> boundary_time = null;
            List<int> node_in_line_list = new List<int>();

            local_create.n = line_objekt.Length;
            for (int j = 0; j < local_create.n; j++)
            {
                line_id_list.Add(line_objekt[j].id);

                int index = line_objekt[j].ix;

                if (line[index] is VelkaData.Straight_line)
                {
                    boundary_time = new List<int>() { line_objekt[j].node.First().id, line_objekt[j].node.Last().id };
                    if (j != 0 && node_in_line_list.Last() != boundary_time[0]) boundary_time.Reverse();
                    // As in the surface writer, only the first line adds both ends; later straight
                    // lines add just their far end.
                    if (j == 0) node_in_line_list.Add(boundary_time.First());
                    node_in_line_list.Add(boundary_time.Last());
                }
                else
                {
                    // line_id_list.Last() is the current line's id, added at the start of this
                    // iteration.
                    boundary_time = mesh.lin.GetNodesOnLine(line_id_list.Last());
                    if (j != 0 && node_in_line_list.Last() != boundary_time[0]) boundary_time.Reverse();
                    for (int l = 0; l < boundary_time.Count; l++)
                    {
                        node_in_line_list.Add(boundary_time[l]);
                    }
                }
            }

            // The clockwise check runs even when reverse_list is true; only the reversal depends
            // on the flag.
            if (VelkaData.Mesh.IsClockwiseInPlaneByNodes(mesh, node_in_line_list) && !reverse_list) node_in_line_list.Reverse();

            return node_in_line_list;
        }

        /// <summary>
        /// Returns the 1-based index of material_id in local_Create.material_list, adding a header
        /// with index Count+1 the first time the id is seen. Example: ids 12, 7, 12 return 1, 2, 1.
        /// The viscosity id is stored only for visco analyses; otherwise 0 is stored, not null.
        /// </summary>
        private static int TakeOrAddMaterialToDictionaryGetIndex(int material_id, int material_ix, Nullable<int> vico_id, ref Local_Analysis local_Analysis, ref Local_Create local_Create)
        {
            int index = 0;
            if (!local_Create.material_list.TryGetValue(material_id, out var result))
            {
                local_Create.material_list.Add(material_id, new MaterialHeader(local_Create.material_list.Count + 1, material_ix, material_id, local_Analysis.visco_analysis ? vico_id : 0));
                index = local_Create.material_list.Count;
            }
            else
            {
                index = result.index;
            }
            return index;
        }

        /// <summary>
        /// Equality for keys made of a section id and a list of six-value tuples. Equal ids with
        /// element-wise equal lists, or with both lists null, count as equal. Two separately built
        /// lists with the same items therefore find the same dictionary entry.
        /// </summary>
        private class SectionKeyComparer : IEqualityComparer<(int, List<(int, int, int, int, int?, int?)>)>
        {
            public bool Equals((int, List<(int, int, int, int, int?, int?)>) x, (int, List<(int, int, int, int, int?, int?)>) y)
            {
                if (x.Item1 != y.Item1) return false;
                // Both null counts as equal; exactly one null does not.
                if (x.Item2 == null && y.Item2 == null) return true;
                if (x.Item2 == null || y.Item2 == null) return false;
                return x.Item2.SequenceEqual(y.Item2);
            }

            /// <summary>
            /// Starts from 17, then multiplies by 23 and adds the id's hash. Then, once per list
            /// element, it multiplies by CombineHashes of the whole list. The result depends on the
            /// id, the list length and that combined value, so equal keys give equal hashes.
            /// </summary>
            public int GetHashCode((int, List<(int, int, int, int, int?, int?)>) obj)
            {
                int hash = 17;
                hash = hash * 23 + obj.Item1.GetHashCode();
                if (obj.Item2 != null)
                {
                    foreach (var item in obj.Item2)
                    {
                        hash *= SolverMc.Functions.CombineHashes(obj.Item2);
                    }
                }
                return hash;
            }
        }

        /// <summary>
        /// Carries the visco flag by ref into TakeOrAddMaterialToDictionaryGetIndex.
        /// </summary>
        private struct Local_Analysis
        {
            public bool visco_analysis;
        }

        /// <summary>
        /// Passed by ref between the writer and its helpers. material_list is one dictionary shared
        /// by every section of a write, and n is overwritten with the most recent line count.
        /// </summary>
        private struct Local_Create
        {
            public int n;
            public Dictionary<int, MaterialHeader> material_list;
        }

        /// <summary>
        /// Constant values for the start of the file. The writer takes the file type and data-block
        /// offset from here, and the version only when relaxation ids are switched off.
        /// </summary>
        public Header header { get; private set; } = new Header();

        /// <summary>
        /// Member sections keyed by section id. TryCreateCSB fills it, and TryWriteCSB writes it in
        /// ascending key order.
        /// </summary>
        public Dictionary<int, MemberSection> section { get; private set; } = new Dictionary<int, MemberSection>();

        /// <summary>
        /// file_type is a long, version_file an int and offset_header_data_block a long: 20 bytes
        /// together, which matches the default value of offset_header_data_block.
        /// </summary>
        public class Header
        {
            /// <summary>
            /// structure (long name[8])
            /// </summary>
            public long file_type { get; private set; } = 945466094124253138;

            /// <summary>
            /// Quick view to version in yyyy-MM-dd.
            /// </summary>			
            public int version_file { get; private set; } = 20200406; // 1. verze

            /// <summary>
            /// Basic offset position for every data block. Data blocks are header for all another structures and stream data in file.
            /// !!! Only for origin. All structures and blocks of data in file have relative pointer on position.
            /// </summary>
            public long offset_header_data_block { get; private set; } = 20;
        }

        /// <summary>
        /// Fields matching the summation table's seven counts and the three offsets the writer
        /// stores from byte 20 on. The offsets default to -1.
        /// </summary>
        public class DataAndSummationTable
        {
            // Summation table
            public int number_material { get; private set; }
            public int number_member_section { get; private set; }
            public int total_number_nodes_member_section { get; private set; }
            public int total_number_initial_strains_member_section { get; private set; }
            public int total_number_physical_nodes_member_section { get; private set; }
            public int total_number_physical_lines_member_section { get; private set; }
            public int total_number_physical_surfaces_member_section { get; private set; }

            public long offset_summation_table { get; private set; } = -1;

            // Pointers
            public long offset_header_materials { get; private set; } = -1;
            public long offset_header_member_sections { get; private set; } = -1;
        }

        /// <summary>
        /// Keyed by material id, like the list the writer builds in Local_Create for each write.
        /// </summary>
        public Dictionary<int, MaterialHeader> material_list { get; private set; } = new Dictionary<int, MaterialHeader>();
        /// <summary>
        /// Uses SectionKeyComparer, so lookups compare list contents instead of list references.
        /// </summary>
        public Dictionary<(int, List<(int, int, int, int, int?, int?)>), int> section_csb_ix { get; private set; } = new Dictionary<(int, List<(int, int, int, int, int?, int?)>), int>(new SectionKeyComparer());


        /// <summary>
        /// One section prepared for writing: node coordinates by id plus the physical parts, lines
        /// and mesh that TryWriteCSB reads.
        /// </summary>
        public class MemberSection
        {
            /// <summary>
            /// Node id to coordinates; the writer uses only the first two values.
            /// </summary>
            public Dictionary<int, double[]> nodes = new Dictionary<int, double[]>();
            public List<VelkaData.InitialStrain> initial_strains { get; set; } = new List<VelkaData.InitialStrain>();
            public List<VelkaData.PhysicalNode> physical_nodes { get; set; } = new List<VelkaData.PhysicalNode>();
            public VelkaData.Lines lines { get; private set; }
            public VelkaData.Mesh mesh { get; private set; }
            public List<VelkaData.PhysicalLine> physical_lines { get; set; } = new List<VelkaData.PhysicalLine>();
            public List<VelkaData.PhysicalSurface> physical_surfaces { get; set; } = new List<VelkaData.PhysicalSurface>();
            /// <summary>
            /// Null when nothing is deactivated; the writer then writes 0 for every deactivation
            /// flag.
            /// </summary>
            public VelkaData.StructureModification.DeactivationMemberSectionPhysicalPart deactivation;

            /// <summary>
            /// Keeps the first coordinates stored for an id and ignores later calls with the same
            /// id. Without an explicit coordinate, the position is read from xyz by node id.
            /// </summary>
            public static void AddNodeToDictionary(Dictionary<int, double[]> nodes, int node_id, VelkaData.Mesh.Xyz xyz, double[] coordinate = null)
            {
                if (!nodes.ContainsKey(node_id))
                {
                    if (coordinate == null)
                    {
                        nodes.Add(node_id, xyz.GetNodeXYZ(node_id));
                    }
                    else
                    {
                        nodes.Add(node_id, coordinate);
                    }
                }
            }

            /// <summary>
            /// Fills nodes from the section's own nodes and from mesh nodes on every non-straight
            /// line, then keeps the section's lines and mesh. Without physical_properties, the
            /// physical lists are the section's own list objects, so a change through either is
            /// seen by both. With physical_properties, each tuple adds one narrowed deep clone.
            /// </summary>
            public static FileCSB.MemberSection CreateMemberSection(VelkaData.Section_geometry s, VelkaData.Mesh mesh, List<(int, int, int, VelkaData.Sections.PhysicalProperties)> physical_properties = null)
            {
                FileCSB.MemberSection memberSection = new MemberSection();

                // The section's own nodes are added first, so their coordinates win over later
                // mesh lookups for the same id. A node's stored coordinate is used when present;
                // otherwise mesh.xyz supplies it.
                foreach (VelkaData.Node node in s.nodes.node)
                {
                    FileCSB.MemberSection.AddNodeToDictionary(memberSection.nodes, node.id, mesh.xyz, node.coordinate);
                }
                // Straight lines add no mesh nodes here. Other lines add every mesh node on them,
                // since the surface writer references those nodes through node_list.
                foreach (var line in s.lines.line)
                {
                    if (line is VelkaData.Straight_line)
                        continue;

                    var nodeIds = s.mesh.lin.GetNodesOnLine(line.id);
                    foreach (int n in nodeIds)
                    {
                        FileCSB.MemberSection.AddNodeToDictionary(memberSection.nodes, n, s.mesh.xyz);
                    }
                }

                memberSection.lines = s.lines;
                memberSection.mesh = s.mesh;

                // Each tuple reads Item2 as the application kind (1 node, 2 line, 3 surface),
                // Item3 as the element id and Item4 for the viscosity id. Item1 is not read here,
                // and any other kind is skipped.
                if (physical_properties != null)// FrameMember ||  PanelMember
                {
                    memberSection.initial_strains = s.initial_strains;
                    memberSection.deactivation = s.deactivation;

                    for (int i = 0; i < physical_properties.Count; i++)// physical_properties in member section
                    {
                        switch (physical_properties[i].Item2)// IdApplication
                        {
                            case 1:// Node

                                // Clones the first physical node that contains the id, keeps only
                                // that node in the clone and sets its viscosity. These changes go
                                // to the clone, not to the section's list.
                                VelkaData.PhysicalNode n = VelkaData.DeepClone(s.physical_nodes.FirstOrDefault(x => x.nodes.Any(y => y.id == physical_properties[i].Item3)), false);
                                n.SetNodes(n.nodes.Where(x => x.id == physical_properties[i].Item3).ToList());
                                n.physical_properties.SetViscosity(physical_properties[i].Item4.GetViscosityId());

                                memberSection.physical_nodes.Add(n);
                                break;
                            case 2:// Line

                                // Same as the node case: the first physical line holding the id is
                                // cloned and reduced to that single line.
                                VelkaData.PhysicalLine l = VelkaData.DeepClone(s.physical_lines.FirstOrDefault(x => x.lines.Any(y => y.id == physical_properties[i].Item3)), false);
                                l.SetLines(l.lines.Where(x => x.id == physical_properties[i].Item3).ToList());
                                l.physical_properties.SetViscosity(physical_properties[i].Item4.GetViscosityId());

                                memberSection.physical_lines.Add(l);
                                break;
                            case 3:// Surface

                                // Same as the node case: the first physical surface holding the id
                                // is cloned and reduced to that single surface.
                                VelkaData.PhysicalSurface pS = VelkaData.DeepClone(s.physical_surfaces.FirstOrDefault(x => x.surfaces.Any(y => y.id == physical_properties[i].Item3)), false);
                                pS.SetSurfaces(pS.surfaces.Where(x => x.id == physical_properties[i].Item3).ToList());
                                pS.physical_properties.SetViscosity(physical_properties[i].Item4.GetViscosityId());

                                memberSection.physical_surfaces.Add(pS);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // Shares the section's own lists and deactivation object directly.
                    memberSection.initial_strains = s.initial_strains;
                    memberSection.physical_nodes = s.physical_nodes;
                    memberSection.physical_lines = s.physical_lines;
                    memberSection.physical_surfaces = s.physical_surfaces;
                    memberSection.deactivation = s.deactivation;
                }

                return memberSection;
            }
        }

        /// <summary>
        /// Entry of the material table. index is the 1-based position used in element records, and
        /// material_ix indexes the model's material array. SetData later adds the record offset,
        /// dll function type and state count.
        /// </summary>
        public class MaterialHeader
        {
            public int index { get; private set; }
            public int material_ix { get; private set; }
            public int material_id { get; private set; }
            public int? visco_id { get; private set; }
            /// <summary>
            /// Stored as a double and cast to long when the material table is written.
            /// </summary>
            public double offset_header_material { get; private set; }
            public int dll_funciton_type { get; private set; }
            public int number_state_value { get; private set; }

            public MaterialHeader() { }

            public MaterialHeader(int index, int material_ix, int material_id, int? visco_id)
            {
                this.index = index;
                this.material_ix = material_ix;
                this.material_id = material_id;
                this.visco_id = visco_id;
            }

            /// <summary>
            /// Called once per material record in TryWriteCSB; until then all three values are 0.
            /// </summary>
            public void SetData(double offset_header_material, int dll_funciton_type, int number_state_value)
            {
                this.offset_header_material = offset_header_material;
                this.dll_funciton_type = dll_funciton_type;
                this.number_state_value = number_state_value;
            }
        }

    }
}
