/*
 * Builds the base layout key for a member from its member type and the cross-section held by a
 * shape manager. The key is filled with the member and section type. Only when the section is
 * recognized does it also get the first shape item's orientation. Section and member pairs that
 * are not supported are then reset to unrecognized, so callers treat them as a layout that is not
 * concrete.
 */
using System;
using System.Linq;
using PrideLor.Exceptions;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.MemberCssType
{
    internal class XEP_MemberTypeCssRecognizer
    {
        #region Declarations
        private readonly IXEP_Resolver<IXEP_LayoutKey> m_keyRes;
        #endregion

        #region Constructor
        public XEP_MemberTypeCssRecognizer(IXEP_Resolver<IXEP_LayoutKey> keyRes)
        {
            m_keyRes = keyRes;
        }
        #endregion

        #region Public
        public IXEP_LayoutKey CreateLayoutKey(XEP_eMemberType memberType, IXEP_ShapeManager cssShapeManager)
        {
            IXEP_LayoutKey key = m_keyRes.Resolve();
            key.MemberType = memberType;
            key.CrossSectionType = cssShapeManager.CrossSectionType;
            if (key.CrossSectionType == XEP_eCrossSectionType.eUnrecognized)
                return key; //return not concrete (ie load) member type

            // Guard for First() below: an empty Items collection is reported with
            // ArgumentException instead of failing on First().
            XEP_Exceptions.CheckBool<ArgumentException>("No css item in shape manager for recognize css type.", !cssShapeManager.Items.Any());
            key.CssOrientation = cssShapeManager.Items.First().Value.Orientation;  

            ResetUnsupported(memberType, key.CrossSectionType, key);
            return key;
        }

        private void ResetUnsupported(XEP_eMemberType memberType, XEP_eCrossSectionType cssType, IXEP_LayoutKey key)
        {
            // Circular sections are not supported for 2D columns or rectangle piles, so the key
            // keeps its orientation but drops to eUnrecognized, which makes RecognizeLayout return
            // early.
            if (memberType == XEP_eMemberType.eColumn2D || memberType == XEP_eMemberType.eRectanglePiles ) 
            {
                if (cssType == XEP_eCrossSectionType.eCircle)
                    key.CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
            }
        }
        #endregion
    }
}
