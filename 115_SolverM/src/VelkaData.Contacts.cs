using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData.StructureModification;
using static SolverMi.XML;
using static SolverM.VelkaData.Member;
using System.Diagnostics.CodeAnalysis;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData : ICloneable
    {
        public partial class Contacts
        {
            /// <summary>
            /// Member shall be ok, will be when calling loading mesh
            /// Nodes are to be deleted, normal and warping... but warping one can be added elsewhere!
            /// 
            /// Warping node cannot be in two members :)
            /// </summary>
            private void DeleteUselessWarpingHinges((HashSet<int> nodes, HashSet<int> lines, HashSet<int> surfaces, HashSet<int> solids) used, VelkaData vd)
            {
                List<int> nodes = new List<int>();
                nodes.AddRange(used.nodes);
                nodes.AddRange(used.nodes);
                var ch_lines = new HashSet<int>();
                var ch_surfaces = new HashSet<int>();
                var ch_solids = new HashSet<int>();

                ch_lines.UnionWith(used.lines.ToList());
                ch_surfaces.UnionWith(used.surfaces.ToList());
                ch_solids.UnionWith(used.solids.ToList());
                nodes.AddRange(vd.supports.nodal_support.SelectMany(x => x.Value.node.Select(a => a.Item1)).ToList());
                ch_lines.UnionWith(vd.supports.line_support.SelectMany(x => x.Value.line.Select(a => a.Item1)).ToList());
                ch_surfaces.UnionWith(vd.supports.surface_support.SelectMany(x => x.Value.surfaces.Select(a => a.Item1)).ToList());

                // Union also removes duplicates. It adds nodes of special warping connections and
                // the second item of every warping connection entry.
                nodes = nodes.Union(member_warping_connection_special_nodes.Keys.ToList().Union(member_warping_connection.SelectMany(x => x.Select(a => a.Item2)))).ToList();

                Dictionary<int, int> warping_release_nodes = new Dictionary<int, int>();
                foreach (var m in vd.members.member)
                {
                    //if whole member is free, then the middle nodes must be also free, because there is no contact
                    //that provides connection of warpings. Once I create them, only to get the modelling warning
                    if (m.parts.Any(x => x.start_section.IsWarpingActive()))
                    {
                        // Only members that have at least one part with active warping at its
                        // start section are counted.
                        foreach (var n in m.line.GetNodes())
                        {
                            if (warping_release_nodes.ContainsKey(n))
                                warping_release_nodes[n]++;
                            else
                                warping_release_nodes.Add(n, 1);
                        }
                    }
                }
                foreach (var wrn in warping_release_nodes) //nodes inside members!
                {
                    // A node counted in more than one warping-active member is shared between them
                    // and is kept.
                    if (wrn.Value > 1)
                        nodes.Add(wrn.Key);
                }
                // Node 0 is excluded from the final set.
                nodes = nodes.Distinct().Except(new int[] { 0 }).ToList();
            }

            /// <summary>
            /// mesh has to be already initialized! Call after ApplyStructureModifications
            /// </summary>
            public void LoadMesh(VelkaData vd)
            {
                // Both load stages must have run before this call. It throws otherwise and does
                // not increment load_mesh.
                if (!load1)
                    throw new Exception("Wrong initialization!");
                if (!load2)
                    throw new Exception("Wrong initialization!");
                load_mesh++;

                if (vd.members != null && vd.members.member.Count > 0)
                {
                    int ix = 0;
                    int sum_nodal_constraint = 0;
                    if (nodalConstraints == null)
                        nodalConstraints = new();
                    List<int> del = new List<int>();
                    for (int i = 0; i < nodalConstraints.Count; i++)
                    {
                        // Constraints made for nodes_on_member are rebuilt on every LoadMesh call.
                        // The old ones are dropped first so that calling it again does not stack
                        // duplicate links.
                        if (nodalConstraints[i].node_on_member)
                        {
                            del.Add(i);
                        }
                    }
                    if (del.Count > 0)
                    {
                        // Indices are removed from highest to lowest so that each RemoveAt leaves
                        // the positions still waiting in del unchanged. Ascending order would
                        // shift later entries and delete the wrong constraints.
                        del = del.OrderByDescending(x => x).ToList();
                        foreach (int ii in del)
                            nodalConstraints.RemoveAt(ii);
                    }
                    // New constraints continue numbering after the highest ix that survived. For
                    // example, remaining ix values 0, 3 and 5 make the next one 6.
                    nodalConstraints.ForEach(x => { if (x.ix >= ix) ix = x.ix + 1; });

                    for (int i = 0; i < vd.members.member.Count; i++)
                    {
                        Member_beam mb = vd.members.member[i] as Member_beam;
                        if (mb != null)
                        {
                            foreach (var nn in mb.nodes_on_member)
                            {
                                // A rigid link is only needed when the node is not already a node
                                // of the member's 1D macro mesh. Otherwise it is connected through
                                // the mesh itself.
                                if (!vd.mesh.GetMacro1dNodes(mb.id).Contains(nn.node_id))
                                {
                                    // This throws instead of skipping, so every node_on_member
                                    // must have a reachable node on its member line. The message
                                    // carries the offending entry serialised as JSON.
                                    if (!vd.mesh.GetClosestNodeOnMemberLine(mb.id, nn.position, nn.distance_type, out int new_node))
                                        throw new Exception("Unable to find member node to connect node_on_member: " + Newtonsoft.Json.JsonConvert.SerializeObject(nn, Newtonsoft.Json.Formatting.None));
                                    SolverMi.XML.rigid_body_constraint rbc = new SolverMi.XML.rigid_body_constraint
                                    {
                                        id = (uint)sum_nodal_constraint,
                                        nodes = new uint[] { (uint)nn.node_id, (uint)new_node }
                                    };
                                    // ix only advances when a constraint is actually created, so a
                                    // rejected link leaves no gap in the numbering.
                                    if (NodalConstraint.TryCreateNodalConstraint(rbc, ix, vd, out NodalConstraint nc, true))
                                    {
                                        nodalConstraints.Add(nc);
                                        ix++;
                                    }
                                }
                            }
                        }
                    }
                }
                // The sum table is reloaded even when the model has no members.
                vd.contacts.sumTable.Load(vd);
            }

            public void IsThereNonlinearHinge(bool reevaluate = false)
            {
                // A true result is kept and only recomputed on request. A false result is
                // recomputed on every call.
                if (!nonlinearHinges || reevaluate)
                {
                    nonlinearHinges = false;
                    // A solid contact counts as nonlinear if it has any perpendicular
                    // nonlinearity, or if any friction or shear value is finite. Positive infinity
                    // stands for an unlimited value.
                    if (contact_solid.Any(x => x.perpendicular_contact != Contact_solid.perp_cont_type.FullForceTransmission || !double.IsPositiveInfinity(x.friction_coef) || !double.IsPositiveInfinity(x.shear_c) || !double.IsPositiveInfinity(x.shear_limit)))
                    {
                        nonlinearHinges = true;
                        return;
                    }

                    // Checks stop at the first nonlinear source found. The order of these checks
                    // affects only speed, not the result.
                    if (surface_releases.Any(x => x.release.components.Any(item => item is Spring_nonlinear)))
                    {
                        nonlinearHinges = true;
                        return;
                    }
                    if (line_releases.Any(x => x.release.components.Any(item => item is Spring_nonlinear)))
                    {
                        nonlinearHinges = true;
                        return;
                    }
                    if (node_releases.Any(x => x.release.components.Any(item => item is Spring_nonlinear)))
                    {
                        nonlinearHinges = true;
                        return;
                    }
                    if (member_hinges.Any(x => x.components.Any(item => item is Spring_nonlinear)))
                    {
                        nonlinearHinges = true;
                        return;
                    }
                    if (connection.Any(x => x.components.Any(item => item is Spring_nonlinear)))
                    {
                        nonlinearHinges = true;
                        return;
                    }
                }
            }

            /// <summary>
            /// this is actually better to use warpingsystem... here there is no connection to the wms
            /// This one is better for init purposes, as mesh has not been inited yet
            /// </summary>
            public List<NodalConstraint> Get_member_warping_connections(Mesh mesh)
            {
                List<NodalConstraint> ncs = new List<NodalConstraint>();

                // Warping links between members are only produced when warping defaults to free,
                // either everywhere or at hinges.
                if (set_default_as_free || set_default_at_hinges_as_free)
                {
                    for (int i = 0; i < member_warping_connection.Count; i++)
                    {
                        if (member_warping_connection[i].Count > 1)
                        {
                            // Members in one connection group are linked pairwise in list order
                            // (j-1 with j). A group of 3 members gives at most 2 constraints, and
                            // a single member gives none.
                            for (int j = 1; j < member_warping_connection[i].Count; j++)
                            {
                                Mesh.Mto.Macro1d l1 = mesh.mto.GetMacro1d(member_warping_connection[i][j - 1].Item1);
                                Mesh.Mto.Macro1d l2 = mesh.mto.GetMacro1d(member_warping_connection[i][j].Item1);
                                (int minL1a, int maxL1a) = mesh.GetElem1dNodes(l1.lastElem);
                                (int minL1b, int maxL1b) = mesh.GetElem1dNodes(l2.firstElem);
                                (int minL2a, int maxL2a) = mesh.GetElem1dNodes(l1.firstElem);
                                (int minL2b, int maxL2b) = mesh.GetElem1dNodes(l2.lastElem);
                                int a = 0;
                                int b = 0;
                                // The four branches cover which ends of the two macro lines share
                                // a node: end to start, end to end, start to end, and start to
                                // start. On each side the node is taken from the shared end. The
                                // other node of that end element is used when a 0D element sits
                                // there, where a nonzero id means one is present.
                                if (maxL1a == minL1b)
                                {
                                    a = l1.last0dElem == 0 ? maxL1a : minL1a;
                                    b = l2.first0dElem == 0 ? minL1b : maxL1b;
                                }
                                else if (maxL1a == maxL2b)
                                {
                                    a = l1.last0dElem == 0 ? maxL1a : minL1a;
                                    b = l2.last0dElem == 0 ? maxL2b : minL2b;
                                }
                                else if (minL2a == maxL2b)
                                {
                                    a = l1.first0dElem == 0 ? minL2a : maxL2a;
                                    b = l2.last0dElem == 0 ? maxL2b : minL2b;
                                }
                                else if (minL1b == minL2a)
                                {
                                    a = l1.first0dElem == 0 ? minL2a : maxL2a;
                                    b = l2.first0dElem == 0 ? minL1b : maxL1b;
                                }
                                // When no branch matched, a and b both stay 0 and no constraint is
                                // added. The same happens when both ends resolve to the same node.
                                if (a != b)
                                {
                                    ncs.Add(NodalConstraint.CreateFromWarpingConnection(new List<int> { a, b }));
                                }
                            }
                        }
                    }
                }

                return ncs;
            }


            public (Dictionary<int, int> nodeIdRelease, Dictionary<int, int> lineIdRelease, Dictionary<int, int> surfaceIdRelease) CreateReleases(bool hinges, bool setWapingFree, List<int> nodes = null, List<int> lines = null, List<int> surfs = null)
            {
                // Only hinge releases can be created here. Any other request throws.
                if (!hinges)
                    throw new NotImplementedException("CreateReleases that is not hinged is not supported yet!");

                var releaseIds = (new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>());
                if (nodes != null && nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // The release id is the current list count, so new releases get
                        // consecutive ids. A node listed twice makes Dictionary.Add throw.
                        NodeRelease nr = new NodeRelease(nodes[i], GetNodeReleaseTypeHinge(setWapingFree), null, node_releases.Count);
                        node_releases.Add(nr);
                        releaseIds.Item1.Add(nodes[i], nr.id);
                    }
                }
                if (lines != null && lines.Count > 0)
                {
                    for (int i = 0; i < lines.Count; i++)
                    {
                        // Line releases are numbered from the current count, with the second
                        // argument one higher. A duplicate line id in lines throws on Add.
                        LineRelease h = new LineRelease(
                            line_releases.Count, line_releases.Count + 1,
                                                GetLineReleaseTypeHinge(setWapingFree), lines[i], null, null);
                        line_releases.Add(h);
                        releaseIds.Item2.Add(lines[i], h.id);
                    }


                }
                if (surfs != null && surfs.Count > 0)
                {
                    for (int i = 0; i < surfs.Count; i++)
                    {
                        // The surface release id follows the same count-based numbering as the
                        // node releases.
                        SurfaceRelease sr = new SurfaceRelease(surfs[i], GetSurfaceReleaseTypeHinge(setWapingFree), surface_releases.Count);

                        surface_releases.Add(sr);
                        releaseIds.Item3.Add(surfs[i], sr.id);
                    }
                }
                return releaseIds;
            }


            /// <summary>
            /// No release typing, unlike the load version of this function.. 
            /// </summary>
            public void DeleteSolids(List<int> solids)
            {
                // A null list leaves the contacts unchanged.
                if (solids != null)
                {
                    // Iterating backwards keeps the remaining indices valid after each RemoveAt.
                    for (int i = contact_solid.Count - 1; i > -1; i--)
                    {
                        bool isHit = false;
                        if (contact_solid[i] is ContactSolidBySolid csbs)
                        {
                            // Only contacts of type ContactSolidBySolid can match. Other contact
                            // kinds are always kept.
                            isHit = solids.Contains(csbs.solid.id);
                        }
                        if (isHit)
                        {
                            contact_solid.RemoveAt(i);
                        }
                    }
                }
            }

            /// <summary>
            /// Modification based on the query result.. potentially here we would require check if the loadcases are equal.. In the setop we compared gc! 
            /// </summary>
            public void Modify(List<NodeReleaseModification> modification)
            {
                foreach (var item in modification)
                {
                    if (item != null)
                    {
                        foreach (var t in item.types)
                        {
                            // Types named in item.types are changed in place, so every release
                            // that uses them sees the change.
                            GetNodeReleaseTypeById(t).Modify(item); //typy nemodifikuju podle toho na co jsou aplikované! Potud to je ok!
                        }
                        //if we want last loadcase to be modified, we have to check if release type is mine only to that release!!
                        //also if we know that we want one one LC edited (cause we know we are going to use some min/margs and  want to override the strants)
                        //then we clone no need for GC in that calse -> there would be instead list of LC for we we want to change the release! ?? interesting!??
                        Dictionary<int, NodeReleaseType> usedTypesOfThisMod = new Dictionary<int, NodeReleaseType>();
                        if (item.ids?.Count > 0)
                        {
                            for (int i = 0; i < item.ids.Count; i++)
                            {
                                // Ids that match no node release are ignored.
                                int index = node_releases.FindIndex(x => x.id == item.ids[i]);
                                if (index > -1)
                                {
                                    var nr = node_releases[index];
                                    // The type of each targeted release is cloned once per
                                    // modification. Releases that shared a type keep sharing the
                                    // new clone rather than getting one copy each.
                                    if (!usedTypesOfThisMod.TryGetValue(nr.release.id, out NodeReleaseType use_type))
                                    {
                                        use_type = DeepClone(nr.release, false);
                                        // The new id is one above the current maximum; for
                                        // example, ids 1, 4 and 7 give 8. Enumerable.Max throws on
                                        // an empty sequence, so node_release_type must not be
                                        // empty here. The index set on the clone is the list
                                        // position it is about to take.
                                        int max_id = node_release_type.Max(x => x.id);
                                        use_type.SetIdIx(use_type.id, max_id + 1, node_release_type.Count);
                                        use_type.Modify(item);
                                        node_release_type.Add(use_type);
                                        // The table is keyed by id and Add throws on a duplicate,
                                        // so the clone must receive an id not yet in the table.
                                        table.node_release_type.Add(use_type.id, use_type);
                                        usedTypesOfThisMod.Add(nr.release.id, use_type);
                                    }
                                    // Only releases listed in item.ids are switched to the
                                    // modified clone. Other users of the original type are left
                                    // unchanged.
                                    nr.Modify(use_type);
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Modification based on the query result.. potentially here we would require check if the loadcases are equal.. In the setop we compared gc! 
            /// </summary>
            public void Modify(List<LineReleaseModification> modification, bool isLineConnection = false)
            {
                foreach (var item in modification)
                {
                    if (item != null)
                    {

                        foreach (var t in item.types)
                        {
                            GetLineReleaseTypeById(t).Modify(item); //typy nemodifikuju podle toho na co jsou aplikované! Potud to je ok!
                        }
                        //if we want last loadcase to be modified, we have to check if release type is mine only to that release!!
                        //also if we know that we want one one LC edited (cause we know we are going to use some min/margs and  want to override the strants)
                        //then we clone no need for GC in that calse -> there would be instead list of LC for we we want to change the release! ?? interesting!??
                        Dictionary<int, LineReleaseType> usedTypesOfThisMod = new Dictionary<int, LineReleaseType>();
                        if (item.ids?.Count > 0)
                        {
                            for (int i = 0; i < item.ids.Count; i++)
                            {
                                // With isLineConnection set, item.ids refer to connection ids
                                // instead of line release ids, and only LineConnection entries are
                                // modified.
                                if (!isLineConnection)
                                {
                                    int index = line_releases.FindIndex(x => x.id == item.ids[i]);
                                    if (index > -1)
                                    {
                                        var nr = line_releases[index];
                                        if (!usedTypesOfThisMod.TryGetValue(nr.release.id, out LineReleaseType use_type))
                                        {
                                            use_type = DeepClone(nr.release, false);
                                            // This follows the same max+1 id rule as the node
                                            // version, so line_release_type must not be empty.
                                            int max_id = line_release_type.Max(x => x.id);
                                            use_type.SetIdIx(use_type.id, max_id + 1, line_release_type.Count);
                                            use_type.Modify(item);
                                            line_release_type.Add(use_type);
                                            table.line_release_type.Add(use_type.id, use_type);
                                            usedTypesOfThisMod.Add(nr.release.id, use_type);
                                        }
                                        nr.Modify(use_type);
                                    }
                                }
                                else
                                { //edit release connections
                                    for (int j = 0; j < connection.Count; j++)
                                    {
                                        if (connection[j].id == item.ids[i])
                                        {
                                            if (connection[j] is LineConnection lc)
                                            {
                                                lc.Modify(item);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Surface hinges are only matched when line releases exist. Each entry
                        // pairs a released surface id with the lines it applies to.
                        if (item.surface_hinges?.Count > 0 && line_releases.Count > 0)
                        {
                            // The search is bounded to the releases present at this point.
                            int last_line_releases = line_releases.Count;
                            for (int i = 0; i < item.surface_hinges.Count; i++)
                            {
                                var mod_line_hinge = item.surface_hinges[i];
                                // This matches the first surface-hinge release whose released
                                // surfaces include the given id and whose first line is listed.
                                // A null line list matches any line.
                                int index = line_releases.FindIndex(0, last_line_releases, x => x.surf_hinge && (x.relesed_surface?.Any(a => a.id == mod_line_hinge.Item1)).GetValueOrDefault() && (mod_line_hinge.Item2 == null || mod_line_hinge.Item2.Contains(x.lines[0].Value)));
                                if (index > -1)
                                {
                                    if (mod_line_hinge.Item2 == null || mod_line_hinge.Item2.Contains(line_releases[index].lines[0].Value))
                                    {
                                        var nr = line_releases[index];
                                        // The clone cache is shared with the ids loop above, so a
                                        // type already cloned for this modification is reused for
                                        // the surface hinges.
                                        if (!usedTypesOfThisMod.TryGetValue(nr.release.id, out LineReleaseType use_type))
                                        {
                                            use_type = DeepClone(nr.release, false);
                                            int max_id = line_release_type.Max(x => x.id);
                                            use_type.SetIdIx(use_type.id, max_id + 1, line_release_type.Count);
                                            use_type.Modify(item);
                                            line_release_type.Add(use_type);
                                            table.line_release_type.Add(use_type.id, use_type);
                                            usedTypesOfThisMod.Add(nr.release.id, use_type);
                                        }
                                        nr.Modify(use_type);
                                    }
                                }
                            }
                        }

                    }

                }
            }

            /// <summary>
            /// Modification based on the query result.. potentially here we would require check if the loadcases are equal.. In the setop we compared gc! 
            /// </summary>
            public void Modify(List<SurfaceReleaseModification> modification)
            {
                foreach (var item in modification)
                {
                    if (item != null)
                    {

                        foreach (var t in item.types)
                        {
                            GetSurfaceReleaseTypeById(t).Modify(item); //typy nemodifikuju podle toho na co jsou aplikované! Potud to je ok!
                        }
                        //if we want last loadcase to be modified, we have to check if release type is mine only to that release!!
                        //also if we know that we want one one LC edited (cause we know we are going to use some min/margs and  want to override the strants)
                        //then we clone no need for GC in that calse -> there would be instead list of LC for we we want to change the release! ?? interesting!??
                        Dictionary<int, SurfaceReleaseType> usedTypesOfThisMod = new Dictionary<int, SurfaceReleaseType>();
                        if (item.ids?.Count > 0)
                        {
                            for (int i = 0; i < item.ids.Count; i++)
                            {
                                // Ids that match no surface release are ignored.
                                int index = surface_releases.FindIndex(x => x.id == item.ids[i]);
                                if (index > -1)
                                {
                                    var nr = surface_releases[index];
                                    if (!usedTypesOfThisMod.TryGetValue(nr.release.id, out SurfaceReleaseType use_type))
                                    {
                                        use_type = DeepClone(nr.release, false);
                                        // This follows the same max+1 id rule as the node version,
                                        // so surface_release_type must not be empty.
                                        int max_id = surface_release_type.Max(x => x.id);
                                        use_type.SetIdIx(use_type.id, max_id + 1, surface_release_type.Count);
                                        use_type.Modify(item);
                                        surface_release_type.Add(use_type);
                                        table.surface_release_type.Add(use_type.id, use_type);
                                        usedTypesOfThisMod.Add(nr.release.id, use_type);
                                    }
                                    nr.Modify(use_type);
                                }
                            }
                        }


                    }


                }
            }
        }

    }
}
