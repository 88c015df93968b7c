/*
 * Extension helpers that read an EMD directory's material and cross-section files, and translate
 * between numeric form codes and cross-section kinds. GetBaseSteelMaterialName resolves a base
 * material for a fixed steel key and then turns it into a name. RecognizeCssType reads the
 * cross-section form code and passes it to GetSectionTypeFromFormCode. GetFormCodeFromSectionType
 * is the inverse of that mapping, so the four usable kinds round-trip through their codes.
 */
using System;
using JalteRex.EmdDirectory.Interface;
using XEP_SectionCheckInterfaces.Infrastructure;
using PrideLor.Exceptions;
using JalteRex.ResTrans;

namespace JalteRex.Infrastructure
{
    public static class XEP_EmdExtensions
    {
        public static string GetBaseSteelMaterialName(this IXEP_EmdDirectory emdDir)
        {
            const string RSTEEL = "eRsteel";

            // The base material found for the steel key goes straight into the name lookup on the
            // same material file, so the result is whatever name that file gives for it.
            string materialName = emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(emdDir.MaterialEmdFile.GetBaseMaterial(RSTEEL));

            return materialName;
        }

        public static XEP_eCrossSectionType RecognizeCssType(this IXEP_EmdDirectory emdDir)
        {
            // The code read from the file is not checked here; for example, 2010 becomes eTube and
            // 2005 becomes eUnrecognized.
            int cssFomrCode = emdDir.CrossSectionFile.GetFormCode();

            return GetSectionTypeFromFormCode(cssFomrCode);
        }

        /// <summary>
        /// Only 2002, 2003, 2009 and 2010 yield a usable kind. Every other code, including 0 and
        /// negatives, gives eUnrecognized rather than throwing.
        /// </summary>
        public static XEP_eCrossSectionType GetSectionTypeFromFormCode(int formCode)
        {
            switch (formCode)
            {
                case 2002:
                    return XEP_eCrossSectionType.eCircle;
                case 2003:
                    return XEP_eCrossSectionType.eRectangle;
                case 2009:
                    return XEP_eCrossSectionType.eGeneral;
                case 2010:
                    return XEP_eCrossSectionType.eTube;
                // Codes 2004 to 2008, 2011 to 2014 and 3000 are known but have no section kind.
                // They break out to eUnrecognized just like any unlisted code.
                case 2004:
                    break;
                case 2005:
                    break;
                case 2006:
                    break;
                case 2007:
                    break;
                case 2008:
                    break;
                case 2011:
                    break;
                case 2012:
                    break;
                case 2013:
                    break;
                case 2014:
                    break;
                case 3000:
                    break;
            }

            return XEP_eCrossSectionType.eUnrecognized;
        }

        public static int GetFormCodeFromSectionType(XEP_eCrossSectionType sectionType)
        {
            switch (sectionType)
            {
                case XEP_eCrossSectionType.eCircle:
                    return 2002;
                case XEP_eCrossSectionType.eRectangle:
                    return 2003;
                case XEP_eCrossSectionType.eGeneral:
                    return 2009;
                case XEP_eCrossSectionType.eTube:
                    return 2010;
                case XEP_eCrossSectionType.eUnrecognized:
                    // eUnrecognized maps to 3000, but 3000 maps back to eUnrecognized only through the
                    // fall-through, so this pair still round-trips.
                    return 3000;
                // Any enum value not listed above, such as an undefined integer cast to the enum,
                // goes to the exception helper; the caller gets -1 only if that helper returns.
                default:
                    XEP_Exceptions.Throw<NotSupportedException>(Resources.NOT_SUPPORTED_EXCEPTION);
                    return -1;
            }
        }
    }
}
