/*
 * Builds a cable member from input. It reads the compression flag when the input is a cable and
 * present, looks up the section by the given id, and splits the member into parts along its line,
 * passing the cable segment data when there are any. If part creation fails, it throws with the
 * member id.
 */
using System;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Member_Cable : Member
        {
            public Boolean act_in_compression { get; set; }
            public MemberNonlinearity? nonlinearity { get; set; }
            public Member_Cable(int section_id, member_base MB, VelkaData VD, int index) : base(MB, VD, index)
            {
                member_type_cable? MBC = null;
                // When MB is not a cable input, MBC stays null, no segment is passed, and
                // act_in_compression keeps its default of false.
                if (MB as member_type_cable is member_type_cable mbc)
                {
                    MBC = mbc;
                    if (mbc.act_in_compressionSpecified) act_in_compression = mbc.act_in_compression;
                }
                var member_section = VD.sections.GetMemberSectionById(section_id);
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, null, null, MBC?.segment, null, null, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
            }
            public override void SetNonlinearity(MemberNonlinearity nonlinearity) { this.nonlinearity = nonlinearity; }
        }
    }
}
