/*
 * Holds the support data of the model: the Supports part with its nodal, line and surface supports
 * and subsoils, and the classes for member warping supports, nodal supports (with column shapes)
 * and line supports. Modifications change these objects in place in three ways: stiffness scaling,
 * which multiplies each linear spring constant by a per-direction factor; deactivation, which
 * either marks components Off or removes them, depending on Supports.useNewDeactivationIndication;
 * and nonlinearity deactivation, which rebuilds each linear spring as a plain Spring_linear. When
 * a modification names only some of a support's nodes or lines, the support is split: the named
 * subset moves into a new support stored in the Supports dictionaries, and the original keeps the
 * rest. Rotated member subsoils are cached in member_subsoil_section_rot by (subsoil id,
 * rotation), so each combination is built only once and later members reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Supports
        {
            /// <summary>
            /// Indicator whether node support components will be deactivated (true) or removed (false) when modified through the modify behavior.
            /// </summary>
            public static bool useNewDeactivationIndication = true; // from v.16.14

            #region deactivation
            /// <summary>
            /// Modify nonlinear supports.
            /// </summary>
            /// <param name="mod"></param>
            public void ModifyDeactivate(Analysis a, StructureModification.DeactivationNonlinearities mod)
            {
                // A null mod changes nothing. Each flag picks one support or subsoil dictionary,
                // and every entry in it has its spring components rebuilt by
                // ModifyDeactivateNonlinearity.
                if (mod != null)
                {
                    if (mod.nodal_supports)
                    {
                        // The keys are copied into a list and read by position. Only the
                        // components inside each entry are replaced, so the dictionary itself is
                        // not changed while the loop runs.
                        List<int> ln = nodal_support.Keys.ToList();
                        int n = nodal_support.Count;
                        for (int i = 0; i < n; i++)
                        {
                            nodal_support[ln[i]].ModifyDeactivateNonlinearity();
                        }
                    }

                    if (mod.line_supports)
                    {
                        List<int> ln = line_support.Keys.ToList();
                        int n = line_support.Count;
                        for (int i = 0; i < n; i++)
                        {
                            line_support[ln[i]].ModifyDeactivateNonlinearity();
                        }
                    }

                    if (mod.surface_supports)
                    {
                        List<int> ln = surface_support.Keys.ToList();
                        int n = surface_support.Count;
                        for (int i = 0; i < n; i++)
                        {
                            surface_support[ln[i]].ModifyDeactivateNonlinearity();
                        }
                    }

                    if (mod.member_subsoils)
                    {
                        List<int> ln = member_subsoil.Keys.ToList();
                        int n = member_subsoil.Count;
                        for (int i = 0; i < n; i++)
                        {
                            member_subsoil[ln[i]].ModifyDeactivateNonlinearity();
                        }
                    }

                    if (mod.surface_subsoils)
                    {
                        List<int> ln = surface_subsoil.Keys.ToList();
                        int n = surface_subsoil.Count;
                        for (int i = 0; i < n; i++)
                        {
                            surface_subsoil[ln[i]].ModifyDeactivateNonlinearity();
                        }
                        // Only when surface subsoils are processed, and only when the analysis
                        // carries GeotechnicalAssignStiffnessSettings, is surface lift switched
                        // on. Other settings types are left as they are.
                        if (a.geotechnicalSettings != null)
                        {
                            if (a.geotechnicalSettings is GeotechnicalAssignStiffnessSettings gass)
                                gass.SetSurfaceLift(true);
                        }
                    }
                }
            }
            #endregion deactivation

            #region reactivation
            /// <summary>
            /// Seting supports reactivation.
            /// </summary>
            /// <param name="mod"></param>
            public void SetReactivation(List<StructureModification.SupportReactivationBase> m, VelkaData vd)
            {
                // Appends to the supports of the VelkaData passed in, not necessarily to this
                // instance. The list stored there is a VelkaData.DeepClone of m rather than m
                // itself.
                vd.supports.supports_reactivation.AddRange(VelkaData.DeepClone<List<StructureModification.SupportReactivationBase>>(m));
            }
            #endregion reactivation

            /// <summary>
            /// Modify subsoils according to section rotations. It deep clone specific member sub.
            /// </summary>
            /// <param name="id">Subsoil id.</param>
            /// <param name="member">Member.</param>
            /// <param name="rotation">Rotation.</param>
            /// <returns></returns>
            public MemberSubsoil ModifySubsoilDueToSectionRotation(int id, int member, double rotation)
            {
                MemberSubsoil newsub;
                // The cache key compares the rotation as an exact double, so 0.1 and 0.1000001
                // produce two separate rotated subsoils.
                var key = (id, rotation);

                // Cache hit: the member is moved from subsoil id to the rotated subsoil already
                // built for the same id and rotation, and that shared subsoil is returned.
                if (member_subsoil_section_rot.TryGetValue(key, out int sub_id))
                {
                    member_subsoil[id].RemoveMember(member);
                    member_subsoil[sub_id].AddMember(member);
                    newsub = member_subsoil[sub_id];
                }
                else
                {
                    // Cache miss: a rotated variant is derived from subsoil id and holds only this
                    // member, and the member is taken off the original subsoil.
                    newsub = member_subsoil[id].ModifySubsoilDueToSectionRotation(rotation);
                    newsub.SetMembers(new List<int> { member });
                    member_subsoil[id].RemoveMember(member);
                    // The new id is one above the largest key and the index is the current count.
                    // Example: keys {1, 2, 5} give id 6 and index 3. Max cannot see an empty set
                    // here because member_subsoil[id] has already been read.
                    newsub.SetIdIx(member_subsoil.Keys.Max() + 1, member_subsoil.Count);
                    AddMemberSubsoil(newsub);
                    // Records the new id so that the next member with the same subsoil and
                    // rotation takes the cache-hit branch.
                    member_subsoil_section_rot.Add(key, newsub.id);
                }

                return newsub;
            }

            #region Members with end warping support IDs
            /// <summary>
            /// Nulling the <see cref="memberTrussSubsoil"/> numeric variable. This varialbe is updated during analysis - DO NOT USE!
            /// </summary>
            public void NullMemberTrussSubsoilVariable() => memberTrussSubsoil = null;
            #endregion emeber end warping supports ids

            /// <summary>
            /// Id and index generator for generated nodal supports. Use only during making, not for generating for analysis.
            /// </summary>
            struct SupportIdGenerator
            {  // from v.16.14
                /// <summary>
                /// Holds the last id handed out. AddGeneratedNodalSupport pre-increments it, so the
                /// first generated support gets fId + 1. Passing it by ref keeps the counter shared
                /// across calls.
                /// </summary>
                public int fId;
            }

            private void AddGeneratedNodalSupport(List<(int, int)> nodes, Rotation rot, List<direction> directions, ref SupportIdGenerator idGenerator)
            {
                // An empty direction list adds nothing and does not advance the id counter.
                if (directions.Count > 0)
                {
                    // Every requested direction becomes a rigid linear spring. The capacity of 3
                    // is only the initial size.
                    List<Spring_base> comps = new List<Spring_base>(3);
                    foreach (direction item in directions)
                        comps.Add(new Spring_linear(item, rigid: true));
                    // The index is the dictionary count before the add, so successive generated
                    // supports get consecutive indices.
                    NodalSupport sup = new NodalSupport(++idGenerator.fId, nodal_support.Count, nodes, rot, comps);
                    nodal_support.Add(sup.id, sup);
                }
            }
        }
        #region supports
        /// <summary>
        /// Warping support at a distance along a member, either rigid or given by an optional
        /// value. Only the node can change after construction, through SetNode.
        /// </summary>
        [Serializable]
        public class MemberWarpingSupport
        {
            /// <summary>
            /// Every property has a private setter and is set once in the constructor.
            /// </summary>
            public int id { get; private set; }
            public bool rigid { get; private set; }
            public double? value { get; private set; }
            public int? node { get; private set; }
            public double distance { get; private set; }
            public MemberWarpingSupport(int id, double distance, bool rigid, double? value = null, int? node = null)
            {
                this.id = id;
                this.distance = distance;
                this.rigid = rigid;
                this.value = value;
                this.node = node;
            }
            /// <summary>
            /// Replaces any node given to the constructor.
            /// </summary>
            public void SetNode(int nodeId)
            {
                node = nodeId;
            }
        }

        /// <summary>
        /// Nodal supports
        /// </summary>
        [Serializable]
        public class NodalSupport
        {
            /// <summary>
            /// The id is the dictionary key used when the support comes from XML or is split off by
            /// stiffness scaling. Supports split off by deactivation are stored under a different
            /// key.
            /// </summary>
            public int id { get; private set; }
            public int ix { get; private set; }
            /// <summary>
            /// Only set through the second constructor. Split-offs made by stiffness scaling pass
            /// null here.
            /// </summary>
            public Column? column { get; private set; }
            public List<Spring_base> components { get; private set; } = new List<Spring_base>();
            /// <summary>
            /// Each entry pairs a node id (Item1) with a second value. The XML constructor always
            /// sets that second value to 0. Node lookups and splitting compare only Item1.
            /// </summary>
            public List<(int, int)> node { get; private set; }
            /// <summary>
            /// Not assigned anywhere in this file, so it stays false unless set elsewhere.
            /// </summary>
            public bool generated_after_mesh = false;
            public Rotation? rotation { get; private set; }
            /// <summary>
            /// A pair of an offset array and its rotation, converted from XML by
            /// ConvertEccentricity. Null means no eccentricity.
            /// </summary>
            public (double[], Rotation)? eccentricity = null;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="RS">Basic class for serialization.</param>
            /// <param name="VD">VelkaData class.</param>
            /// <param name="index">Index in the list.</param>
            public NodalSupport(ref SolverMi.XML.nodal_support_general RS, ref VelkaData VD, int index)
            {
                ix = index;
                // A checked cast throws OverflowException if the XML id or a node id does not fit
                // in an int.
                id = checked((int)RS.id);
                node = new List<(int, int)>(RS.nodes.Length);
                for (int i = 0; i < RS.nodes.Length; i++)
                {
                    node.Add((checked((int)RS.nodes[i]), 0));
                }

                // Components are added only for directions present in the XML, in the order x, y,
                // z, phi_x, phi_y, phi_z, dof_7, so a support with none of them ends up with an
                // empty list.
                if (RS.x != null)
                {
                    components.Add(CreateSpringComponent(RS.x, direction.x, VD, true, false));
                }
                if (RS.y != null)
                {
                    components.Add(CreateSpringComponent(RS.y, direction.y, VD, true, false));
                }
                if (RS.z != null)
                {
                    components.Add(CreateSpringComponent(RS.z, direction.z, VD, true, false));
                }
                if (RS.phi_x != null)
                {
                    components.Add(CreateSpringComponent(RS.phi_x, direction.phi_x, VD, true, false));
                }
                if (RS.phi_y != null)
                {
                    components.Add(CreateSpringComponent(RS.phi_y, direction.phi_y, VD, true, false));
                }
                if (RS.phi_z != null)
                {
                    components.Add(CreateSpringComponent(RS.phi_z, direction.phi_z, VD, true, false));
                }
                if (RS.dof_7 != null)
                {
                    components.Add(CreateSpringComponent(RS.dof_7, direction.dof_7, VD, true, false));
                }
                // Without an XML rotation the property stays null.
                if (RS.rotation != null)
                {
                    rotation = Rotation.AssignRotation(RS.rotation, VD);
                }

                if (RS.eccentricity != null)
                {
                    eccentricity = ConvertEccentricity(RS.eccentricity, VD);
                }
            }
            /// <summary>
            /// The lists are stored by reference, not copied. Callers that split a support pass
            /// cloned components so the two supports do not share springs.
            /// </summary>
            public NodalSupport(int id, int ix, List<(int, int)> node, Rotation? rotation, List<Spring_base> components, Column? column = null)
            {
                this.id = id;
                this.ix = ix;
                this.node = node;
                this.rotation = rotation;
                this.components = components;
                this.column = column;
            }
            /// <summary>
            /// Swaps the whole node list reference.
            /// </summary>
            public void SetNodes(List<(int, int)> nodes)
            {
                node = nodes;
            }
            /// <summary>
            /// Returns only the node ids and keeps duplicates.
            /// </summary>
            public List<int> GetNodesIds()
            {
                return node.Select(x => x.Item1).ToList();
            }

            /// <summary>
            /// Nodal support modification.
            /// </summary>
            /// <param name="m">Modification class.</param>
            /// <param name="supports">Node support class.</param>
            public void Modify(StructureModification.NodalSupportModification m, Supports supports)
            {
                // An empty node list means the whole support is scaled. Otherwise only the
                // support's own entries for the requested ids are collected, taking the first
                // match for each id.
                if (m != null)
                {
                    if (m.nodes.Count > 0)
                    {
                        List<(int, int)> inside = new List<(int, int)>();
                        int n = m.nodes.Count;
                        for (int i = 0; i < n; i++)
                        {
                            int index = node.FindIndex(x => x.Item1 == m.nodes[i]);
                            if (index > -1)
                            {
                                inside.Add(node[index]);
                            }
                        }

                        // If no requested id belongs to this support, nothing changes.
                        if (inside.Count > 0)
                        {
                            // If the matched count equals the node count, the support is scaled in
                            // place and no new support is made.
                            if (inside.Count == node.Count)
                            {
                                Modify(m);
                            }
                            else
                            {
                                // Split example: nodes 1, 2, 3 with m.nodes = [2]. A new support
                                // at node 2 gets cloned springs, the same rotation and a cloned
                                // eccentricity, and is scaled. This support keeps nodes 1 and 3
                                // unscaled.
                                int c = supports.nodal_support.Count;
                                // The new id is one above the largest key and the index is the
                                // current count. Column is not carried over.
                                NodalSupport newSupport = new NodalSupport(supports.nodal_support.Keys.Max() + 1, c, inside, rotation, VelkaData.DeepClone<List<Spring_base>>(components), null);
                                newSupport.eccentricity = eccentricity == null ? null : VelkaData.DeepClone<(double[], Rotation)?>(eccentricity);
                                newSupport.Modify(m);
                                supports.AddNodalSupport(newSupport);
                                // Except works as a set, so it also collapses duplicate node
                                // entries in what remains.
                                node = node.Except(inside).ToList();
                            }
                        }
                    }
                    else
                    {
                        Modify(m);
                    }
                }
            }
            private void Modify(StructureModification.NodalSupportModification m)
            {
                // Each linear spring constant is multiplied by one factor. Example: c = 1000 with
                // factor_z = 0.5 on a z spring gives 500.
                if (m != null)
                {
                    for (int i = 0; i < components.Count; i++)
                    {
                        if (components[i] is Spring_linear)
                        {
                            Spring_linear x = (Spring_linear)components[i];
                            // The branches are tested in order and only the first match applies. A
                            // direction that matches no branch, such as dof_7, is left unscaled.
                            if (x.direction == direction.x || x.direction == direction.all || x.direction == direction.translation)
                            {
                                x.ModifyC(x.c * m.factor_x);
                            }
                            else
                            if (x.direction == direction.y || x.direction == direction.all || x.direction == direction.translation)
                            {
                                x.ModifyC(x.c * m.factor_y);
                            }
                            else
                            if (x.direction == direction.z || x.direction == direction.all || x.direction == direction.translation)
                            {
                                x.ModifyC(x.c * m.factor_z);
                            }
                            else
                            if (x.direction == direction.phi_x || x.direction == direction.all || x.direction == direction.rotation)
                            {
                                x.ModifyC(x.c * m.factor_phi_x);
                            }
                            else
                            if (x.direction == direction.phi_y || x.direction == direction.all || x.direction == direction.rotation)
                            {
                                x.ModifyC(x.c * m.factor_phi_y);
                            }
                            else
                            if (x.direction == direction.phi_z || x.direction == direction.all || x.direction == direction.rotation)
                            {
                                x.ModifyC(x.c * m.factor_phi_z);
                            }
                        }
                        else
                        {
                            // Any component that is not a Spring_linear throws. Components earlier
                            // in the list have already been scaled when this happens.
                            throw new Exception("Component " + components[i].ToString() + " does not inherite Spring_linear.");
                        }
                    }
                }
            }

            /// <summary>
            /// Deactivation modification.
            /// </summary>
            /// <param name="m">Modification class.</param>
            /// <param name="supports">Node support class.</param>
            public void Modify(StructureModification.DeactivationNodalSupportModification m, Supports supports)
            {
                if (m != null)
                {
                    List<(int, int)>? inside = null;
                    // Null or empty specific_nodes means the whole support. When specific nodes
                    // are given, inside holds this support's entries whose ids are among them.
                    bool applyInSureNodes = m.specific_nodes?.Count > 0;
                    if (applyInSureNodes)
                    {
                        inside = node.Where(x => m.specific_nodes.Contains(x.Item1)).ToList();
                        // If none of the given nodes belong to this support, the flag drops to
                        // false and the whole support is deactivated by the loop below.
                        applyInSureNodes = inside.Count > 0;
                    }
                    if (applyInSureNodes && inside?.Count > 0)
                    {
                        // The nodes not selected. If none remain, the selection covers the whole
                        // support and the code falls through to in-place deactivation.
                        List<(int, int)> outside = node.Except(inside).ToList();
                        if (outside.Count > 0)
                        {
                            // create new support --> due to different deactivation that than full support.
                            NodalSupport newSupport = VelkaData.DeepClone<NodalSupport>(this);
                            // The deep clone carries the selected nodes and this support keeps the
                            // rest. The recursive call then finds every clone node selected and
                            // deactivates the clone in place.
                            newSupport.SetNodes(inside.ToList());
                            node = outside;
                            newSupport.Modify(m, supports);
                            // With useNewDeactivationIndication true, components are only marked
                            // Off, so the count stays the same and the clone is always stored.
                            // With removal, a clone with no components left is dropped.
                            if (newSupport.components.Count > 0)
                            {
                                // The key is the first of 0, -1, -2, … not yet used. Example: keys
                                // 0 and -1 taken gives -2. The clone keeps the original's id and
                                // ix, so its key differs from its id.
                                int c = 0;
                                while (supports.nodal_support.ContainsKey(c)) --c;
                                supports.nodal_support.Add(c, newSupport);
                            }

                            return;
                        }
                        // else: apply modification standardly
                    }

                    // Runs backwards so that RemoveAt does not shift components not yet visited.
                    for (int i = components.Count - 1; i > -1; --i)
                    {
                        // A null deactivateList makes the comparison null != false, which is true,
                        // so every component is affected. Otherwise only the listed directions
                        // are.
                        if (m.deactivateList?.Contains(components[i].direction) != false)
                            if (Supports.useNewDeactivationIndication)
                                components[i].stav = Spring_base.e_stav.Off;
                            else
                                components.RemoveAt(i);
                    }
                }
            }

            public void ModifyDeactivateNonlinearity()
            {
                // comp is the same list object as components, so the replacements go straight into
                // the support.
                List<Spring_base> comp = components;
                for (int i = 0, n = comp.Count; i < n; i++)
                {
                    // The type test also matches classes derived from Spring_linear. Each match is
                    // rebuilt as a plain Spring_linear with the same direction, rigidity and
                    // multiplier. Components of other types are untouched.
                    if (comp[i] is Spring_linear x)
                    {
                        var stav = comp[i].stav;
                        // A rigid spring gets c = NaN, and a non-rigid one keeps its constant.
                        comp[i] = new Spring_linear(x.direction, c: x.rigid == true ? double.NaN : x.c, rigid: x.rigid, multiplier: x.multiplier);
                        // Carries over the on/off state, so earlier deactivation survives the
                        // rebuild.
                        comp[i].stav = stav;
                    }
                }
            }


            /// <summary>
            /// Column shape attached to a nodal support, with an optional list of surfaces to
            /// create.
            /// </summary>
            [Serializable]
            public class Column
            {
                public List<int>? surfaces_to_create { get; private set; }
                public Column(List<int>? surfaces_to_create = null)
                {
                    this.surfaces_to_create = surfaces_to_create;
                }
            }
            /// <summary>
            /// Circular column described by its diameter.
            /// </summary>
            [Serializable]
            public class Column_circular : Column
            {
                public double diameter { get; private set; }
                public Column_circular(double diameter, List<int>? surfaces_to_create = null) : base(surfaces_to_create)
                {
                    this.diameter = diameter;
                }
            }
            /// <summary>
            /// Rectangular column described by breadth, height and a rotation angle.
            /// </summary>
            [Serializable]
            public class Column_rectangular : Column
            {
                public double breadth { get; private set; }
                public double height { get; private set; }
                /// <summary>
                /// Angle in degrees
                /// </summary>
                public double rotation_angle { get; private set; }
                public Column_rectangular(double breadth, double height, double rotation_angle, List<int>? surfaces_to_create = null) : base(surfaces_to_create)
                {
                    this.breadth = breadth;
                    this.height = height;
                    this.rotation_angle = rotation_angle;
                }
            }
        }
        /// <summary>
        /// Line supports
        /// </summary>
        [Serializable]
        public class LineSupp
        {
            /// <summary> Line support ID.</summary>
            public int id { get; private set; }
            /// <summary> Line support index.</summary>
            public int ix { get; private set; }
            /// <summary>
            /// Filled in direction order from XML and replaced or scaled by the modifications.
            /// </summary>
            public List<Spring_base> components { get; private set; } = new List<Spring_base>();
            /// <summary>
            /// Each entry pairs a line id (Item1) with a second value that the XML constructor sets
            /// to 0.
            /// </summary>
            public List<(int, int)> line { get; private set; }
            public Rotation? rotation { get; private set; }
            /// <summary>
            /// A pair of offsets and rotation, as for nodal supports. Null means no eccentricity.
            /// </summary>
            public (double[], Rotation)? eccentricity = null;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="RS">Serialization class.</param>
            /// <param name="VD">VelkaData class.</param>
            /// <param name="index">Index in the list.</param>
            public LineSupp(SolverMi.XML.line_support_base RS, ref VelkaData VD, int index)
            {
                ix = index;
                // Checked casts throw OverflowException on ids beyond the int range.
                id = checked((int)RS.id);
                line = new List<(int, int)>(RS.lines.Length);
                for (int i = 0; i < RS.lines.Length; i++)
                {
                    // Each line id is resolved through GetLineById, and the id of the returned
                    // line is stored.
                    line.Add((VD.GetLineById(checked((int)RS.lines[i])).id, 0));
                }

                // Unlike nodal supports there is no dof_7 component. Only directions present in
                // the XML are added.
                if (RS.x != null)
                {
                    components.Add(CreateSpringComponent(RS.x, direction.x, VD, true, false));
                }
                if (RS.y != null)
                {
                    components.Add(CreateSpringComponent(RS.y, direction.y, VD, true, false));
                }
                if (RS.z != null)
                {
                    components.Add(CreateSpringComponent(RS.z, direction.z, VD, true, false));
                }
                if (RS.phi_x != null)
                {
                    components.Add(CreateSpringComponent(RS.phi_x, direction.phi_x, VD, true, false));
                }
                if (RS.phi_y != null)
                {
                    components.Add(CreateSpringComponent(RS.phi_y, direction.phi_y, VD, true, false));
                }
                if (RS.phi_z != null)
                {
                    components.Add(CreateSpringComponent(RS.phi_z, direction.phi_z, VD, true, false));
                }
                // Without an XML rotation the property stays null.
                if (RS.rotation != null)
                {
                    rotation = Rotation.AssignRotation(RS.rotation, VD);
                }

                if (RS.eccentricity != null)
                {
                    eccentricity = ConvertEccentricity(RS.eccentricity, VD);
                }
            }
            /// <summary>
            /// Lists and eccentricity are stored by reference. The split in LineSupport.Modify
            /// passes clones.
            /// </summary>
            public LineSupp(int id, int ix, List<(int, int)> line, Rotation? rotation, List<Spring_base> components, (double[], Rotation)? eccentricity)
            {
                this.id = id;
                this.ix = ix;
                this.line = line;
                this.rotation = rotation;
                this.components = components;
                this.eccentricity = eccentricity;
            }
            /// <summary>
            /// Swaps the whole line list reference.
            /// </summary>
            public void SetLines(List<(int, int)> lines)
            {
                line = lines;
            }

            /// <summary>
            /// Line support modification.
            /// </summary>
            /// <param name="m">Modification class.</param>
            public void Modify(StructureModification.LineSupportModification m)
            {
                if(m != null)
                {
                    // Same scaling rule as for nodal supports: the first matching direction branch
                    // picks the factor, and unmatched directions are left as they are.
                    for (int i = 0; i < components.Count; i++)
                    {
                        if (components[i] is Spring_linear)
                        {
                            Spring_linear x = (Spring_linear)components[i];
                            if (x.direction == direction.x || x.direction == direction.all || x.direction == direction.translation)
                            {
                                x.ModifyC(x.c * m.factor_x);
                            }
                            else
                            if (x.direction == direction.y || x.direction == direction.all || x.direction == direction.translation)
                            {
                                x.ModifyC(x.c * m.factor_y);
                            }
                            else
                            if (x.direction == direction.z || x.direction == direction.all || x.direction == direction.translation)
                            {
                                x.ModifyC(x.c * m.factor_z);
                            }
                            else
                            if (x.direction == direction.phi_x || x.direction == direction.all || x.direction == direction.rotation)
                            {
                                x.ModifyC(x.c * m.factor_phi_x);
                            }
                            else
                            if (x.direction == direction.phi_y || x.direction == direction.all || x.direction == direction.rotation)
                            {
                                x.ModifyC(x.c * m.factor_phi_y);
                            }
                            else
                            if (x.direction == direction.phi_z || x.direction == direction.all || x.direction == direction.rotation)
                            {
                                x.ModifyC(x.c * m.factor_phi_z);
                            }
                        }
                        else
                        {
                            // Any component that is not a Spring_linear throws, after earlier
                            // components have already been scaled.
                            throw new Exception("Component " + components[i].ToString() + " does not inherite Spring_linear.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Line support.
        /// </summary>
        [Serializable]
        public class LineSupport : LineSupp
        {
            /// <summary>
            /// Only set for local line supports that give an angle. Supports made by the private
            /// constructor leave it null.
            /// </summary>
            public RotationByAngleAroundAxis? rotation_angle { get; private set; }
            public coordinete_system coordinete_system { get; private set; }
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="RS">Serialization support class.</param>
            /// <param name="VD">VelkaData class.</param>
            /// <param name="index">Index in the list.</param>
            public LineSupport(ref SolverMi.XML.line_support_base RS, ref VelkaData VD, int index) : base(RS, ref VD, index)
            {
                // Type patterns are tried in order. Any other type throws after the base
                // constructor has already filled components and lines.
                switch (RS)
                {
                    case SolverMi.XML.line_support:
                        coordinete_system = coordinete_system.Global;
                        return;
                    case SolverMi.XML.line_support_local ls:
                        if (ls.rotation_angle != null)
                        {
                            rotation_angle = new RotationByAngleAroundAxis(ls.rotation_angle);
                        }
                        coordinete_system = coordinete_system.Local;
                        return;
                    default:
                        throw new Exception("Line support \"" + RS.id.ToString() + "\" is not implemented!");
                }
            }
            /// <summary>
            /// Copies everything from the base fields but the rotation angle. It is used only when
            /// a stiffness modification splits a support.
            /// </summary>
            private LineSupport(int id, int ix, List<(int, int)> line, Rotation? rotation, List<Spring_base> components, coordinete_system coordinete_system, (double[], Rotation)? eccentricity) : base(id, ix, line, rotation, components, eccentricity)
            {
                this.coordinete_system = coordinete_system;
            }

            /// <summary>
            /// Line support modification.
            /// </summary>
            /// <param name="m">Modification class.</param>
            /// <param name="supports">Node support class.</param>
            public void Modify(StructureModification.LineSupportModification m, Supports supports)
            {
                if (m != null)
                {
                    // An empty line list scales the whole support. Otherwise this support's
                    // entries for the requested line ids are collected.
                    if (m.lines.Count > 0)
                    {
                        List<(int, int)> inside = new List<(int, int)>();
                        int n = m.lines.Count;
                        for (int i = 0; i < n; i++)
                        {
                            int index = line.FindIndex(x => x.Item1 == m.lines[i]);
                            if (index > -1)
                            {
                                inside.Add(line[index]);
                            }
                        }

                        if (inside.Count > 0)
                        {
                            // When the matched count equals the line count, the support is scaled
                            // in place.
                            if (inside.Count == line.Count)
                            {
                                Modify(m);
                            }
                            else
                            {
                                int c = supports.line_support.Count;
                                // The split-off support gets id = largest key + 1, index = count,
                                // cloned springs, a cloned eccentricity when present, and the same
                                // coordinate system.
                                LineSupport newSupport = new LineSupport(supports.line_support.Keys.Max() + 1, c, inside, rotation, VelkaData.DeepClone<List<Spring_base>>(components), coordinete_system, eccentricity == null ? null : VelkaData.DeepClone<(double[], Rotation)?>(eccentricity));
                                newSupport.Modify(m);
                                supports.AddLineSupport(newSupport);
                                // The remaining lines are set through SetLines, and Except drops
                                // duplicate entries.
                                SetLines(line.Except(inside).ToList());
                            }
                        }
                    }
                    else
                    {
                        Modify(m);
                    }
                }
            }

            /// <summary>
            /// Deactivation modification.
            /// </summary>
            /// <param name="m">Modification class.</param>
            /// <param name="supports">Node support class.</param>
            public void Modify(StructureModification.DeactivationLineSupportModification m, Supports supports)
            {
                if (m != null)
                {
                    List<int>? sList = null;
                    // Matching is by line id. Null or empty specific_lines means the whole
                    // support.
                    bool applyInSureLine = m.specific_lines?.Count > 0;
                    if (applyInSureLine)
                    {
                        sList = line.Where(x => m.specific_lines.Contains(x.Item1)).Select(x => x.Item1).ToList();
                        // If none of the given lines belong here, the whole support is deactivated
                        // below.
                        applyInSureLine = sList.Count > 0;
                    }
                    if (applyInSureLine)
                    {
                        // Unlike the nodal version, outside is built with Where, so duplicate
                        // entries are kept.
                        List<(int, int)> outside = line.Where(x => !sList.Contains(x.Item1)).ToList();
                        if (outside.Count > 0)
                        {
                            // create new support --> due to different deactivation that than full support.
                            LineSupport newSupport = VelkaData.DeepClone<LineSupport>(this);
                            // The clone takes the selected lines and the original keeps the rest.
                            // The recursive call deactivates the clone in place because all its
                            // lines are selected.
                            newSupport.SetLines(line.Where(x => sList.Contains(x.Item1)).ToList());
                            SetLines(outside);
                            newSupport.Modify(m, supports);
                            if (newSupport.components.Count > 0)
                            {
                                // The clone is stored under the first unused key among 0, -1, -2,
                                // …, and only if it still has components.
                                int c = 0;
                                while (supports.line_support.ContainsKey(c)) --c;
                                supports.line_support.Add(c, newSupport);
                            }

                            return;
                        }
                        // else: apply modification standardly
                    }

                    // Runs backwards for safe RemoveAt. A null deactivateList affects every
                    // component.
                    for (int i = components.Count - 1; i > -1; --i)
                    {
                        if (m.deactivateList?.Contains(components[i].direction) != false)
                            if (Supports.useNewDeactivationIndication)
                                components[i].stav = Spring_base.e_stav.Off;
                            else
                                components.RemoveAt(i);
                    }
                }
            }

            public void ModifyDeactivateNonlinearity()
            {
                List<Spring_base> comp = components;
                // Same rebuild as for nodal supports: each Spring_linear, derived types included,
                // becomes a plain Spring_linear. Rigid springs get c = NaN, and the on/off state
                // is kept.
                for (int i = 0, n = comp.Count; i < n; i++)
                {
                    if (comp[i] is Spring_linear x)
                    {
                        var stav = comp[i].stav;
                        comp[i] = new Spring_linear(x.direction, c: x.rigid == true ? double.NaN : x.c, rigid: x.rigid, multiplier: x.multiplier);
                        comp[i].stav = stav;
                    }
                }
            }
        }
        #endregion supports
    }
}
