/*
 * Builds a beam member from truss input. Its default end hinges depend on whether any of its line
 * nodes has a support with fixed rotation, and it is registered with the truss subsoil. The
 * remaining members find hinges, switch nonlinearity and subsoil on or off, and replace the end
 * hinges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Member_beam : Member
        {
            public Member_beam(member_type_truss MB, VelkaData VD, int index) :
                base(MB, VD, index)
            {
                // calculate if new points must be automatically defined as hinge point from support fixed rotation points
                List<int> lineNodes = line.node.Select(x => x.id).ToList();
                // The default hinges are used when at least one node of the member's line appears
                // among the nodal supports with fixed rotation.
                bool useHingeAsDefault = VD.supports.nodalSupportFixedRotations.Intersect(lineNodes).Any();
                start_hinge = VD.contacts.GetStartMemberHinge(VD.contacts.set_default_at_hinges_as_free, useHingeAsDefault);
                end_hinge = VD.contacts.GetEndMemberHinge(VD.contacts.set_default_at_hinges_as_free, useHingeAsDefault);
                // The member id is registered with the truss subsoil first, and the updated
                // subsoil is then read back and kept.
                VD.supports.AddMemberTrussSubsoil(id);
                this.subsoil = VD.supports.GetMemberTrussSubsoil();
                if (MB.nonlinearitySpecified) this.nonlinearity = VD.GetMemberNonlinearityById((int)MB.nonlinearity);
                var member_section = VD.sections.GetMemberSectionById((int)MB.section);
                MemberEccentricity? start_ecc = null, end_ecc = null;
                if (MB.start_eccentricitySpecified) start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
                if (MB.end_eccentricitySpecified) end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, start_ecc, end_ecc, null, null, MB.member_eccentricities, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                    // An end eccentricity with no hinge location set gets its hinge placed on the
                    // eccentricity. This is checked at the start of the first part and at the end
                    // of the last part.
                    if (created_parts.First().start_ecc != null && created_parts.First().start_ecc.hingeLocation == MemberEccentricity.HingeLocation.None) created_parts.First().start_ecc.SetHingeLocation(MemberEccentricity.HingeLocation.OnEccentricity);
                    if (created_parts.Last().end_ecc != null && created_parts.Last().end_ecc.hingeLocation == MemberEccentricity.HingeLocation.None) created_parts.Last().end_ecc.SetHingeLocation(MemberEccentricity.HingeLocation.OnEccentricity);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
            }

            /// <summary>
            /// A node lying on the member, given by its id, its position along the member and how
            /// that distance is measured.
            /// </summary>
            [Serializable]
            public class NodeOnMember
            {
                public int node_id;
                public double position; // length from the start of the member
                public distance_type distance_type;

                public NodeOnMember(int node_id, double position, distance_type distance_type)
                {
                    this.node_id = node_id;
                    this.position = position;
                    this.distance_type = distance_type;
                }
            }

            /// <summary>
            /// An explicit hinge id always wins. Without one, a warping-free hinge is returned only
            /// when both useWarpingHingeAsDefault and set_default_as_free are true; otherwise the
            /// result is null.
            /// </summary>
            private MemberHinge? GetMemberHinge(uint? hinge_id, VelkaData VD, bool useWarpingHingeAsDefault, (int, int)? warpInfo)
            {
                if (hinge_id.HasValue)
                {
                    return VD.GetMemberHingeById(ConvertUint(hinge_id.Value));
                }
                else
                {
                    return useWarpingHingeAsDefault && VD.contacts.set_default_as_free ? VD.contacts.GetWarpingFreeMemberHinge(warpInfo) : null;
                }
            }
            public override void DeactivateNonlinearity() { nonlinearity = null; }
            public override void SetNonlinearity(MemberNonlinearity nonlinearity) { this.nonlinearity = nonlinearity; }
            /// <summary>
            /// The member id is removed from the subsoil's member list before the reference is
            /// dropped, so the subsoil no longer lists this member.
            /// </summary>
            public override void DeactivateSubsoil()
            {
                if (this.subsoil != null)
                    this.subsoil.members.Remove(id);
                this.subsoil = null;
            }
            /// <summary>
            /// Attaching a subsoil here does not add the member id to its member list, unlike the
            /// constructor path.
            /// </summary>
            public virtual void SetSubsoil(MemberSubsoil subsoil) { this.subsoil = subsoil; }
            public virtual MemberSubsoil? GetSubsoil() { return this.subsoil; }
            public void SetStartHinge(MemberHinge hinge) { this.start_hinge = hinge; }
            public void SetEndHinge(MemberHinge hinge) { this.end_hinge = hinge; }
        }
    }
}
