/*
 * Second loading stage for contacts. It turns the contact-related sections of the solver input
 * into objects stored on this instance: hanging nodes, release types, node, line and surface
 * releases, surface line hinges, contact solids, line and radial connections, nodal constraints,
 * and simplified contacts. Along the way it fills one shared tuple of four id sets (nodes, lines,
 * surfaces, solids) with geometry that is built into other geometry or touched by those objects.
 * The sets are only read at the very end, when they are handed to the warping-hinge cleanup, so
 * every marking step must run before that call. Line connections take their numbering from the
 * count of line releases, so line releases must be built first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    /// <summary>
    /// Set of classes with description of contacts
    /// </summary>
    public partial class VelkaData
    {
        #region Contacts
        /// <summary>
        /// Class, which represents contacts
        /// </summary>
        public partial class Contacts
        {
            #region public methods
            /// <summary>
            /// Must run after the first stage has set load1, and only once. The solver input is
            /// passed by ref so that single array elements can be passed by ref to the constructors
            /// below.
            /// </summary>
            public void Load2(ref SolverMi.XML.solver_input SI, VelkaData VD)
            {
                // The first stage has not run, so the member and geometry lookups on VD that this
                // method relies on cannot be used yet.
                if (!load1) throw new Exception("Wrong initialization!");
                if (load2) throw new Exception("Wrong initialization!");
                // The flag is set before any work, so if a later step throws, the flag stays true
                // and a retry throws at the check above instead of loading the same data twice.
                load2 = true;

                // Running index handed to constructors. It is reset and reused by several sections
                // below.
                int c;

                // Checks that every entry of every warping connection group names a member known
                // to VD, using Item1 as the member id. The whole message includes the entry's own
                // text. A null or empty list skips the check.
                if (VD.contacts.member_warping_connection != null && VD.contacts.member_warping_connection.Count > 0)
                {
                    foreach (var b in VD.contacts.member_warping_connection)
                    {
                        foreach (var k in b)
                        {
                            if (!VD.members.memberIds.TryGetValue(k.Item1, out _)) throw new Exception("Not found member id: " + k.ToString() + " !");
                        }
                    }
                }

                // Holds the length of whichever input array the current section walks.
                int cnt;

                // Item1 collects node ids, Item2 line ids, Item3 surface ids and Item4 solid ids.
                // They are hash sets, so an id marked by several sections is stored once.
                ValueTuple<HashSet<int>, HashSet<int>, HashSet<int>, HashSet<int>> used = new(new HashSet<int>(),
                                                                                              new HashSet<int>(),
                                                                                              new HashSet<int>(),
                                                                                              new HashSet<int>());

                //mark all objects which are constructed from other geometric elements
                VD.lines.line.ForEach(x =>
                {
                    // For lines, only their independent integrated nodes and lines are marked. The
                    // line ids themselves are not added here.
                    x.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                    x.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                });
                VD.surfaces.surface.ForEach(x =>
                {
                    // Every surface and every solid marks its own id together with all geometry
                    // integrated into it, so after these passes each existing surface and solid id
                    // is already in Item3 or Item4.
                    used.Item3.Add(x.id);
                    x.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                    x.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                    x.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                    x.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                    x.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                    x.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));

                });
                VD.solids.solid.ForEach(x =>
                {
                    used.Item4.Add(x.id);
                    x.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                    x.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                    x.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                    x.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                    x.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                    x.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                });

                // Reset before the sections. Each numbered section below sets c again before using
                // it.
                c = 0;

                #region hanging_nodes
                // The null-conditional access skips the whole section when the input has no
                // structure or no hanging nodes. The same pattern guards every section below.
                if (SI.structure?.hanging_nodes != null)
                {

                    // The list is recreated with the input length as its capacity, so any earlier
                    // hanging nodes are replaced.
                    cnt = SI.structure.hanging_nodes.Length;
                    hanging_nodes_svar = new List<HangingNodesSvar>(cnt);
                    for (int i = 0; i < cnt; i++)
                    {
                        // Only the 2D variant is accepted. Any other entry stops loading with an
                        // exception that contains the entry serialized to JSON.
                        if (SI.structure.hanging_nodes[i] is SolverMi.XML.hanging_nodes_2d hanging_nodes_2D)
                        {
                            // ix is the entry's position in the input array. The slave surface is
                            // optional: when specified, it becomes a one-element list, otherwise
                            // null is passed. The other three id arrays are converted with
                            // allow_null set to false.
                            var hanging_node = new HangingNodesSvar(id: ConvertUint(hanging_nodes_2D.id)
                                                                      , ix: i
                                                                      , master_surfaces: ConvertUintArrayToList(hanging_nodes_2D.master_surfaces, allow_null: false)
                                                                      , slave_surfaces: hanging_nodes_2D.slave_surfacesSpecified ? [ConvertUint(hanging_nodes_2D.slave_surfaces)] : null
                                                                      , slave_lines: ConvertUintArrayToList(hanging_nodes_2D.slave_lines, allow_null: false)
                                                                      , slave_nodes: ConvertUintArrayToList(hanging_nodes_2D.slave_nodes, allow_null: false));
                            // Each entry is preprocessed against VD before it is stored. The
                            // marking pass below runs only after all entries are built.
                            hanging_node.Preprocessing(VD);
                            hanging_nodes_svar.Add(hanging_node);
                        }
                        else
                            throw new Exception("Unsupported hanging_nodes type: " + Newtonsoft.Json.JsonConvert.SerializeObject(SI.structure.hanging_nodes[i]));
                    }
                    // Slave node and slave line entries are read as pairs of an element id and a
                    // list of surface ids. The element id goes to the node or line set, and the
                    // surfaces go to the surface set.
                    hanging_nodes_svar.ForEach(x =>
                    {
                        x.slave_nodes.ForEach(xx =>
                        {
                            used.Item1.Add(xx.Item1);
                            xx.Item2.ForEach(xxx => used.Item3.Add(xxx));
                        });
                        x.slave_lines.ForEach(xx =>
                        {
                            used.Item2.Add(xx.Item1);
                            xx.Item2.ForEach(xxx => used.Item3.Add(xxx));
                        });
                        // Slave and master surface ids are marked directly as surfaces.
                        x.slave_surfaces.ForEach(xx => used.Item3.Add(xx));
                        x.master_surfaces.ForEach(xx => used.Item3.Add(xx));
                    });
                }
                #endregion

                #region release types                
                // Each release type gets its input position as index and is also registered in the
                // lookup table under its own id. Node, line and surface types each use their own
                // list and table.
                if (SI.structure?.node_release_types != null)
                {
                    var cnt2 = SI.structure.node_release_types.Length;
                    node_release_type = new(cnt2);
                    for (int i = 0; i < cnt2; i++)
                    {
                        // The constructor receives the input element and VD by ref, together with
                        // the position i.
                        NodeReleaseType rt = new(ref SI.structure.node_release_types[i], ref VD, i);
                        node_release_type.Add(rt);
                        table.node_release_type.Add(rt.id, rt);
                    }
                }
                if (SI.structure?.line_release_types != null)
                {
                    var cnt2 = SI.structure.line_release_types.Length;
                    line_release_type = new(cnt2);
                    for (int i = 0; i < cnt2; i++)
                    {
                        LineReleaseType rt = new(ref SI.structure.line_release_types[i], ref VD, i);
                        line_release_type.Add(rt);
                        table.line_release_type.Add(rt.id, rt);
                    }
                }
                if (SI.structure?.surface_release_types != null)
                {
                    var cnt2 = SI.structure.surface_release_types.Length;
                    surface_release_type = new(cnt2);
                    for (int i = 0; i < cnt2; i++)
                    {
                        SurfaceReleaseType rt = new(ref SI.structure.surface_release_types[i], ref VD, i);
                        surface_release_type.Add(rt);
                        table.surface_release_type.Add(rt.id, rt);
                    }
                }
                #endregion

                #region node_releases
                // Node releases are appended to the existing list, each one built with this
                // instance, VD and its input position.
                if (SI.structure?.node_releases != null)
                {
                    var cnt2 = SI.structure.node_releases.Length;
                    for (int i = 0; i < cnt2; i++)
                        node_releases.Add(new NodeRelease( this,ref SI.structure.node_releases[i], VD, i));

                    node_releases.ForEach(x =>
                    {
                        // Null entries in the node list are skipped, and the remaining nullable
                        // ids are unwrapped before marking.
                        if (x.nodes != null) x.nodes.Where(a => a != null).ToList().ForEach(xx => used.Item1.Add(xx.Value));
                        // For each released member, its line id, its end nodes, the nodes lying on
                        // it, and its independent integrated nodes and lines are marked.
                        if (x.relesed_member != null) x.relesed_member.Select(b => b.line).ToList().ForEach(c =>
                        {
                            used.Item2.Add(c.id);
                            c.node.ForEach(xx => used.Item1.Add(xx.id));
                            c.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                            c.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            c.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        });
                        // A released surface marks its own id and every node, line and surface
                        // integrated into its geometry.
                        if (x.relesed_surface != null)
                            x.relesed_surface.ToList().ForEach(d =>
                            {
                                used.Item3.Add(d.id);
                                d.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                                d.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                                d.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                                d.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                                d.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                                d.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                            });
                        // A released solid marks its own id and the nodes, lines and surfaces
                        // integrated into it.
                        if (x.relesed_solid != null)
                            x.relesed_solid.ToList().ForEach(f =>
                            {
                                used.Item4.Add(f.id);
                                f.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                                f.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                                f.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                                f.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                                f.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                                f.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                            });
                    });
                }
                #endregion

                #region line_release and surface corners
                // Line releases from the input get their input position i and i + 1 as their two
                // numbers. For example, the first release gets 0 and 1, the second 1 and 2.
                if (SI.structure?.line_releases != null)
                {
                    var cnt2 = SI.structure.line_releases.line_release.Length;
                    // The merge flag is read only when the input marks it as specified, otherwise
                    // it is false.
                    bool old_merge_in_intersections = SI.structure.line_releases.old_merge_in_intersectionsSpecified ? SI.structure.line_releases.old_merge_in_intersections : false;
                    for (int i = 0; i < cnt2; i++)
                        line_releases.Add(new LineRelease(this, ref SI.structure.line_releases.line_release[i], ref VD, i, i + 1, false, old_merge_in_intersections));
                }
                // Line hinges defined on surfaces are also stored as line releases. Their
                // numbering continues from the current count: with 4 line releases already
                // present, the first hinge gets 4 and 5, the next 5 and 6.
                if (SI.structure?.surfaces != null)
                {
                    var cnt2 = line_releases.Count;
                    bool old_merge_in_intersections = false;
                    for (int i = 0; i < SI.structure.surfaces.surface.Length; i++)
                        if (SI.structure.surfaces.surface[i].line_hinge != null)
                            for (int j = 0; j < SI.structure.surfaces.surface[i].line_hinge.Length; j++)
                            {
                                // Only the first line id of each hinge is used. The release type
                                // is looked up on VD by id, the owning surface id is passed, the
                                // release is flagged as a surface hinge, and old merge is always
                                // false.
                                SolverMi.XML.line_hinge_base line_hinge = SI.structure.surfaces.surface[i].line_hinge[j];
                                line_releases.Add(new LineRelease(cnt2,
                                                                  cnt2 + 1,
                                                                  VD.GetLineReleaseTypeById(ConvertUint(line_hinge.release_type)),
                                                                  ConvertUint(line_hinge.lines[0]),
                                                                  ConvertUint(SI.structure.surfaces.surface[i].id),
                                                                  VD,
                                                                  surf_hinge: true,
                                                                  old_merge: old_merge_in_intersections));
                                // Advanced per hinge, so hinges of later surfaces continue the
                                // same sequence.
                                cnt2++;
                            }
                }
                // This pass covers both input line releases and surface hinges, because both are
                // in line_releases by now.
                line_releases.ForEach(x =>
                {
                    // Line ids are resolved to line objects through VD. Null entries are skipped.
                    // Each line marks its own id, its end nodes, the nodes on it, and its
                    // independent integrated geometry.
                    if (x.lines != null) x.lines.Where(a => a != null).Select(b => VD.GetLineById(b.Value)).ToList().ForEach(c =>
                    {
                        used.Item2.Add(c.id);
                        c.node.ForEach(xx => used.Item1.Add(xx.id));
                        c.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                        c.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        c.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                    });
                    if (x.relesed_member != null) x.relesed_member.Select(d => d.line).ToList().ForEach(f =>
                    {
                        used.Item2.Add(f.id);
                        f.node.ForEach(xx => used.Item1.Add(xx.id));
                        f.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                        f.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        f.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                    });
                    if (x.relesed_surface != null) x.relesed_surface.ToList().ForEach(g =>
                    {
                        used.Item3.Add(g.id);
                        g.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                        g.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        g.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                        g.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        g.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                        g.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                    });
                    // Unlike the other passes, released solids here also mark their independent
                    // integrated solids in Item4.
                    if (x.relesed_solid != null) x.relesed_solid.ToList().ForEach(h =>
                    {
                        used.Item4.Add(h.id);
                        h.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                        h.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        h.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                        h.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        h.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                        h.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                        h.integrated_solids_independent.ForEach(xx => used.Item4.Add(xx));
                    });
                });
                #endregion

                #region surface releases
                // Surface releases are appended with their input position and built with this
                // instance and VD.
                if (SI.structure?.surface_releases != null)
                {
                    var cnt2 = SI.structure.surface_releases.Length;
                    for (int i = 0; i < cnt2; i++)
                        surface_releases.Add(new SurfaceRelease(this, ref SI.structure.surface_releases[i], ref VD, i));
                    surface_releases.ForEach(x =>
                    {
                        // Surfaces are resolved by id through VD, and the geometry integrated into
                        // each one is marked.
                        if (x.surfaces != null) x.surfaces.Where(a => a != null).Select(b => VD.GetSurfaceById(b.Value)).ToList().ForEach(c =>
                        {
                            c.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                            c.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            c.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                            c.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                            c.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                            c.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                        });
                        // For released members, the line's nodes and independent integrated
                        // geometry are marked, but not the line id.
                        if (x.relesed_member != null) x.relesed_member.Select(d => d.line).ToList().ForEach(f =>
                        {
                            f.node.ForEach(xx => used.Item1.Add(xx.id));
                            f.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                            f.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            f.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        });
                        if (x.relesed_surface != null) x.relesed_surface.ToList().ForEach(g =>
                        {
                            g.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                            g.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            g.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                            g.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                            g.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                            g.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                        });
                        if (x.relesed_solid != null) x.relesed_solid.ToList().ForEach(h =>
                        {
                            h.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                            h.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            h.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                            h.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                            h.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                            h.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                        });
                    });
                }
                #endregion

                #region Contact solid
                // c numbers contact solids across both sources, solids first and then surface
                // contacts. For example, 2 contact solids and 3 surface contacts get 0 and 1, then
                // 2, 3 and 4.
                c = 0;
                // Contact solids are built only when the input also has contact solid types to
                // look their type up in.
                if (SI.structure?.solids != null && SI.structure.contact_solid_types != null)
                {
                    // The keys are copied to an array and walked by index. Each key is a solid id
                    // known to VD as a contact solid.
                    cnt = VD.solids.contactSolidIds.Count;
                    var keys = VD.solids.contactSolidIds.Keys.ToArray();
                    for (int i = 0; i < cnt; i++)
                    {
                        Solid tmp = VD.solids.GetSolidById(keys[i]);
                        // The input solid at the solid's stored index must be exactly
                        // solid_type_contact. The check compares exact runtime types, so derived
                        // types are also rejected.
                        if (SI.structure.solids.solid[tmp.ix].GetType() != typeof(SolverMi.XML.solid_type_contact))
                            throw new Exception("Wrong solid type \"" + SI.structure.solids.solid[tmp.ix].GetType().ToString() + "\".");
                        var solid_type = (SolverMi.XML.solid_type_contact)SI.structure.solids.solid[tmp.ix];
                        // The contact type id is cast with checked, so a value above int.MaxValue
                        // throws OverflowException instead of wrapping.
                        contact_solid.Add(CreateContactSolid(solid_type, GetXML_solid_contact_ById(SI.structure.contact_solid_types, checked((int)solid_type.contact_type)), ref VD, c++));
                    }
                }
                if (SI.structure?.surface_contacts != null && SI.structure.contact_solid_types != null)
                {
                    cnt = SI.structure.surface_contacts.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        // Surface contacts use the same type lookup and continue the index
                        // sequence left by the contact solids.
                        contact_solid.Add(CreateContactSolid(SI.structure.surface_contacts[i], GetXML_solid_contact_ById(SI.structure.contact_solid_types, checked((int)SI.structure.surface_contacts[i].contact_type)), ref VD, c++));
                    }
                }
                // Both sides of every contact solid mark their surface ids and all geometry
                // integrated into those surfaces.
                contact_solid.ForEach(x =>
                {
                    x.surfaces1.ForEach(a =>
                    {
                        used.Item3.Add(a.id);
                        a.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                        a.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        a.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                        a.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        a.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                        a.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                    });
                    x.surfaces2.ForEach(b =>
                    {
                        used.Item3.Add(b.id);
                        b.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                        b.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        b.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                        b.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        b.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                        b.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                    });
                });
                #endregion Contact solid

                #region line_connections
                // Line connections are numbered after line releases. With 3 line releases, the
                // first connection gets index 3 and start 4, the second gets index 4 and start 5.
                c = 0;
                if (SI.structure?.line_connections != null)
                {
                    cnt = SI.structure.line_connections.connection.Length;
                    c = line_releases.Count;
                    // use_releases selects the type built: plain Connection objects, or
                    // LineConnection objects that also receive the old merge flag. Both go into
                    // the same connection list.
                    if (!use_releases)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            int c_start = c + 1;
                            connection.Add(new Connection(SI.structure.line_connections.connection[i], c++, VD, c_start, false));
                        }
                    }
                    else
                    {
                        // The merge flag is read only when the input marks it as specified,
                        // otherwise it is false.
                        var old_merge_in_intersections = SI.structure.line_connections.old_merge_in_intersectionsSpecified ? SI.structure.line_connections.old_merge_in_intersections : false;
                        for (int i = 0; i < cnt; i++)
                        {
                            int c_start = c + 1;
                            connection.Add(new LineConnection(ref SI.structure.line_connections.connection[i], ref VD, c++, c_start, old_merge_in_intersections));
                        }
                    }
                    connection.ForEach(x =>
                    {
                        // Master and slave objects are resolved as lines. Their end nodes, nodes
                        // on the line, and independent integrated nodes and lines are marked, but
                        // the two line ids themselves are not.
                        var tmp = VD.GetLineById(x.master_object);
                        tmp.node.ForEach(xx => used.Item1.Add(xx.id));
                        tmp.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                        tmp.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        tmp.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        tmp = VD.GetLineById(x.slave_object);
                        tmp.node.ForEach(xx => used.Item1.Add(xx.id));
                        tmp.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                        tmp.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                        tmp.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                    });
                }
                #endregion

                #region radial connections
                // Radial connections continue from the number already in the list, and each one
                // gets c_start one above its index.
                c = 0;
                if (SI.structure?.radial_connections != null)
                {
                    cnt = SI.structure.radial_connections.node_to_line.Length;
                    c = radialConnection.Count;
                    // The flag is taken from the input value, or false.
                    bool radial_connection_of_rods_and_contacts = SI.structure.radial_connections.radial_connection_of_rods_and_contacts ? SI.structure.radial_connections.radial_connection_of_rods_and_contacts : false;
                    for (int i = 0; i < cnt; i++)
                    {
                        int c_start = c + 1;
                        radialConnection.Add(new RadialConnection(ref SI.structure.radial_connections.node_to_line[i], ref VD, c++, c_start, radial_connection_of_rods_and_contacts));
                    }
                }
                #endregion

                #region nodal constraints
                // c grows only when a constraint is actually created, so rejected input entries
                // leave no gap. For example, with 3 entries where the second is rejected, the
                // created constraints get 0 and 1.
                c = 0;
                if (SI.structure?.nodal_constraints != null)
                {
                    var BBB = SI.structure.nodal_constraints.Length;
                    for (int i = 0; i < BBB; i++)
                        if (NodalConstraint.TryCreateNodalConstraint(SI.structure.nodal_constraints[i], c, VD, out NodalConstraint nodal_constraint, false))
                        {
                            // Each created constraint loads its extra data using the model name
                            // and working folder from VD, before it is stored.
                            nodal_constraint.LoadFromFile(VD.name, VD.workingFolder);
                            nodalConstraints.Add(nodal_constraint);
                            c = c + 1;
                        }

                    // Constraint nodes are marked directly. Lines are resolved through VD and mark
                    // their nodes and independent integrated geometry. Surfaces mark their own id
                    // and all their integrated geometry.
                    nodalConstraints.ForEach(x =>
                    {
                        x.nodes.ForEach(xx => used.Item1.Add(xx));
                        x.lines.Select(a => VD.GetLineById(a)).ToList().ForEach(b =>
                        {
                            b.node.ForEach(xx => used.Item1.Add(xx.id));
                            b.node_on_line.ForEach(xx => used.Item1.Add(xx.id));
                            b.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            b.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                        });
                        x.surfaces.Select(c => VD.GetSurfaceById(c)).ToList().ForEach(d =>
                        {
                            used.Item3.Add(d.id);
                            d.geometry.integrated_nodes.ForEach(xx => used.Item1.Add(xx));
                            d.geometry.integrated_nodes_independent.ForEach(xx => used.Item1.Add(xx));
                            d.geometry.integrated_lines.ForEach(xx => used.Item2.Add(xx));
                            d.geometry.integrated_lines_independent.ForEach(xx => used.Item2.Add(xx));
                            d.geometry.integrated_surfaces.ForEach(xx => used.Item3.Add(xx));
                            d.geometry.integrated_surfaces_independent.ForEach(xx => used.Item3.Add(xx));
                        });

                    });
                }
                #endregion nodal constraints

                #region Simplified contacts
                // Simplified k and d contacts are built with their input position as index. They
                // do not mark anything in the id sets.
                if (SI.structure?.k_contacts != null)
                {
                    cnt = SI.structure.k_contacts.Length;
                    for (int i = 0; i < cnt; i++)
                        k_contact.Add(new K_contact(SI.structure.k_contacts[i], ref VD, i));
                }
                if (SI.structure?.d_contacts != null)
                {
                    cnt = SI.structure.d_contacts.Length;
                    for (int i = 0; i < cnt; i++)
                        d_contact.Add(new D_contact(SI.structure.d_contacts[i], ref VD, i));
                }
                #endregion

                // Receives the finished id sets, so it must stay after every marking step above.
                DeleteUselessWarpingHinges(used, VD);
                // Called with false once all hinges, releases and connections are loaded.
                IsThereNonlinearHinge(false);
            }
            #endregion
        }
        #endregion
    }
}
