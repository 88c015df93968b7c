/*
 * Holds a subsoil under members: a MemberSubsoil gathers linear spring components, one per
 * direction read from the input record, along with the ids of the members it supports, a rotation
 * and an optional eccentricity. The public Modify applies stiffness factors to a chosen set of
 * member ids. When those ids cover only part of the subsoil, a new subsoil is split off,
 * registered in Supports and assigned to those members, and this one keeps the rest. The ref
 * member list shrinks by the ids handled, so the same list can be passed on to further subsoils.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class MemberSubsoil
        {
            public int id { get; private set; }

            public int ix { get; private set; }

            public List<int> members { get; private set; } = new();

            public List<Spring_base> components { get; private set; } = new();

            public double rotation { get; private set; }

            public Point_yz eccentricity { get; private set; }

            public int? winkler_rotation_reduction { get; private set; }

            /// <summary>
            /// Adds one component for each non-null field, in the fixed order x, y, z, shear_x,
            /// shear_y, shear_z, phi_x. An absent field gives no spring. The checked cast throws
            /// OverflowException when RS.id exceeds int.MaxValue.
            /// </summary>
            public MemberSubsoil(ref member_subsoil_type RS, ref VelkaData VD, int index)
            {
                ix = index;
                id = checked((int)RS.id);
                if (RS.translation_x != null) components.Add(CreateSpringComponent(RS.translation_x, direction.x, VD));
                if (RS.translation_y != null) components.Add(CreateSpringComponent(RS.translation_y, direction.y, VD));
                if (RS.translation_z != null) components.Add(CreateSpringComponent(RS.translation_z, direction.z, VD));
                if (RS.shear_x != null) components.Add(CreateSpringComponent(RS.shear_x, direction.shear_x, VD));
                if (RS.shear_y != null) components.Add(CreateSpringComponent(RS.shear_y, direction.shear_y, VD));
                if (RS.shear_z != null) components.Add(CreateSpringComponent(RS.shear_z, direction.shear_z, VD));
                if (RS.phi_x != null) components.Add(CreateSpringComponent(RS.phi_x, direction.phi_x, VD));
                // eccentricity and winkler_rotation_reduction stay null unless the record carries
                // them; the reduction is read only when its Specified flag is set.
                if (RS.eccentricity != null) eccentricity = new Point_yz(RS.eccentricity);
                if (RS.reduction_of_winkler_rotationSpecified) winkler_rotation_reduction = RS.reduction_of_winkler_rotation;
            }

            public MemberSubsoil(int id, int index)
            {
                ix = index;
                this.id = id;
            }

            /// <summary>
            /// The lists are stored by reference, so later AddMember or AddComponent calls also
            /// change the caller's lists; winkler_rotation_reduction stays null.
            /// </summary>
            public MemberSubsoil(int id, int index, List<int> members, List<Spring_base> components, double rotation, Point_yz eccentricity)
            {
                ix = index;
                this.id = id;
                this.members = members;
                this.components = components;
                this.rotation = rotation;
                this.eccentricity = eccentricity;
            }

            public void SetIdIx(int id, int ix)
            {
                this.id = id;
                this.ix = ix;
            }

            public void SetMembers(List<int> members)
            {
                this.members = members;
            }

            public void AddComponent(Spring_base component)
            {
                if (component is not null) components.Add(component);
            }

            public void AddMembers(List<int> members)
            {
                if (members is not null) this.members.AddRange(members);
            }

            /// <summary>
            /// Ids are not checked for duplicates; RemoveMember drops only the first matching id
            /// and does nothing when the id is absent.
            /// </summary>
            public void AddMember(int memberId)
            {
                members.Add(memberId);
            }

            public void RemoveMember(int memberId)
            {
                members.Remove(memberId);
            }

            /// <summary>
            /// Returns the DeepClone result carrying the new rotation; the rotation of this
            /// instance is not assigned.
            /// </summary>
            public MemberSubsoil ModifySubsoilDueToSectionRotation(double rotation)
            {
                MemberSubsoil subsoilPom = DeepClone(this);

                subsoilPom.rotation = rotation;

                return subsoilPom;
            }

            /// <summary>
            /// Does nothing unless all four arguments are non-null. Example: members {1,2,3} and
            /// membersList {2,3,7} give membersIds {2,3}. Because 1 is left over, a new subsoil
            /// with {2,3} receives the factors, this one keeps {1}, and membersList becomes {7}.
            /// </summary>
            public void Modify(StructureModification.MemberSubsoilModification m, Supports supports, Members mem, ref List<int> membersList)
            {
                if (m is not null && supports is not null && mem is not null && membersList is not null)
                {
                    List<int> membersIds = members.Intersect(membersList).ToList();

                    // True when every member of this subsoil is in membersList, and also when
                    // members is empty; the factors are then applied in place and no new subsoil
                    // is made.
                    if (members.Except(membersIds).Count() == 0)
                    {
                        Modify(m);
                    }
                    else
                    {
                        int ix = supports.member_subsoil.Count;
                        // The new id is one above the largest key in supports.member_subsoil, and
                        // ix is its current count. Components, rotation and eccentricity pass
                        // through DeepClone before the factors are applied to the new subsoil.
                        MemberSubsoil subsoilPom = new(supports.member_subsoil.Keys.Max() + 1, ix, membersIds, DeepClone(components), DeepClone(rotation), this.eccentricity is not null ? DeepClone(eccentricity) : null);
                        subsoilPom.Modify(m);

                        supports.AddMemberSubsoil(subsoilPom);

                        for (int i = 0; i < membersIds.Count; i++)
                        {
                            // Each selected member is pointed at the new subsoil before this
                            // subsoil drops those ids.
                            mem.GetMemberById(membersIds[i]).SetSubsoil(subsoilPom);
                        }

                        members = members.Except(membersIds).ToList();
                    }

                    membersList = membersList.Except(membersIds).ToList();
                }
            }

            /// <summary>
            /// Multiplies the stiffness c of each component by the factor for its direction. A
            /// component that is not Spring_linear throws, and so does a direction outside the
            /// seven cases handled.
            /// </summary>
            private void Modify(StructureModification.MemberSubsoilModification m)
            {
                if (m is not null)
                {
                    for (int i = 0; i < this.components.Count; i++)
                    {
                        if (components[i] is Spring_linear component)
                        {
                            switch (component.direction)
                            {
                                case direction.x:
                                    // A factor within 1e-21 of 1 skips ModifyC, so the modified
                                    // indication of that component stays unchanged; each case
                                    // below uses the same test.
                                    if (Math.Abs(m.factor_x - 1) > 1e-21) component.ModifyC(component.c * m.factor_x);
                                    break;
                                case direction.y:
                                    if (Math.Abs(m.factor_y - 1) > 1e-21) component.ModifyC(component.c * m.factor_y);
                                    break;
                                case direction.z:
                                    if (Math.Abs(m.factor_z - 1) > 1e-21) component.ModifyC(component.c * m.factor_z);
                                    break;
                                case direction.shear_x:
                                    if (Math.Abs(m.factor_shear_x - 1) > 1e-21) component.ModifyC(component.c * m.factor_shear_x);
                                    break;
                                case direction.shear_y:
                                    if (Math.Abs(m.factor_shear_y - 1) > 1e-21) component.ModifyC(component.c * m.factor_shear_y);
                                    break;
                                case direction.shear_z:
                                    if (Math.Abs(m.factor_shear_z - 1) > 1e-21) component.ModifyC(component.c * m.factor_shear_z);
                                    break;
                                case direction.phi_x:
                                    if (Math.Abs(m.factor_phi_x - 1) > 1e-21) component.ModifyC(component.c * m.factor_phi_x);
                                    break;
                                default:
                                    throw new Exception("Unknown direction " + component.direction.ToString() + " in MemberSubsoil " + id.ToString() + ".");
                            }
                        }
                        else throw new Exception("Component " + components[i].ToString() + " in MemberSubsoil " + id.ToString() + " does not inherite Spring_linear.");
                    }
                }
            }

            public void ModifyDeactivateNonlinearity()
            {
                for (int i = 0, ii = components.Count; i < ii; i++)
                {
                    if (components[i] is Spring_linear component)
                    {
                        // Replaces each Spring_linear, Spring_nonlinear subclasses included, with
                        // a plain Spring_linear that keeps direction, rigid and multiplier. A
                        // rigid spring gets c = NaN because that constructor throws for rigid with
                        // a non-NaN c. Physical properties, modified and stav are not carried
                        // over, so stav returns to Active.
                        components[i] = new Spring_linear(component.direction, component.rigid == true ? double.NaN : component.c, component.rigid, multiplier: component.multiplier);
                    }
                }
            }
        }
    }
}
