/*
 * Member's partial members here manage a member's parts (MemberPart), the pieces of its length,
 * each with its own sections, nodes and eccentricities. They also route behaviour by the member's
 * concrete kind: beam, truss, cable or spring. SectionsInterpolation splits a tapered part into
 * one sub-part per mesh segment, each with an interpolated section. The two ApplyModification
 * overloads rewrite part sections in place. On MemberPart, the static helpers build parts from a
 * line or from segments and link adjacent parts through shared nodes. CreatePartsMeshRefinement
 * then passes those boundary nodes and fractional distances to the mesh refinement settings.
 */
using Newtonsoft.Json;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;


namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Member
        {
            /// <summary>
            /// Stores the whole pile tuple at once; a later call replaces every element, including
            /// the soil type list.
            /// </summary>
            public void SetPile((double cross_section_area_m2, int bearing_kN_m, int? buckling_kN_m, int length_m, List<int> soil_types) pile)
            {
                this.pile = pile;
            }

            /// <summary>
            /// Stores the tendon list as given; each entry pairs a Tendon with two integers and its
            /// e_tendon_type.
            /// </summary>
            public void SetIsTendon(List<(Tendon, int, int, e_tendon_type)> is_tendon)
            {
                this.is_tendon = is_tendon;
            }

            /// <summary>
            /// Turns each tapered part into a chain of sub-parts that follow the mesh, so a varying
            /// geometry section becomes a stepwise constant one. Nodes must already exist on the
            /// member line, because the mesh is queried for them.
            /// </summary>
            public void SectionsInterpolation(Sections sections, Mesh mesh)
            {
                // parts.Count is read on every pass, so the loop sees the list after it grows.
                // After a split, i moves on to the next new sub-part; its start and end sections
                // are the same object, so the id check below skips it.
                for (int i = 0; i < this.parts.Count; i++)
                {
                    if (this.parts[i].start_section != null && this.parts[i].end_section != null)
                    {
                        // Parts whose start and end share a section id have a constant section, so
                        // they are left untouched.
                        if (this.parts[i].start_section.id != this.parts[i].end_section.id)
                        {
                            // bere se jako podklad pro interpolaci jen lomeny/obecny prurez ... obdelnikovy, kruhovy, trubka
                            if (this.parts[i].start_section is Section_geometry psg && this.parts[i].end_section is Section_geometry pesg)
                            {
                                // Only pairs that SimilarGeometry accepts are interpolated; any
                                // other pair of geometry sections keeps its original part.
                                if (Section_geometry.SimilarGeometry(psg, pesg))
                                {
                                    int start_node = this.parts[i].start_node;
                                    // A node id below 1 marks an unresolved node, so the stored
                                    // percentage distance is snapped to the closest mesh node on
                                    // this member instead.
                                    if (start_node < 1)
                                    {
                                        if (!mesh.GetClosestNodeOnMemberLine(this.id, this.parts[i].start_distance, distance_type.Percentage, out start_node))
                                        {
                                            throw new Exception($"Unable to define part start location at member {this.id}!");
                                        }
                                    }
                                    int end_node = this.parts[i].end_node;
                                    if (end_node < 1)
                                    {
                                        if (!mesh.GetClosestNodeOnMemberLine(this.id, this.parts[i].end_distance, distance_type.Percentage, out end_node))
                                        {
                                            throw new Exception($"Unable to define part end location at member {this.id}!");
                                        }
                                    }
                                    // The node chain runs start node, then the mesh nodes lying
                                    // between them, then end node. Each consecutive pair becomes
                                    // one sub-part.
                                    List<int> nodes = new List<int>();
                                    nodes.Add(start_node);

                                    if (!mesh.GetNodesOn1dMacroBetweenNodes(this.id, start_node, end_node, out List<int> nodes_intermediate))
                                    {
                                        throw new Exception($"Unable to find intermidiate nodes in part on member {this.id}!");
                                    }
                                    nodes.AddRange(nodes_intermediate);


                                    nodes.Add(end_node);
                                    // lengths[j] is the real distance between chain nodes j and
                                    // j+1, so the sub-parts follow the actual mesh spacing, not
                                    // even steps.
                                    List<double> lengths = new List<double>();
                                    for (int j = 1; j < nodes.Count; j++)
                                    {
                                        lengths.Add(mesh.CalcDistance(nodes[j - 1], nodes[j]));
                                    }
                                    double lsum = lengths.Sum();

                                    // distance carries each new sub-part's start fraction; it
                                    // begins at the original part's start, which keeps the chain
                                    // contiguous.
                                    double distance = this.parts[i].start_distance;
                                    double lsum_var = 0;

                                    List<MemberPart> mps = new List<MemberPart>();
                                    for (int j = 0; j < lengths.Count; j++)
                                    {
                                        // intop is the midpoint of segment j as a fraction of the
                                        // part's length, and it is used to sample the section.
                                        // With lengths 1 and 3 (sum 4), the samples are 0.5/4 =
                                        // 0.125 and (1+1.5)/4 = 0.625.
                                        double intop = (lsum_var + lengths[j] * 0.5) / lsum;
                                        lsum_var = lsum_var + lengths[j];
                                        // The segment's end fraction within the part (0.25, then
                                        // 1.0 in the example above) is mapped onto the member's
                                        // distance range between the part's start and end
                                        // distances.
                                        double intop_global = SolverMc.Functions.LinearInterpolation(this.parts[i].start_distance, this.parts[i].end_distance, lsum_var / lsum);
                                        // The section is interpolated from the two end geometries
                                        // at the midpoint fraction, and the result is used as both
                                        // the start and end section of the sub-part.
                                        if (!sections.TryCreateSectionInterpolation(psg, pesg, intop, out MemberSection membsec))
                                        {
                                            throw new Exception($"Unable to interpolate geometry section in part on member {this.id}!");
                                        }

                                        (MemberEccentricity, MemberEccentricity) excentricities = this.parts[i].start_ecc == null && this.parts[i].end_ecc == null ? (null, null) : (this.parts[i].start_ecc, this.parts[i].end_ecc);
                                        // Sub-parts get id -1 and take their nodes from the chain.
                                        // Each one carries the original part's start and end
                                        // eccentricities.
                                        mps.Add(new MemberPart(-1, distance, intop_global, membsec, membsec, nodes[j], nodes[j + 1], excentricities.Item1, excentricities.Item2));

                                        distance = intop_global;
                                    }

                                    // The original part is replaced in place by its sub-parts,
                                    // which keeps the order of parts along the member.
                                    if (mps.Count > 0)
                                    {
                                        this.parts.RemoveAt(i);
                                        this.parts.InsertRange(i, mps);
                                    }
                                }
                            }

                        }
                    }
                }
            }

            /// <summary>
            /// With a null key nothing changes. In pre-calculation mode only geometry sections are
            /// passed to ModifySection, and the returned sections are not stored on the parts.
            /// Otherwise every start and end section is modified and written back.
            /// </summary>
            public void ApplyModification(Sections.ModCreatedMemberSecsKey m, Sections sections, bool preCalcOfGeometrySectionsModification = false, Materials materials = null)
            {
                if (m != null)
                {
                    // The part count is taken once, because this loop only replaces sections and
                    // never adds or removes parts.
                    int n = this.parts.Count;
                    for (int i = 0; i < n; i++)
                    {
                        // Start and end sections are handled separately, since a part can mix a
                        // geometry section with another kind.
                        if (!preCalcOfGeometrySectionsModification || this.parts[i].start_section is Section_geometry)
                        {
                            MemberSection new_secs = sections.ModifySection(m, this.parts[i].start_section, preCalcOfGeometrySectionsModification, materials: materials);
                            if (!preCalcOfGeometrySectionsModification)
                            {
                                this.parts[i].SetStartSection(new_secs);
                            }
                        }

                        if (!preCalcOfGeometrySectionsModification || this.parts[i].end_section is Section_geometry)
                        {
                            MemberSection new_sece = sections.ModifySection(m, this.parts[i].end_section, preCalcOfGeometrySectionsModification, materials: materials);
                            if (!preCalcOfGeometrySectionsModification)
                            {
                                this.parts[i].SetEndSection(new_sece);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Puts the section with id new_section on both ends of every part, so the whole member
            /// becomes uniform. A null swap leaves the member unchanged.
            /// </summary>
            public void ApplyModification(StructureModification.MemberModificationSectionSwap m, Sections sections)
            {
                if (m != null)
                {
                    int n = this.parts.Count;
                    for (int i = 0; i < n; i++)
                    {
                        this.parts[i].SetStartSection(sections.GetMemberSectionById(m.new_section));
                        this.parts[i].SetEndSection(sections.GetMemberSectionById(m.new_section));
                    }
                }
            }

            /// <summary>
            /// Forwards to the SetNonlinearity of the concrete member type. A spring rejects any
            /// nonlinearity, and a type not listed here raises an exception.
            /// </summary>
            public virtual void SetNonlinearity(MemberNonlinearity nonlinearity)
            {
                switch (this)
                {
                    case Member_beam mem:
                        mem.SetNonlinearity(nonlinearity);
                        break;
                    case Member_TrussN mem:
                        mem.SetNonlinearity(nonlinearity);
                        break;
                    case Member_Cable mem:
                        mem.SetNonlinearity(nonlinearity);
                        break;
                    case Member_Spring mem:
                        throw new Exception("Nonlinearity \"" + nonlinearity.GetType().ToString() + "\" in member id = \"" + this.id + "\" cannot be set.");
                    default:
                        throw new Exception("Unknown beam type \"" + this.GetType().ToString() + "\" in member id = \"" + this.id + "\".");
                }
            }

            /// <summary>
            /// Reads the end hinges, which only beams and trusses carry. The result is true when at
            /// least one end has a hinge.
            /// </summary>
            public bool GetHinges(out (MemberHinge h_start, MemberHinge h_end) hinges)
            {
                switch (this)
                {
                    case Member_beam mem:
                        hinges =  (mem.start_hinge, mem.end_hinge );
                        break;
                    case Member_TrussN mem:
                        hinges = (mem.start_hinge, mem.end_hinge);
                        break;
                    // Cables, springs and any other type report no hinges instead of throwing,
                    // unlike the other type switches in this class.
                    default:
                        hinges = (null, null);
                        break;
                }

                return hinges.h_start != null || hinges.h_end != null;
            }

            /// <summary>
            /// Beams only: at each end whose node is not in the keep list, a free-warping hinge is
            /// removed and any other hinge stays. The list must not be null.
            /// </summary>
            public void DeleteWarpingHingesAtNodes(List<int> nodes_where_not_delete)
            {
                // Returns null for a FreeWarping_MemberHinge and returns every other hinge,
                // including null, unchanged. The setters below can therefore always be called
                // safely.
                MemberHinge DeleteWarpingHinge(MemberHinge h)
                {
                    if (h != null && h is FreeWarping_MemberHinge)
                    {
                        return null;
                    }

                    return h;
                }

                if (this is Member_beam mb)
                {
                    (int, int) start_end_nodes = mb.line.GetStartAndEndNodesInts();
                    if ( ! nodes_where_not_delete.Contains(start_end_nodes.Item1))
                    {
                        mb.SetStartHinge(DeleteWarpingHinge(mb.start_hinge));
                    }

                    if (!nodes_where_not_delete.Contains(start_end_nodes.Item2))
                    {
                        mb.SetEndHinge(DeleteWarpingHinge(mb.end_hinge));
                    }
                }
            }

            /// <summary>
            /// Returns null for springs and for unlisted types, where the other switches would
            /// throw.
            /// </summary>
            public MemberNonlinearity GetNonlinearity()
            {
                MemberNonlinearity nonlinearity = null;

                switch (this)
                {
                    case Member_beam mem:
                        nonlinearity = mem.nonlinearity;
                        break;
                    case Member_TrussN mem:
                        nonlinearity = mem.nonlinearity;
                        break;
                    case Member_Cable mem:
                        nonlinearity = mem.nonlinearity;
                        break;
                    default:
                        break;
                }

                return nonlinearity;
            }

            /// <summary>
            /// Cables have no nonlinearity to switch off here, so they are a no-op. Springs are
            /// forwarded, unlike in SetNonlinearity, where they are rejected.
            /// </summary>
            public virtual void DeactivateNonlinearity()
            {
                switch (this)
                {
                    case Member_beam mem:
                        mem.DeactivateNonlinearity();
                        break;
                    case Member_TrussN mem:
                        mem.DeactivateNonlinearity();
                        break;
                    case Member_Cable mem:
                        break;
                    case Member_Spring mem:
                        mem.DeactivateNonlinearity();
                        break;
                    default:
                        throw new Exception("Unknown beam type \"" + this.GetType().ToString() + "\" in member id = \"" + this.id + "\".");
                }
            }

            /// <summary>
            /// Returns the member to use in place of this one, which may be a new object, so
            /// callers must use the return value. Beams are always returned as they are.
            /// </summary>
            public Member DeactivateTypes(bool only_nonlinear_types = false)
            {
                switch (this)
                {
                    case Member_beam mem:
                        return mem;

                    case Member_TrussN mem:
                        // With only_nonlinear_types set, trusses and springs stay as they are.
                        // Without it, every non-beam member is rebuilt as a Member_beam from
                        // itself.
                        if (only_nonlinear_types)
                        {
                            return mem;
                        }
                        else
                        {
                            return new Member_beam(mem);
                        }

                    case Member_Cable mem:
                        if (only_nonlinear_types)
                        {
                            // A cable is only made linear: it now acts in compression, and the
                            // same instance is changed and returned.
                            mem.act_in_compression = true;
                            return mem;
                        }
                        else
                        {
                            return new Member_beam(mem);
                        }

                    case Member_Spring mem:
                        if (only_nonlinear_types)
                        {
                            return mem;
                        }
                        else
                        {
                            return new Member_beam(mem);
                        }
                    default:
                        throw new Exception("Unknown beam type \"" + this.GetType().ToString() + "\" in member id = \"" + this.id + "\".");
                }
            }

            /// <summary>
            /// Subsoil exists only on beams. For trusses, cables and springs the subsoil methods do
            /// nothing or return null, and they throw only for unknown types.
            /// </summary>
            public virtual void DeactivateSubsoil()
            {
                switch (this)
                {
                    case Member_beam mem:
                        mem.DeactivateSubsoil();
                        break;
                    case Member_TrussN mem:
                        break;
                    case Member_Cable mem:
                        break;
                    case Member_Spring mem:
                        break;
                    default:
                        throw new Exception("Unknown beam type \"" + this.GetType().ToString() + "\" in member id = \"" + this.id + "\".");
                }
            }

            public virtual void SetSubsoil(MemberSubsoil subsoil)
            {
                switch (this)
                {
                    case Member_beam mem:
                        mem.SetSubsoil(subsoil);
                        break;
                    case Member_TrussN mem:
                        break;
                    case Member_Cable mem:
                        break;
                    case Member_Spring mem:
                        break;
                    default:
                        throw new Exception("Unknown beam type \"" + this.GetType().ToString() + "\" in member id = \"" + this.id + "\".");
                }
            }

            public virtual MemberSubsoil GetSubsoil()
            {
                MemberSubsoil ms = null;

                switch (this)
                {
                    case Member_beam mem:
                        ms = mem.GetSubsoil();
                        break;
                    case Member_TrussN mem:
                        ms = null;
                        break;
                    case Member_Cable mem:
                        ms = null;
                        break;
                    case Member_Spring mem:
                        ms = null;
                        break;
                    default:
                        throw new Exception("Unknown beam type \"" + this.GetType().ToString() + "\" in member id = \"" + this.id + "\".");
                }

                return ms;
            }


            /// <summary>
            /// Describes how a tendon attaches to a macro at its start, at its end and along its
            /// length. Each attachment is a connection kind plus a number whose meaning depends on
            /// that kind.
            /// </summary>
            [Serializable]
            public struct Tendon
            {
                public int macro { get; private set; }
                /// <summary>
                /// For SNAP the position holds a node id, for LOC a position value, for CONT an
                /// entity id cast to double, and for PERP and REL it is 0.
                /// </summary>
                public (pripojeni type, double position) start { get; }
                public (pripojeni type, double position) end { get; }
                public (pripojeni type, double position) along { get; }

                public enum pripojeni
                {
                    SNAP,
                    LOC,
                    PERP,
                    REL,
                    CONT
                }

                public Tendon(int macro,
                    (pripojeni type, double position) start,
                    (pripojeni type, double position) end,
                    (pripojeni type, double position) along)
                {
                    this.macro = macro;
                    this.start = start;
                    this.end = end;
                    this.along = along;
                }

                /// <summary>
                /// Formats one attachment as text. SNAP rounds the stored number to an integer, and
                /// LOC prints with invariant culture so the decimal separator is always a period.
                /// CONT is not handled here and falls through to the exception.
                /// </summary>
                public static string GetGeoString((pripojeni type, double position) pripojeni)
                {
                    switch (pripojeni.type)
                    {
                        case Tendon.pripojeni.SNAP:
                            // Convert.ToInt32 rounds to the nearest integer, with halves going to
                            // the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
                            return "SNAP " + Convert.ToInt32(pripojeni.position);

                        case Tendon.pripojeni.LOC:
                            return "LOC " + pripojeni.position.ToString(System.Globalization.CultureInfo.InvariantCulture);

                        case Tendon.pripojeni.PERP:
                            return "PERP";

                        case Tendon.pripojeni.REL:
                            return "REL";

                        default:
                            throw new Exception("Unsupported type of tendon connection " + JsonConvert.SerializeObject(pripojeni) + "!");
                    }
                }

                /// <summary>
                /// Maps an imported end-connection object to the tuple form. PERP carries no
                /// position, so 0 fills the slot.
                /// </summary>
                public static (pripojeni type, double position) ConvertPripojeni(integrate_line_to_line_ends_base pripojeni)
                {
                    switch (pripojeni)
                    {
                        case integrate_line_perpendicular mem:
                            return (Tendon.pripojeni.PERP, 0);
                        case integrate_line_position mem:
                            return (Tendon.pripojeni.LOC, mem.position);
                        case integrate_line_node mem:
                            return (Tendon.pripojeni.SNAP, mem.node);
                        case integrate_line_continue mem:
                            return (Tendon.pripojeni.CONT, (double)mem.entity);
                        default:
                            throw new Exception("Unknown type of tendon connection: " + JsonConvert.SerializeObject(pripojeni) + ".");
                    }
                }

                /// <summary>
                /// Maps an along-line connection. Only perpendicular and relative are supported,
                /// and both store 0 as the position.
                /// </summary>
                public static (pripojeni type, double position) ConvertPripojeni(integrate_line_to_line_along_base pripojeni)
                {
                    switch (pripojeni)
                    {
                        case along_line_perpendicular mem:
                            return (Tendon.pripojeni.PERP, 0);
                        case along_line_relative mem:
                            return (Tendon.pripojeni.REL, 0);
                        default:
                            throw new Exception("Unknown type of tendon connection: " + JsonConvert.SerializeObject(pripojeni) + ".");
                    }
                }
            }

            /// <summary>
            /// _default implicitly takes the value 0, and bernoulli is set explicitly to 2.
            /// </summary>
            public enum e_element_theory_type
            {
                _default,
                bernoulli = 2,
            }

            public enum e_tendon_type
            {
                tendon,
                rebar
            }
        }

        [Serializable]
        public partial class MemberPart
        {
            public int id { get; private set; }

            /// <summary>
            /// Distances are fractions of the member length. A member-wide part spans 0 to 1, and a
            /// segmented member must end at exactly 1.
            /// </summary>
            public double start_distance { get; private set; }
            public double end_distance { get; private set; }

            public MemberSection start_section { get; private set; }
            public MemberSection end_section { get; private set; }

            /// <summary>
            /// A node id below 1 means the node is not yet assigned. SectionsInterpolation and
            /// CreatePartsMeshRefinement fill these in later.
            /// </summary>
            public int start_node { get; private set; }
            public int end_node { get; private set; }

            public MemberEccentricity start_ecc { get; private set; }
            public MemberEccentricity end_ecc { get; private set; }

            public Rotation1d rotation { get; private set; }

            public MemberPart(
                int id,
                double start_distance,
                double end_distance,
                MemberSection start_section,
                MemberSection end_section,
                int start_node = 0,
                int end_node = 0,
                MemberEccentricity start_ecc = null,
                MemberEccentricity end_ecc = null)
            {
                this.id = id;
                this.start_distance = start_distance;
                this.end_distance = end_distance;
                this.start_section = start_section;
                this.end_section = end_section;
                this.start_node = start_node;
                this.end_node = end_node;
                this.start_ecc = start_ecc;
                this.end_ecc = end_ecc;
                this.rotation = rotation;
            }

            public void SetStartNode(int n)
            {
                this.start_node = n;
            }

            public void SetEndNode(int n)
            {
                this.end_node = n;
            }

            public void SetStartSection(MemberSection s)
            {
                this.start_section = s;
            }

            public void SetEndSection(MemberSection s)
            {
                this.end_section = s;
            }

            /// <summary>
            /// Gives every boundary between consecutive parts a node, creating one when neither
            /// neighbour has one. It then registers those boundaries, plus any interior warping
            /// support distances, as mesh refinement points. It returns true only when refinement
            /// settings exist and the points were added.
            /// </summary>
            public static bool CreatePartsMeshRefinement(VelkaData vd, int member_id, List<MemberPart> parts, List<MemberWarpingSupport> warpingSupports = null)
            {
                bool ok = false;
                if (vd != null && vd.nodes != null)
                {
                    List<int> ids_nodes = new List<int>();
                    List<double> dists = new List<double>();

                    // There are parts.Count - 1 internal boundaries; the member's own end nodes
                    // are not touched. An empty or single-part list gives no boundaries.
                    int n = parts.Count - 1;
                    for (int i = 0; i < n; i++)
                    {
                        // When the end of part i is unresolved, it is taken from the start of part
                        // i+1. Only if both are unresolved is a new node created, and it is then
                        // shared by both parts.
                        if (parts[i].end_node < 1)
                        {
                            if (parts[i + 1].start_node < 1)
                            {
                                // AddAndGetNode takes vd by reference and adds a node to the
                                // model, so nodes are created here even when the method later
                                // returns false.
                                int new_node = vd.nodes.AddAndGetNode(ref vd).id;

                                ids_nodes.Add(new_node);
                                parts[i + 1].SetStartNode(new_node);
                                parts[i].SetEndNode(new_node);
                            }
                            else
                            {
                                int node = parts[i + 1].start_node;

                                ids_nodes.Add(node);
                                parts[i].SetEndNode(node);
                            }
                        }
                        else
                        {
                            // An end node that is already set is kept. The start of part i+1 is
                            // not synchronised with it in this branch.
                            int node = parts[i].end_node;
                            ids_nodes.Add(node);
                            parts[i].SetEndNode(node);
                        }
                        // dists[k] and ids_nodes[k] describe the same boundary. For three parts
                        // ending at 0.3, 0.7 and 1.0, dists is [0.3, 0.7].
                        dists.Add(parts[i].end_distance);
                    }

                    // Without refinement settings the nodes are still assigned, but nothing is
                    // registered and the result is false.
                    if (vd.meshSettings != null && vd.meshSettings.refinement != null)
                    {
                        if (warpingSupports != null && warpingSupports.Count > 0)
                        {
                            // The sorted dictionary keeps boundaries ordered by distance when
                            // warping support points are merged in. Two boundaries at the same
                            // distance would make Add throw.
                            SortedDictionary<double, int> dic = new SortedDictionary<double, int>();

                            for (int i = 0; i < dists.Count; i++)
                            {
                                dic.Add(dists[i], ids_nodes[i]);
                            }

                            for (int i = 0; i < warpingSupports.Count; i++)
                            {
                                // Supports at the member ends (0 or 1) already sit on end nodes,
                                // so only interior distances are merged.
                                if (warpingSupports[i].distance != 0 && warpingSupports[i].distance != 1)
                                {
                                    // A support that falls exactly on a part boundary takes that
                                    // boundary's node. Distances are compared as exact doubles.
                                    if (dic.TryGetValue(warpingSupports[i].distance, out int node))
                                    {
                                        warpingSupports[i].SetNode(node);
                                    }
                                    else
                                    {
                                        // Any other support distance is added with node 0, which
                                        // turns into a refinement point with no node. With
                                        // boundaries {0.3:a, 0.7:b} and a support at 0.5, the
                                        // result is nodes [a, null, b].
                                        dic.Add(warpingSupports[i].distance, 0);
                                    }
                                }
                            }

                            dists = dic.Keys.ToList();
                            ids_nodes = dic.Values.ToList();
                        }

                        // Node ids below 1 are passed as null, so the refinement places its own
                        // node at that percentage distance.
                        vd.meshSettings.refinement.AddMemberRefinement(member_id, ids_nodes.Select(x => x >= 1 ? (int?)x : null).ToList(), dists, distance_type.Percentage);

                        ok = true;
                    }
                }
                return ok;
            }

            /// <summary>
            /// Builds one part covering the whole member, from 0 to 1, with the same section at
            /// both ends and the line's start and end nodes. It fails when there is no section or
            /// the line has no nodes.
            /// </summary>
            public static bool TryCreateMasterMemberPart(VelkaData vd, MemberSection memberSection, Line line, MemberEccentricity start_ecc, MemberEccentricity end_ecc, out MemberPart part)
            {
                bool ok = false;

                part = null;

                double distance_begin = 0;
                double distance_end = 1;

                if (memberSection != null && line.node.Count >= 1)
                {
                    (int begin_node, int end_node) = line.GetStartAndEndNodesInts();

                    part = new MemberPart(0, distance_begin, distance_end, memberSection, memberSection, begin_node, end_node, start_ecc, end_ecc);

                    ok = true;
                }
                return ok;
            }

            /// <summary>
            /// Builds parts from imported segments in order, each segment running from the previous
            /// segment's end distance to its own. It stops with false at the first broken link, and
            /// parts then keeps what was already built. Success requires the last part to end at
            /// exactly 1.
            /// </summary>
            public static bool TryCreateSegmentsMemberParts(VelkaData vd, MemberPart masterPart, Line line, segment_type[] segment, out List<MemberPart> parts)
            {
                bool ok = false;

                parts = new List<MemberPart>();

                if (segment != null && segment.Length != 0)
                {
                    int n = segment.Length;
                    for (int i = 0; i < n; i++)
                    {
                        // Segment node references are converted to ints and resolved through the
                        // model's node list to get the node ids stored on the part.
                        int start_node_iid = VelkaData.ConvertUint(segment[i].start_node);
                        int start_node = vd.nodes.GetNodeById(start_node_iid).id;

                        int end_node_iid = VelkaData.ConvertUint(segment[i].end_node);
                        int end_node = vd.nodes.GetNodeById(end_node_iid).id;

                        double distance_begin = i == 0 ? 0 : segment[i - 1].distance_end;
                        double distance_end = segment[i].distance_end;

                        MemberSection mem_section_start = masterPart.start_section;
                        MemberSection mem_section_end = masterPart.end_section;

                        // A segment without its own section inherits the master part's start and
                        // end sections. A specified section is used at both ends.
                        if (segment[i].sectionSpecified)
                        {
                            mem_section_start = vd.sections.GetMemberSectionById(VelkaData.ConvertUint(segment[i].section));
                            mem_section_end = mem_section_start;
                        }

                        MemberPart segmentation_part = new MemberPart(0, distance_begin, distance_end, mem_section_start, mem_section_end, start_node, end_node, null, null);

                        if (i == 0 && distance_begin != 0)
                        {
                            return ok;
                        }

                        // When both node ids are known, a segment must start at the node where the
                        // previous segment's last part ended. A gap or overlap rejects the whole
                        // set.
                        if (i > 0 && segmentation_part.start_node > 0 && parts.Last().end_node > 0 && segmentation_part.start_node != parts.Last().end_node)
                        {
                            return ok;
                        }

                        // Each segment can be split further by its own section and eccentricity
                        // entries. All resulting parts are appended in order.
                        if (!TryCreateMemberParts(vd, segmentation_part, segment[i].sections, segment[i].member_eccentricities, out List<MemberPart> mps))
                        {
                            return ok;
                        }
                        parts.AddRange(mps);
                    }

                    // The exact comparison means a total like 0.9999 fails, even though every
                    // segment on its own was accepted.
                    if (parts.Last().end_distance == 1)
                    {
                        ok = true;
                    }
                }
                return ok;
            }
        }

    }
}
