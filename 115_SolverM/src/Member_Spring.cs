/*
 * Builds a spring member whose section is made from the spring input itself rather than taken from
 * the section table. It also records the optional dashpot and can turn every spring function
 * linear.
 */
using System;
using System.Collections.Generic;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Member_Spring : Member
        {
            public double? dashpot { get; private set; }
            public Member_Spring(member_type_spring MB, VelkaData VD, int index) : base(MB, VD, index)
            {
                var member_section = new Section_spring(MB, VD, 0, -1);
                if (MB.dashpotSpecified) dashpot = MB.dashpot;
                if (MemberPart.TryCreateMemberParts(VD, id, member_section, line, null, null, null, null, null, out List<MemberPart> created_parts, out List<ValueTuple<int, int, Rotation1d>> subs))
                {
                    SetParts(created_parts);
                    SetSubRotations(subs);
                }
                else throw new Exception("Error in Member \"" + MB.id.ToString() + "\"!");
            }
            /// <summary>
            /// Only parts whose start section is a spring with a function change. MakeLinear
            /// receives that section's component c, and all other parts are left as they are.
            /// </summary>
            public void DeactivateNonlinearity()
            {
                for (int i = 0; i < this.parts.Count; i++)
                {
                    if (this.parts[i].start_section is Section_spring s && s.function != null)
                    {
                        s.function.MakeLinear(s.component.c);
                    }
                }
            }
        }
    }
}
