/*
 * Maps an integer member-type code to XEP_eMemberType.
 */
using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_SectionCheckInterfaces.Extensions
{
    public static class XEP_eMemberTypeExtensions
    {
        /// <summary>
        /// Only codes 1, 2, 4 and 128 are recognized; every other value, 0 included, falls back to
        /// eBeam. The codes are not the enum ordinals: eRib is 3 in the enum but 4 here, so a plain
        /// cast would give wrong members.
        /// </summary>
        public static XEP_eMemberType GetMemberTypeFromInt(this int memberTypeInt)
        {
            switch (memberTypeInt)
            {
                case 1:
                    return XEP_eMemberType.eBeam;
                case 2:
                    return XEP_eMemberType.eColumn;
                case 4:
                    return XEP_eMemberType.eRib;
                case 128:
                    return XEP_eMemberType.eBeamAsSlab;
                default:
                    return XEP_eMemberType.eBeam;
            }
        }
    }
}
