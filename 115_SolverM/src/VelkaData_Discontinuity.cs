/*
 * Builds the solver's model objects for discontinuities, surface openings and contacts from
 * deserialized XML input. A discontinuity picks its kind from the runtime XML subtype and builds
 * its own local nodes, lines and surfaces. It then flags the materials of the solids it lies in.
 * Openings are kept in a list with a dictionary that maps each XML id to its list index. Contacts
 * holds member hinges, releases, connections and warping chains, and can rewrite spring components
 * in place; Load1 may run only once, and it reads warping connections before member hinges so the
 * hinge-level free flag is known when hinges are processed.
 */
using SolverMi;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Discontinuity
        {
            /// <summary>
            /// Solid_hack is the kind chosen for solid_as_xfem input, which has no nodes, lines or
            /// surfaces of its own.
            /// </summary>
            public enum e_type { None, Opening, Crack, Solid_hack }
            /// <summary>
            /// Order matters here: lines are built from the nodes created just before them.
            /// Surfaces receive this object while in_solids is still empty, because in_solids is
            /// only filled after the type branch.
            /// </summary>
            public Discontinuity(XML.discontinuity_base disb, ref VelkaData VD, int index)
            {
                id = (int)disb.id;
                ix = index;
                // Every discontinuity takes the same element length, the global one from VD's mesh
                // settings, not a per-discontinuity value.
                lenght_of_elements = VD.meshSettings.glob.globalElementLength;
                if (disb is XML.opening opening)
                {
                    typ = e_type.Opening;
                    nodes = new VelkaData.Nodes(opening.nodes);
                    lines = new VelkaData.Lines(opening.lines, nodes);
                    surfaces = new VelkaData.Surfaces(opening.surfaces, this, ref VD);
                }
                else if (disb is XML.crack crack)
                {
                    typ = e_type.Crack;
                    nodes = new VelkaData.Nodes(crack.nodes);
                    lines = new VelkaData.Lines(crack.lines, nodes);
                    surfaces = new VelkaData.Surfaces(crack.surfaces, this, ref VD);
                }
                else if (disb is XML.solid_as_xfem xfem)
                {
                    typ = e_type.Solid_hack;
                    // The solid_as_xfem branch gets empty node and line collections, and its
                    // surfaces are built from null input instead of an XML array.
                    nodes = new VelkaData.Nodes();
                    lines = new VelkaData.Lines();
                    surfaces = new VelkaData.Surfaces(null, this, ref VD);
                }
                else throw new Exception("Unknown discontinuity type \"" + disb.GetType().ToString() + "\"!");
                // Index i addresses both the XML id array and in_solids, which works because Add
                // appends in order to a list that starts empty. For example, in_solids ids [4, 2]
                // give in_solids[0] = solid 4 and in_solids[1] = solid 2.
                for (int i = 0; i < disb.in_solids.Length; i++)
                {
                    in_solids.Add(VD.solids.GetSolidById(ConvertUint(disb.in_solids[i])));
                    // The flag is set on the material, so every solid sharing that material is
                    // affected as well, and nothing here sets it back to false.
                    in_solids[i].physical_properties.GetMaterial(VD.materials).XFemDiscontinuity = true;
                }
            }
            /// <summary>
            /// These lookups search only this discontinuity's own nodes, lines and surfaces, so ids
            /// are resolved in its local collections and not in VD's global ones.
            /// </summary>
            public Node NodeById(int i)
            {
                return nodes.GetNodeById(i);
            }
            public Line LineById(int i)
            {
                return lines.GetLineById(i);
            }
            public Surface SurfaceById(int i)
            {
                return surfaces.GetSurfaceById(i);
            }
            public int GetId()
            {
                return id;
            }
            public List<Solid> in_solids { get; private set; } = new List<Solid>();
        }
        [Serializable]
        public class Discontinuity_crack : Discontinuity
        {
            /// <summary>
            /// The subclasses add nothing: the base constructor still sets typ from the XML object,
            /// so passing an XML.crack gives typ Crack.
            /// </summary>
            public Discontinuity_crack(XML.crack sur, ref VelkaData VD, int index) : base(sur, ref VD, index)
            {
            }
        }
        [Serializable]
        public class Discontinuity_opening : Discontinuity
        {
            public Discontinuity_opening(XML.opening sur, ref VelkaData VD, int index) : base(sur, ref VD, index)
            {
            }
        }
        [Serializable]
        public class Discontinuity_solid_as_XFEM : Discontinuity
        {
            public Discontinuity_solid_as_XFEM(XML.solid_as_xfem sur, ref VelkaData VD, int index) : base(sur, ref VD, index)
            {
            }
        }

        [Serializable]
        public class Openings
        {
            /// <summary>
            /// SurfaceOpening and surfaceOpeningIds stay in step: each id maps to the position of
            /// its opening in the list.
            /// </summary>
            public List<Opening_surface> SurfaceOpening { get; private set; } = new();
            private Dictionary<int, int> surfaceOpeningIds { get; set; } = new Dictionary<int, int>();
            /// <summary>
            /// The private constructor leaves CreateOpenings as the only way to build an instance.
            /// </summary>
            private Openings()
            {
            }
            /// <summary>
            /// Null or empty input gives an empty Openings. opening_surface_ix counts only surface
            /// openings; since any other type throws, it always equals i. With ids 5 and 9, the map
            /// becomes {5:0, 9:1}. A repeated id makes Dictionary.Add throw.
            /// </summary>
            public static Openings CreateOpenings(opening_base[] xmlOpenings, Lines LinesObj)
            {
                Openings outOpenings = new();
                if (xmlOpenings is not null && xmlOpenings.Length > 0)
                {
                    int opening_surface_ix = 0;
                    for (int i = 0; i < xmlOpenings.Length; i++)
                    {
                        if (xmlOpenings[i] is opening_surface opening)
                        {
                            outOpenings.SurfaceOpening.Add(new Opening_surface(opening, ref LinesObj, opening_surface_ix++));
                            outOpenings.surfaceOpeningIds.Add(ConvertUint(opening.id), outOpenings.SurfaceOpening.Count - 1);
                        }
                        else throw new Exception("Unknown opening type \"" + xmlOpenings[i].GetType().ToString() + "\"!");
                    }
                }
                return outOpenings;
            }
            public Opening_surface GetSurfaceOpeningById(int i)
            {
                // Resolves the id to an index first, so an unknown id surfaces as the exception
                // from IdToIxSurfaceOpening.
                return SurfaceOpening[IdToIxSurfaceOpening(i)];
            }
            public int IdToIxSurfaceOpening(int i)
            {
                if (surfaceOpeningIds.TryGetValue(i, out int ix))
                {
                    return ix;
                }
                // Ids missing from the map are reported with their value rather than returned as a
                // default index.
                throw new Exception("Surface Opening \"" + i.ToString() + "\" was not found!");
            }
        }
        [Serializable]
        public class Opening
        {
            /// <summary>
            /// The id is cast directly from the XML id, and ix is the position the caller assigns.
            /// </summary>
            public Opening(opening_base ob, int index)
            {
                id = (int)ob.id;
                ix = index;
            }
            public int id { get; private set; }
            public int ix { get; private set; }
            public int GetId()
            {
                return id;
            }
        }
        [Serializable]
        public class Opening_surface : Opening
        {
            public Line[] lines { get; private set; } = Array.Empty<Line>();
            /// <summary>
            /// Resolves each XML line id through the global Lines collection, keeping the XML order
            /// of the boundary lines.
            /// </summary>
            public Opening_surface(XML.opening_surface sur, ref Lines LinesObj, int i) : base(sur, i)
            {
                lines = new Line[sur.lines.Length];
                for (int j = 0; j < sur.lines.Length; j++)
                {
                    lines[j] = LinesObj.GetLineById((int)sur.lines[j]);
                }
            }
            /// <summary>
            /// Same as above, but the line ids are resolved through a Section_geometry instead of a
            /// Lines collection.
            /// </summary>
            public Opening_surface(XML.opening_surface sur, Section_geometry VDSG, int i) : base(sur, i)
            {
                lines = new Line[sur.lines.Length];
                for (int j = 0; j < sur.lines.Length; j++)
                {
                    lines[j] = VDSG.LineById((int)sur.lines[j]);
                }
            }
        }
        [Serializable]
        public partial class Contacts
        {
            /// <summary>
            /// load1 makes Load1 callable only once.
            /// </summary>
            private bool load1 = false, load2 = false;
            public int? member_warping_hinge { get; private set; } = null;
            public bool set_default_as_free { get; private set; } = false;
            public bool set_default_at_hinges_as_free { get; private set; } = false;
            public bool use_releases { get; private set; } = true;
            /// <summary>
            /// Each inner list is one chain of connected members; Item1 is a member id, and Load1
            /// may overwrite Item2 with the node that member shares with the next member in the
            /// chain.
            /// </summary>
            public List<List<(int, int)>> member_warping_connection { get; private set; } = new List<List<(int, int)>>();
            public Dictionary<int, (int member, int index)> member_warping_connection_special_nodes { get; set; } = new Dictionary<int, (int member, int index)>();
            private int load_mesh = 0;
            private int? member_hinges_start = null, member_hinges_end = null;
            private Dictionary<Tuple<int, int>, int> mod_created_member_hinges { get; set; } = new Dictionary<Tuple<int, int>, int>();
            public List<MemberHinge> member_hinges { get; private set; } = new List<MemberHinge>();
            public List<NodeReleaseType> node_release_type { get; private set; } = new List<NodeReleaseType>();
            public List<LineReleaseType> line_release_type { get; private set; } = new List<LineReleaseType>();
            public List<SurfaceReleaseType> surface_release_type { get; private set; } = new List<SurfaceReleaseType>();
            public List<NodeRelease> node_releases { get; private set; } = new List<NodeRelease>();
            public List<LineRelease> line_releases { get; private set; } = new List<LineRelease>();
            public List<SurfaceRelease> surface_releases { get; private set; } = new List<SurfaceRelease>();
            public List<Contact_solid> contact_solid { get; private set; } = new List<Contact_solid>();
            public List<Connection> connection { get; private set; } = new List<Connection>();
            public List<RadialConnection> radialConnection { get; private set; } = new List<RadialConnection>();
            public List<NodalConstraint> nodalConstraints { get; private set; } = new List<NodalConstraint>();
            public ContactsTable table { get; private set; } = new ContactsTable();
            public ContactsSumTable sumTable { get; private set; } = new ContactsSumTable();
            public (int? node, int? line, int? surface) node_line_surf_release_hinges;
            public List<HangingNodesSvar> hanging_nodes_svar { get; private set; } = new List<HangingNodesSvar>();
            public List<K_contact> k_contact { get; private set; } = new List<K_contact>();
            public List<D_contact> d_contact { get; private set; } = new List<D_contact>();
            public bool nonlinearHinges;

            public Contacts()
            {
            }
            /// <summary>
            /// Scans member hinges and then the node, line and surface release types for a linear
            /// spring in direction dof_7 that has a multiplier. It returns at the first hit.
            /// Release instances and connections are not inspected.
            /// </summary>
            public bool IsUsedWarpingMultiplier()
            {
                if (member_hinges.Any(x => x.components.Any(a => (a is Spring_linear b && b.direction == direction.dof_7 && b.multiplier is not null))))
                {
                    return true;
                }
                if (node_release_type.Any(x => x.components.Any(a => (a is Spring_linear b && b.direction == direction.dof_7 && b.multiplier is not null))))
                {
                    return true;
                }
                if (line_release_type.Any(x => x.components.Any(a => (a is Spring_linear b && b.direction == direction.dof_7 && b.multiplier is not null))))
                {
                    return true;
                }
                if (surface_release_type.Any(x => x.components.Any(a => (a is Spring_linear b && b.direction == direction.dof_7 && b.multiplier is not null))))
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Only member hinges are changed. Each missing direction gets a linear spring with c
            /// 0.0, and existing components in other directions are kept. Because dof_7 is in dirs,
            /// after the loop a dof_7 component always exists, so it is always replaced by a c 0.0
            /// spring, whatever it was before.
            /// </summary>
            public void SetSelected0dContactsRigid()
            {
                List<direction> dirs = new() { direction.x, direction.y, direction.z, direction.phi_x, direction.phi_y, direction.phi_z, direction.dof_7 };
                foreach (var hinge in member_hinges)
                {
                    foreach (direction dir in dirs)
                    {
                        // The direction test looks at every component, not only at Spring_linear
                        // ones, so a spring of any kind in that direction blocks the addition.
                        if (!hinge.components.Any(xx => xx.direction == dir))
                        {
                            hinge.components.Add(new Spring_linear(dir, c: 0.0));
                        }
                    }
                    if (hinge.components.Any(xx => xx.direction == direction.dof_7))
                    {
                        int ix = hinge.components.FindIndex(xx => xx.direction == direction.dof_7);
                        hinge.components[ix] = new Spring_linear(direction.dof_7, c: 0.0);
                    }
                }
            }
            /// <summary>
            /// Applies the same rewrite to member hinges, to the components of node, line and
            /// surface releases, and to connections. The lists are changed in place.
            /// </summary>
            public void SetSelected0dContactsFree()
            {
                foreach (var hinge in member_hinges)
                {
                    Set0dContactsFree(hinge.components);
                }
                foreach (var hinge in node_releases)
                {
                    Set0dContactsFree(hinge.release.components);
                }
                foreach (var hinge in line_releases)
                {
                    Set0dContactsFree(hinge.release.components);
                }
                foreach (var hinge in surface_releases)
                {
                    Set0dContactsFree(hinge.release.components);
                }
                foreach (var con in connection)
                {
                    Set0dContactsFree(con.components);
                }
            }
            /// <summary>
            /// For x, y and z, a linear spring with value 0 is added, or it replaces the first
            /// component in that direction. The rotation directions are left as they are. Only the
            /// first dof_7 component is removed, since FindIndex returns one match.
            /// </summary>
            private void Set0dContactsFree(List<Spring_base> components)
            {
                foreach (direction dir in new List<direction>() { direction.x, direction.y, direction.z })
                {
                    if (!components.Any(xx => xx.direction == dir))
                    {
                        components.Add(new Spring_linear(dir, 0));
                    }
                    else
                    {
                        int ix = components.FindIndex(xx => xx.direction == dir);
                        components[ix] = new Spring_linear(dir, 0);
                    }
                }
                if (components.Any(xx => xx.direction == direction.dof_7))
                {
                    int ix = components.FindIndex(xx => xx.direction == direction.dof_7);
                    components.RemoveAt(ix);
                }
            }
            /// <summary>
            /// A second call throws. The free flags are copied only when their Specified
            /// counterparts are true; otherwise they keep their default of false.
            /// </summary>
            public void Load1(ref solver_input SI, ref VelkaData VD)
            {
                if (load1)
                {
                    throw new Exception("Wrong initialization!");
                }
                load1 = true;

                // Load warping connections
                if (SI.structure?.member_warping_connections is not null)
                {
                    if (SI.structure.member_warping_connections.set_default_as_freeSpecified)
                    {
                        set_default_as_free = SI.structure.member_warping_connections.set_default_as_free;
                    }
                    if (SI.structure.member_warping_connections.set_default_at_hinges_as_freeSpecified)
                    {
                        set_default_at_hinges_as_free = SI.structure.member_warping_connections.set_default_at_hinges_as_free;
                    }
                    // Warping chains are read only when one of the free flags is on; otherwise
                    // member_warping_connection stays empty.
                    if (set_default_as_free || set_default_at_hinges_as_free)
                    {
                        if (SI.structure.member_warping_connections.member_warping_connection is not null)
                        {
                            for (int k = SI.structure.member_warping_connections.member_warping_connection.Length, i = 0; i < k; i++)
                            {
                                // Only Item1 of each tuple is later used as a member id; Item2 may
                                // be replaced below.
                                List<(int, int)> con = ConvertUintArrayToListOfTuplesIntInt(SI.structure.member_warping_connections.member_warping_connection[i].members);
                                member_warping_connection.Add(con);
                            }

                            if (SI.structure.members is not null && SI.structure.members.member is not null)
                            {
                                // Find the node shared by consecutive connected members
                                for (int i = 0; i < member_warping_connection.Count; i++)
                                {
                                    // Walks consecutive pairs (j-1, j) in a chain. First throws
                                    // when no member has the requested id, so a missing id stops
                                    // loading before the null check is reached.
                                    for (int j = 1; j < member_warping_connection[i].Count; j++)
                                    {
                                        var mem1 = SI.structure.members.member.First(x => ConvertUint(x.id) == member_warping_connection[i][j - 1].Item1);
                                        var mem2 = SI.structure.members.member.First(x => ConvertUint(x.id) == member_warping_connection[i][j].Item1);
                                        if (mem1 is not null && mem2 is not null)
                                        {
                                            var line1 = VD.GetLineById((int)mem1.line);
                                            var line2 = VD.GetLineById((int)mem2.line);
                                            (int, int) startEnd1 = line1.GetStartAndEndNodesInts();
                                            (int, int) startEnd2 = line2.GetStartAndEndNodesInts();
                                            int startj = 0; int endj = 0;
                                            // Tests end-start, end-end, start-end and start-start
                                            // in that order, and the first match wins. For lines
                                            // (3,7) and (7,12), the first test matches and gives
                                            // node 7. The last member of a chain keeps its
                                            // original Item2.
                                            if (startEnd1.Item2 == startEnd2.Item1)
                                            {
                                                startj = startEnd1.Item2; endj = startEnd2.Item1; // 2-1
                                            }
                                            else if (startEnd1.Item2 == startEnd2.Item2)
                                            {
                                                startj = startEnd1.Item2; endj = startEnd2.Item2; // 2-2
                                            }
                                            else if (startEnd1.Item1 == startEnd2.Item2)
                                            {
                                                startj = startEnd1.Item1; endj = startEnd2.Item2; // 1-2
                                            }
                                            else if (startEnd1.Item1 == startEnd2.Item1)
                                            {
                                                startj = startEnd1.Item1; endj = startEnd2.Item1; // 1-1
                                            }
                                            // If no node is shared, both values stay 0 and the
                                            // tuple is left unchanged; a shared node with id 0 is
                                            // likewise treated as no match.
                                            if (startj != 0 && endj != 0)
                                            {
                                                // Value tuples cannot be changed in place, so a new
                                                // tuple holding the member id and the shared node
                                                // replaces the old element.
                                                member_warping_connection[i][j - 1] = new(member_warping_connection[i][j - 1].Item1, startj);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Load member hinges
                if (SI.structure?.member_hinges is not null)
                {
                    for (int k = SI.structure.member_hinges.Length, i = 0; i < k; i++)
                    {
                        // Each hinge gets its position i in the XML array as its index, and it is
                        // registered both in the list and in the table under its id.
                        General_MemberHinge hing = new General_MemberHinge(ref SI.structure.member_hinges[i], ref VD, i);
                        member_hinges.Add(hing);
                        table.member_hinges.Add(hing.id, hing);
                    }
                    // Must be done after all hinges are loaded
                    if (set_default_at_hinges_as_free)
                    {
                        // Runs only after every hinge exists and after the warping flags were read
                        // above, so it applies to all hinges loaded by this call.
                        for (int i = 0; i < member_hinges.Count; i++)
                        {
                            member_hinges[i].SetWarpingFree();
                        }
                    }
                }
            }
        }
    }
}
