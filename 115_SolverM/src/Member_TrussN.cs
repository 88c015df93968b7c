/*
 * A truss-type member with an optional nonlinearity and optional end hinges, built either by
 * copying an existing member or from one of several input member kinds. Tension, compression and
 * buckling inputs each attach the nonlinearity found under a set IntStr id, while truss_n input
 * takes one only when its own field is specified. Every input constructor resolves the section and
 * the optional end eccentricities, then creates parts along the line, and throws with the member
 * id if that fails.
 */
using System;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Member_TrussN : Member
        {
            public MemberNonlinearity? nonlinearity { get; private set; }
            /// <summary>
            /// Set to true by the copy-from-Member constructor and by the tension, compression and
            /// buckling constructors; it stays false for the cable, spring and truss_n
            /// constructors.
            /// </summary>
            public bool isNonlinearityBeamType { get; private set; }
            public MemberHinge? start_hinge { get; private set; }
            public MemberHinge? end_hinge { get; private set; }
            /// <summary>
            /// Takes the nonlinearity through GetNonlinearity, and copies the hinges only when the
            /// source is a Member_beam.
            /// </summary>
            public Member_TrussN(Member c) : base(c)
            {
                this.nonlinearity = c.GetNonlinearity();
                this.isNonlinearityBeamType = true;
                if(c as Member_beam  is Member_beam c_b){
                    this.start_hinge = c_b.start_hinge;
                    this.end_hinge = c_b.end_hinge;
                }
            }
            /// <summary>
            /// Overload resolution picks this constructor for a Member_Cable argument, so the
            /// beam-type flag and the hinges are not taken here.
            /// </summary>
            public Member_TrussN(Member_Cable c) : base(((Member)c))
            {
                if (this.nonlinearity != null)
                {
                    this.nonlinearity = DeepClone(nonlinearity);
                }
            }
            /// <summary>
            /// A spring copy gets no nonlinearity and no hinges.
            /// </summary>
            public Member_TrussN(Member_Spring c) : base(((Member)c))
            {
            }
            public Member_TrussN(member_type_truss_n MB, VelkaData VD, int index) : base(MB, VD, index)
            {
                // Without a specified nonlinearity the member stays linear.
                if (MB.nonlinearitySpecified) this.nonlinearity = VD.GetMemberNonlinearityById((int)MB.nonlinearity);
                var member_section = VD.sections.GetMemberSectionById((int)MB.section);
                MemberEccentricity? start_ecc = null, end_ecc = null;
                if (MB.start_eccentricitySpecified) start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
                if (MB.end_eccentricitySpecified) end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));
                // Hinge ids come in as unsigned values and go through ConvertUint before lookup,
                // like the eccentricity ids.
                if (MB.start_hingeSpecified) start_hinge = VD.GetMemberHingeById(ConvertUint(MB.start_hinge));
                if (MB.end_hingeSpecified) end_hinge = VD.GetMemberHingeById(ConvertUint(MB.end_hinge));
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, start_ecc, end_ecc, null, null, MB.member_eccentricities, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                    // Hinges are placed only after the parts exist; each eccentricity flag counts
                    // only when it is both specified and true.
                    Member_beam.SetHingesLocation(created_parts, start_hinge, start_ecc, (MB.member_hinge_eccentricity_startSpecified == true && MB.member_hinge_eccentricity_start == true), end_hinge, end_ecc, (MB.member_hinge_eccentricity_endSpecified == true && MB.member_hinge_eccentricity_end == true), false);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
            }
            public Member_TrussN(member_type_tension MB, VelkaData VD, int index) : base(MB, VD, index)
            {
                this.isNonlinearityBeamType = true;
                // A tension member always gets the nonlinearity registered under
                // id_failure_in_compresion. Unlike truss_n input, it reads no hinges.
                this.nonlinearity = VD.GetMemberNonlinearityById(IntStr.id_failure_in_compresion);
                var member_section = VD.sections.GetMemberSectionById((int)MB.section);
                MemberEccentricity? start_ecc = null, end_ecc = null;
                if (MB.start_eccentricitySpecified) start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
                if (MB.end_eccentricitySpecified) end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, start_ecc, end_ecc, null, null, MB.member_eccentricities, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");

            }
            public Member_TrussN(member_type_compression MB, VelkaData VD, int index) : base(MB, VD, index)
            {
                this.isNonlinearityBeamType = true;
                // A compression member always gets the nonlinearity registered under
                // id_failure_in_tension.
                this.nonlinearity = VD.GetMemberNonlinearityById(IntStr.id_failure_in_tension);
                var member_section = VD.sections.GetMemberSectionById((int)MB.section);
                MemberEccentricity? start_ecc = null, end_ecc = null;
                if (MB.start_eccentricitySpecified) start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
                if (MB.end_eccentricitySpecified) end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, start_ecc, end_ecc, null, null, MB.member_eccentricities, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");

            }
            public Member_TrussN(member_type_buckling MB, VelkaData VD, int index) : base(MB, VD, index)
            {
                this.isNonlinearityBeamType = true;
                // A buckling member always gets the nonlinearity registered under id_buckling.
                this.nonlinearity = VD.GetMemberNonlinearityById(IntStr.id_buckling);
                var member_section = VD.sections.GetMemberSectionById((int)MB.section);
                MemberEccentricity? start_ecc = null, end_ecc = null;
                if (MB.start_eccentricitySpecified) start_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.start_eccentricity));
                if (MB.end_eccentricitySpecified) end_ecc = VD.eccentricities.GetMemberEccentricityById(ConvertUint(MB.end_eccentricity));
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, start_ecc, end_ecc, null, null, MB.member_eccentricities, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
            }
            /// <summary>
            /// Clearing the reference makes the member linear, and SetNonlinearity can attach one
            /// again.
            /// </summary>
            public override void DeactivateNonlinearity() { nonlinearity = null; }
            public override void SetNonlinearity(MemberNonlinearity nonlinearity) { this.nonlinearity = nonlinearity; }
        }
    }
}
