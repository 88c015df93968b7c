/*
 * Maps member and cross-section enum values to folder name strings, and gives an empty string
 * where no folder name is defined.
 */
using System;

using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Infrastructure
{
    public static class XEP_EnumExtensions
    {
        public static string GetFolderName(this XEP_eMemberType myEnum)
        {
            switch (myEnum)
            {
                case XEP_eMemberType.eBeam :
                    return "Beam";
                case XEP_eMemberType.eColumn:
                    return "Column";
                case XEP_eMemberType.eBeamAsSlab:
                    return "BeamAsSlab";
                // Any member type other than the three listed gets an empty string.
                default:
                    return String.Empty;
            }
        }

        public static string GetFolderName(this XEP_eCrossSectionType myEnum)
        {
            switch (myEnum)
            {
                case XEP_eCrossSectionType.eRectangle:
                    return "Rectangle";                  
                case XEP_eCrossSectionType.eCircle:
                    // Only eRectangle gets a name, and eCircle and any other value both give an
                    // empty string.
                    return String.Empty;                   
            }
            return String.Empty;
        }
    }
}
