/*
 * Defines member nonlinearity records (tearing, yielding, gap, buckling) that carry an id and
 * force or gap limits, and the `Members` collection that builds every structural member from
 * solver input. `Members` keeps the `member` list and the `memberIds` map from id to list index in
 * step; `GetMemberById` and every later change depend on that map. The constructor builds members
 * in input order and registers nodes on members as mesh refinements. It also registers warping
 * supports and part refinements, then attaches tendon and rebar sets after checking that they are
 * continuous. `DeleteMembers`, `DeleteMemberSubsoils` and `AddPileMembers` later change the built
 * collection, and each keeps the id map valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static SolverM.VelkaData;
using static SolverMi.XML;
using Newtonsoft.Json;
using System.IO.Pipes;
using static SolverM.VelkaData.Sections;
using System.Diagnostics.Eventing.Reader;
using static System.Collections.Specialized.BitVector32;
using Microsoft.VisualBasic;
using System.Buffers;
using SolverM;
using System.Net.Http.Headers;
using static SolverM.VelkaData.MeshSettings;
using System.Net.WebSockets;
using static SolverM.VelkaData.SurfaceSupport;
using static SolverM.VelkaData.Member;
using System.Security.Cryptography;



namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class MemberNonlinearity_tearing : MemberNonlinearity
        {
            public double tension_force { get; private set; } = double.NaN;
            public double compresion_force { get; private set; } = double.NaN;
            public double reduct_factor { get; private set; } = double.NaN;
            /// <summary>
            /// Tension comes from `n_t` and compression from `n_c`; `reduct_factor` stays NaN on
            /// this path. The checked cast throws OverflowException if the input id does not fit in
            /// an int.
            /// </summary>
            public MemberNonlinearity_tearing(SolverMi.XML.member_nonlinearity_tearing rmn) : base(checked((int)rmn.id)) { tension_force = rmn.n_t; compresion_force = rmn.n_c; }
            /// <summary>
            /// The negative limit is stored as compression and the positive limit as tension, so
            /// the argument order is compression first. A reduction factor that is not passed stays
            /// NaN.
            /// </summary>
            public MemberNonlinearity_tearing(int Iid, double Inegative, double Ipositive, double reduct_factor = double.NaN) : base(Iid) { tension_force = Ipositive; compresion_force = Inegative; this.reduct_factor = reduct_factor; }

        }
        [Serializable]
        public class MemberNonlinearity_yielding : MemberNonlinearity
        {
            public double tension_force { get; private set; } = double.NaN;
            public double compresion_force { get; private set; } = double.NaN;
            /// <summary>
            /// Same mapping as tearing: `n_t` becomes the tension limit and `n_c` the compression
            /// limit, with a checked cast of the id.
            /// </summary>
            public MemberNonlinearity_yielding(SolverMi.XML.member_nonlinearity_yielding rmn) : base(checked((int)rmn.id)) { tension_force = rmn.n_t; compresion_force = rmn.n_c; }
            /// <summary>
            /// The negative argument becomes compression and the positive argument becomes tension.
            /// </summary>
            public MemberNonlinearity_yielding(int Iid, double Inegative, double Ipositive) : base(Iid) { tension_force = Ipositive; compresion_force = Inegative; }

        }
        [Serializable]
        public class MemberNonlinearity_gap : MemberNonlinearity
        {
            public double negative_gap { get; private set; } = double.NaN;
            public double positive_gap { get; private set; } = double.NaN;
            /// <summary>
            /// The compressive slip `u_c` becomes the negative gap and the tensile slip `u_t` the
            /// positive gap.
            /// </summary>
            public MemberNonlinearity_gap(SolverMi.XML.member_nonlinearity_slippage rmn) : base(checked((int)rmn.id)) { negative_gap = rmn.u_c; positive_gap = rmn.u_t; }
        }
        [Serializable]
        public class MemberNonlinearity_buckling : MemberNonlinearity
        {
            /// <summary>
            /// Carries only the id; it has no limits of its own.
            /// </summary>
            public MemberNonlinearity_buckling(int Iid) : base(Iid) { }
        }
        [Serializable]
        public class MemberNonlinearity
        {

            /// <summary>
            /// Set only through the constructor, so the id cannot change after creation.
            /// </summary>
            public int id { get; private set; }
            public MemberNonlinearity(int Iid) { id = Iid; }


        }
        [Serializable]
        public partial class Members
        {
            /// <summary>
            /// Stays false unless the input marks the flag as specified.
            /// </summary>
            public bool consider_stress_stiffness_for_rigid_members { get; private set; }
            /// <summary>
            /// Index in this list is the value stored in `memberIds`, so any removal or reordering
            /// must be followed by rebuilding that map.
            /// </summary>
            public List<Member> member { get; private set; } = new List<Member>();
            /// <summary>
            /// Maps member id to its index in `member`. `Dictionary.Add` throws on a duplicate id,
            /// so two members with the same id fail construction.
            /// </summary>
            public Dictionary<int, int> memberIds { get; private set; } = new Dictionary<int, int>();
            /// <summary>
            /// Number of members read from input; later additions or deletions here do not update
            /// it.
            /// </summary>
            public int originalCount { get; private set; }
            /// <summary>
            /// Ids of cable-on-pulley members; stays null until the first one is met.
            /// </summary>
            public List<int> pulley_old { get; private set; }
            /// <summary>
            /// Each inner list holds the receiving member ids of one tendon set, in chain order;
            /// stays null when no tendons exist.
            /// </summary>
            public List<List<int>> tendons { get; private set; }
            /// <summary>
            /// Same layout as `tendons`, filled from rebar sets.
            /// </summary>
            public List<List<int>> rebars { get; private set; }
            public Dictionary<int, List<int>> macro_member { get; private set; } = new Dictionary<int, List<int>>();
            /// <summary>
            /// Entries whose key is a deleted member id are dropped in `DeleteMembers`.
            /// </summary>
            public Dictionary<int, double?> member_reduction { get; private set; } = new Dictionary<int, double?>();
            public StructureModification.MemberModification.Code members_reduction_code { get; private set; } = null;


            /// <summary>
            /// If the structure, its members block or the member array is null, nothing is built
            /// and the list stays empty. Each input element adds exactly one member, so list index
            /// equals loop index. This is why `member[membitr]` after the switch is the member just
            /// added.
            /// </summary>
            public Members(ref SolverMi.XML.solver_input SI, ref VelkaData VD)
            {
                if (SI.structure?.members is { } members && members.member is { } minp)
                {
                    // Copies the input nodes-on-member into the beam, then registers the
                    // percentage-type and meter-type positions as member refinements in two
                    // separate passes.
                    void NodeOnMember(Member_beam member, SolverMi.XML.node_on_member[] node_on_member, MeshSettings.Refinement refinement) {
                        if (node_on_member != null)
                        {
                            // Sets capacity to the input length, since exactly one entry is added
                            // per input node.
                            member.nodes_on_member.Capacity = node_on_member.Length;
                            foreach (var non in node_on_member)
                            {
                                member.nodes_on_member.Add(new Member_beam.NodeOnMember(ConvertUint(non.node_id), non.distance_on_line, ConvertDistanceType(non.type)));
                            }
                            // percentage
                            List<Member_beam.NodeOnMember> nonslist = member.nodes_on_member.Where(x => x.distance_type == distance_type.Percentage).ToList();
                            foreach (Member_beam.NodeOnMember non in nonslist)
                            {
                                // Passes parallel lists, one null node id per position, together
                                // with the entry's distance type. That type equals the filter's
                                // type because the list was filtered on it.
                                refinement.AddMemberRefinement(member.id, nonslist.Select(xx => (int?)null).ToList(), nonslist.Select(xx => xx.position).ToList(), non.distance_type);
                            }
                            // meters
                            nonslist = member.nodes_on_member.Where(x => x.distance_type == distance_type.Meters).ToList();
                            foreach (Member_beam.NodeOnMember non in nonslist)
                            {
                                refinement.AddMemberRefinement(member.id, nonslist.Select(xx => (int?)null).ToList(), nonslist.Select(xx => xx.position).ToList(), non.distance_type);
                            }
                        }
                    }
                    // XML-serializer style pair: the value is read only when its `Specified` flag
                    // is set.
                    if (members.consider_stress_stiffness_for_rigid_membersSpecified)
                    {
                        consider_stress_stiffness_for_rigid_members = members.consider_stress_stiffness_for_rigid_members;
                    }
                    int membercount = minp.Length;
                    originalCount = membercount;
                    member = new List<VelkaData.Member>(membercount);
                    List<int> trussMemberIds = new List<int>();
                    // Stays null in this constructor, so every beam and rigid member here receives
                    // null for it.
                    Dictionary<int, int> warpingEndsWithoutHinges = null;
                    for (int membitr = 0; membitr < membercount; membitr++)
                    {
                        // Dispatch is on the runtime type of each input element; an unlisted type
                        // reaches the default branch and aborts with an exception.
                        switch (SI.structure.members.member[membitr])
                        {
                            case member_type_beam mi_type_beam:
                                {
                                    Member_beam mbeam = new Member_beam(mi_type_beam, VD, membitr, warpingEndsWithoutHinges);
                                    member.Add(mbeam);
                                    // Registered before the part refinement below, which looks the
                                    // member up in `member_warping_sup`.
                                    VD.supports.AddMemberWarpingSupport(member[membitr].id, mi_type_beam.warping_supports);
                                    NodeOnMember(mbeam, mi_type_beam.node_on_member, VD.meshSettings.refinement);
                                    if (mi_type_beam.pile is { } pile)
                                    {
                                        // The pile uses its own line when one is specified,
                                        // otherwise the line of the beam itself.
                                        int lineId = pile.lineSpecified ? ConvertUint(pile.line) : ConvertUint(mi_type_beam.line);
                                        // Tuple order is diameter, angle count, optional spike
                                        // section, line id and an empty list. `AddPileMembers`
                                        // reads the line id as Item4, the section as Item3 and
                                        // appends to the list as Item5.
                                        mbeam.SetPile((pile.diameter, pile.angles_count, pile.spikes_sectionSpecified ? ConvertUint(pile.spikes_section) : (int?)null, lineId, new List<int>()));
                                    }
                                    break;
                                }
                            case member_type_rigid mi_type_rigid:
                                // Rigid members are also built as `Member_beam`, but they get no
                                // node-on-member or pile handling.
                                member.Add(new Member_beam(mi_type_rigid, VD, membitr, warpingEndsWithoutHinges));
                                break;
                            case member_type_cable mi_type_cable:
                                member.Add(new Member_Cable(ConvertUint(mi_type_cable.section), mi_type_cable, VD, membitr));
                                break;
                            // Same member class as a plain cable, but the id is also recorded in
                            // `pulley_old`.
                            case member_type_cable_on_pulley_old mi_type_cableOnPulley:
                                member.Add(new Member_Cable(ConvertUint(mi_type_cableOnPulley.section), mi_type_cableOnPulley, VD, membitr));
                                if (pulley_old == null) { pulley_old = new List<int>(); }
                                pulley_old.Add(member.Last().id);
                                break;
                            case member_type_truss mi_type_truss:
                                {
                                    // Built without a warping argument; its id is collected for
                                    // the warping-model modification after the loop.
                                    var newTruss = new Member_beam(mi_type_truss, VD, membitr);
                                    member.Add(newTruss);
                                    NodeOnMember(newTruss, mi_type_truss.node_on_member, VD.meshSettings.refinement);
                                    trussMemberIds.Add(newTruss.id);
                                    break;
                                }
                            // The truss_n, tension, compression and buckling inputs all map to
                            // `Member_TrussN`; the input type selects the constructor overload.
                            case member_type_truss_n mi_type_truss_n:
                                member.Add(new Member_TrussN(mi_type_truss_n, VD, membitr));
                                break;
                            case member_type_tension mi_type_tension:
                                member.Add(new Member_TrussN(mi_type_tension, VD, membitr));
                                break;
                            case member_type_compression mi_type_compression:
                                member.Add(new Member_TrussN(mi_type_compression, VD, membitr));
                                break;
                            case member_type_buckling mi_type_buckling:
                                member.Add(new Member_TrussN(mi_type_buckling, VD, membitr));
                                break;
                            case member_type_spring mi_type_spring:
                                member.Add(new Member_Spring(mi_type_spring, VD, membitr));
                                break;
                            default:
                                throw new Exception("Unknown member type \"" + SI.structure.members.member[membitr].GetType().ToString() + "\"!");
                        }
                        // Refinement from the member's parts, passing its warping supports when
                        // some were registered for this id and null otherwise.
                        MemberPart.CreatePartsMeshRefinement(VD, member[membitr].id, member[membitr].parts, VD.supports.member_warping_sup.TryGetValue(member[membitr].id, out var supports) ? supports : null);
                        // Records the index only after the member is fully set up; a repeated id
                        // throws here.
                        memberIds.Add(member[membitr].id, membitr);
                    }
                    VD.supports.NullMemberTrussSubsoilVariable();
                    // In the warping model, all truss members collected above share one
                    // modification key built from the full truss id list. Each truss member then
                    // applies that key to the shared sections.
                    if (VD.globalStructureSettings.model_real == VelkaData.model_type.WARPING && trussMemberIds.Count > 0)
                    {
                        var modAnchors = new Sections.ModCreatedMemberSecsKey(null, new StructureModification.MemberModification(trussMemberIds, true, false), null);
                        foreach (var memid in trussMemberIds)
                        {
                            GetMemberById(memid).ApplyModification(modAnchors, VD.sections);
                        }
                    }
                    // Tendon and rebar sets are refused in the warping and membrane models; every
                    // other model continues.
                    if (SI.structure.tendons != null || SI.structure.rebars != null)
                    {
                        if (VD.globalStructureSettings.model_real == VelkaData.model_type.WARPING || VD.globalStructureSettings.model_real == VelkaData.model_type.MEMBRANE)
                        {
                            throw new Exception($"Error, model {VD.globalStructureSettings.model_real} is not supported for tendons.");
                        }
                        // Tendons are processed before rebars, and each type runs over dimensions
                        // 1, 2 and 3.
                        List<Member.e_tendon_type> typs = new List<Member.e_tendon_type>(2);
                        if (SI.structure.tendons != null) { typs.Add(e_tendon_type.tendon); }
                        if (SI.structure.rebars != null) { typs.Add(e_tendon_type.rebar); }
                        List<int> dimIterators = new List<int>(3) { 1, 2, 3 };
                        foreach (var typ in typs)
                        {
                            foreach (var dimIterator in dimIterators)
                            {
                                // Dimension 1, 2 or 3 selects the `on_1d`, `on_2d` or `on_3d`
                                // array of the current type; a null array is skipped.
                                member_set_base[] on;
                                switch (dimIterator)
                                {
                                    case 1:
                                        on = typ switch
                                        {
                                            e_tendon_type.tendon => SI.structure.tendons.on_1d,
                                            e_tendon_type.rebar => SI.structure.rebars.on_1d,
                                            _ => throw new Exception($"Unknown typ value \"{typ.ToString()}\" in tendons."),
                                        };
                                        break;
                                    case 2:
                                        on = typ switch
                                        {
                                            e_tendon_type.tendon => SI.structure.tendons.on_2d,
                                            e_tendon_type.rebar => SI.structure.rebars.on_2d,
                                            _ => throw new Exception($"Unknown typ value \"{typ.ToString()}\" in tendons."),
                                        };
                                        break;
                                    case 3:
                                        on = typ switch
                                        {
                                            e_tendon_type.tendon => SI.structure.tendons.on_3d,
                                            e_tendon_type.rebar => SI.structure.rebars.on_3d,
                                            _ => throw new Exception($"Unknown typ value \"{typ.ToString()}\" in tendons."),
                                        };
                                        break;
                                    default:
                                        throw new Exception($"Unknown dimIterator value \"{dimIterator.ToString()}\" in tendons.");
                                }
                                if (on != null)
                                {
                                    foreach (member_set_base mi_type_tendon in on)
                                    {
                                        // Only tendon member sets are accepted; any other set type
                                        // throws with the set serialized into the message.
                                        if (mi_type_tendon is member_set_tendon mst)
                                        {
                                            // Macros become the master members; `tendon_members`
                                            // become the receiving members, whose order defines
                                            // the chain.
                                            List<int> masterMembers = ConvertUintArrayToList(mst.macros);
                                            List<int> receivingMembers = ConvertUintArrayToList(mst.tendon_members);
                                            // Rejects a receiving id listed twice; for example [5,
                                            // 6, 5] has 3 entries but 2 distinct ones and throws.
                                            if (receivingMembers.Count != receivingMembers.Distinct().Count())
                                            {
                                                throw new Exception($"Some tendon macros in tendons are used multiple times -> ${JsonConvert.SerializeObject(mst)}");
                                            }

                                            // control of continuity between the macros
                                            int lastNodeId = 0;
                                            // Each receiving member's line must start at the node
                                            // where the previous one ended. If member 5 runs from
                                            // node 1 to node 4, the next must start at node 4, so
                                            // a member given in reverse direction fails. The first
                                            // member is not checked.
                                            for (int imem = 0; imem < receivingMembers.Count; imem++)
                                            {
                                                List<Node> nodes = GetMemberById(receivingMembers[imem]).line.node;
                                                if (imem > 0)
                                                {
                                                    if (nodes.First().id != lastNodeId)
                                                    {
                                                        throw new Exception($"Tendon macro ${imem} in tendons is not continuing on the previous one -> ${JsonConvert.SerializeObject(mst)}");
                                                    }
                                                }
                                                // After the loop this holds the end node of the last
                                                // receiving member; it stays 0 for an empty list.
                                                lastNodeId = nodes.Last().id;
                                            }

                                            // The whole ordered receiving list is stored as one
                                            // entry of `tendons` or `rebars`, created on first
                                            // use.
                                            switch (typ)
                                            {
                                                case e_tendon_type.tendon:
                                                    tendons ??= new List<List<int>>();
                                                    tendons.Add(receivingMembers);
                                                    break;
                                                case e_tendon_type.rebar:
                                                    rebars ??= new List<List<int>>();
                                                    rebars.Add(receivingMembers);
                                                    break;
                                                default: break;
                                            }

                                            // control of continuity between the master tendons
                                            if (dimIterator == 1)
                                            {
                                                // Only dimension-1 sets check master continuity. The
                                                // first master is not compared, so the check covers
                                                // only joins between consecutive masters.
                                                for (int imem = 0; imem < masterMembers.Count; imem++)
                                                {
                                                    List<Node> nodes = GetMemberById(masterMembers[imem]).line.node;
                                                    if (imem > 0)
                                                    {
                                                        if (nodes.First().id != lastNodeId)
                                                        {
                                                            throw new Exception($"Master 1D macro ${imem} in tendons is not continuing on the previous one -> ${JsonConvert.SerializeObject(mst)}");
                                                        }
                                                    }
                                                    lastNodeId = nodes.Last().id;
                                                }
                                            }
                                            // Each receiving member gets one entry per master
                                            // member, tagged with the master id, dimension and
                                            // type. The list is created the first time, so later
                                            // sets append to it.
                                            foreach (int m in receivingMembers)
                                            {
                                                Member rmem = GetMemberById(m);
                                                if (rmem.is_tendon == null)
                                                {
                                                    rmem.SetIsTendon(new List<(VelkaData.Member.Tendon ten, int mast, int dimIterator, Member.e_tendon_type typ)>());
                                                }
                                                foreach (int mast in masterMembers)
                                                {
                                                    rmem.is_tendon.Add((new Tendon(mast, Tendon.ConvertPripojeni(mst.start), Tendon.ConvertPripojeni(mst.end), Tendon.ConvertPripojeni(mst.along)), mast, dimIterator, typ));
                                                }

                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Unsupported member set: $" + JsonConvert.SerializeObject(mi_type_tendon));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Throws instead of returning a default when the id is not in the map.
            /// </summary>
            private int IdToIxMember(int i) => memberIds.TryGetValue(i, out int value) ? value : throw new Exception("Member with ID=\"" + i.ToString() + "\" was not found!");

            /// <summary>
            /// Constant-time lookup through `memberIds`; valid only while that map matches the
            /// list.
            /// </summary>
            public Member GetMemberById(int i) => member[IdToIxMember(i)];

            /// <summary>Get ids of sections used in this member's parts wehere viscosity is used (to be able to send it for viscous code)</summary>
            public List<int> GetViscosityIds()
            {
                // A set removes section ids shared by several parts or members; the returned list
                // order is not defined.
                HashSet<int> result = new HashSet<int>();
                for (int imem = 0; imem < member.Count; imem++)
                {
                    if (member[imem].parts is { } parts)
                    {
                        for (int ipt = 0; ipt < parts.Count; ipt++)
                        {
                            if (parts[ipt].start_section != null)
                            {
                                result.UnionWith(parts[ipt].start_section.GetViscosityIds());
                            }
                            if (parts[ipt].end_section != null)
                            {
                                result.UnionWith(parts[ipt].end_section.GetViscosityIds());
                            }
                        }
                    }
                }
                return result.ToList();
            }

            /// <summary>Delete members and rebuild membersIds !!!!!!However some members_with_sectionGeometry members can be left undeleted, they are just deactivated</summary>
            public void DeleteMembers(List<int> membersIds, HashSet<int> members_with_sectionGeometry)
            {
                // A member is kept if it is not listed for deletion or it has section geometry.
                // Any member whose `pile_master` is being deleted is still removed, even if it has
                // section geometry.
                member = member.Where(x => (!membersIds.Contains(x.id) || members_with_sectionGeometry.Contains(x.id)) && !(x.pile_master is { } pmas && membersIds.Contains(pmas))).ToList();
                // Filtering shifts indices, so the map is rebuilt from scratch instead of patched.
                memberIds = new Dictionary<int, int>();
                for (int i = member.Count, j = 0; j < i; j++)
                {
                    int mid = member[j].id;
                    // A member listed for deletion but kept for its section geometry is marked
                    // deactivated and stays in the map.
                    if (members_with_sectionGeometry.Contains(mid) && membersIds.Contains(mid)) { member[j].deactivated = true; }
                    memberIds.Add(mid, j);
                }
                // member_reduction
                member_reduction = member_reduction.Where(x => !membersIds.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value);
            }

            /// <summary>Deactivate subsoils of the given members</summary>
            public void DeleteMemberSubsoils(List<int> membersIds)
            {
                // A null list does nothing; ids not in the map are skipped silently, unlike
                // `GetMemberById`, which throws.
                if (membersIds != null)
                {
                    int c = membersIds.Count;
                    for (int i = 0; i < c; i++)
                    {
                        if (memberIds.TryGetValue(membersIds[i], out int value))
                        {
                            member[value].DeactivateSubsoil();
                        }
                    }
                }
            }

            /// <summary>
            /// For each id, a rigid member is created on the 1D macro's mesh nodes after its line
            /// and end nodes are ensured. If its start node lies on the line of an existing pile,
            /// it is replaced by a beam with the pile's spike section when one is set. It is then
            /// linked to that pile.
            /// </summary>
            public void AddPileMembers(VelkaData vd, List<int> membersIds)
            {
                if (membersIds != null)
                {
                    // Snapshot of (pile line id, member id) taken before any member is added, so
                    // members created here are never treated as piles.
                    var pileMems = member.Where(x => x.pile != null).Select(x => (x.pile.Value.Item4, x.id)).ToList();
                    // Known node ids, updated as nodes are added so an endpoint shared by two new
                    // members is added only once.
                    var nodes = new HashSet<int>(vd.nodes.GetNodesIds());
                    int membCount = membersIds.Count;
                    for (int i = 0; i < membCount; i++)
                    {
                        var memid = membersIds[i];
                        var meshmap = vd.mesh.GetMacro1dNodes(memid, false).ToList();
                        var line = vd.mesh.mto.GetMacro1d(memid).line;
                        // A macro line below 1 counts as absent, and a mesh line is created from
                        // the macro's node list.
                        if (line < 1) { line = vd.mesh.lin.AddLine(null, meshmap); }

                        int start = meshmap.First();
                        int end = meshmap.Last();
                        // Only the two end nodes of the mesh node list become structural nodes.
                        if (!nodes.Contains(start)) { vd.nodes.AddNode(ref vd, start); nodes.Add(start); }
                        if (!nodes.Contains(end)) { vd.nodes.AddNode(ref vd, end); nodes.Add(end); }
                        List<Node> lnodes = new List<Node>(2) { vd.GetNodeById(start), vd.GetNodeById(end) };
                        // The structural line is added only if no line with that id exists yet.
                        if (!vd.lines.TryGetLineById(line, out Line lin)) { vd.lines.AddLine(line, lnodes); }
                        Member_beam newMbeam = null;
                        int newMemberIndex = 0;
                        {
                            member_type_rigid rigidMemberInput = new member_type_rigid();
                            rigidMemberInput.id = (uint)memid;
                            rigidMemberInput.line = (uint)(line);
                            rigidMemberInput.lineSpecified = true;
                            // The new index is the count before appending, so it matches the
                            // member's position once added.
                            newMemberIndex = member.Count;
                            newMbeam = new Member_beam(rigidMemberInput, vd, newMemberIndex, null);
                            member.Add(newMbeam);
                        }
                        // Throws if the id is already used by an existing member.
                        memberIds.Add(newMbeam.id, newMemberIndex);
                        foreach (var pileMem in pileMems)
                        {
                            // The mesh node list is reused for the pile's line; `start` still
                            // holds the first node of the new member.
                            meshmap = vd.mesh.lin.GetNodesOnLine(pileMem.Item1);
                            if (meshmap.Contains(start))
                            {
                                var mexmem = GetMemberById(pileMem.Item2);
                                // Without a spike section the rigid member is kept, but it is
                                // still linked to the pile below.
                                if (mexmem.pile.Value.Item3 is { } pileMemSection)
                                {
                                    newMbeam = new Member_beam(new member_type_beam() { id = (uint)memid, line = (uint)(line), lineSpecified = true, section = (uint)mexmem.pile.Value.Item3.Value }, vd, newMemberIndex, null);
                                    // Replaces the member in the same slot, so the index already
                                    // stored in `memberIds` stays valid.
                                    member[newMemberIndex] = newMbeam;
                                }
                                // Records the final member, rigid or beam, in the pile's list; the
                                // loop then stops at the first pile whose line contains the start
                                // node.
                                mexmem.pile.Value.Item5.Add(newMbeam.id);
                                newMbeam.pile_master = pileMem.Item2;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

}
