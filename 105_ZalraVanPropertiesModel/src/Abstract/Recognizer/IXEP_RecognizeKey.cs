/*
 * Carries what recognition extracted from EMD: member and cross-section type, orientation,
 * longitudinal and shear data, and their computed positions. It also carries the two comparers
 * used to test that data against stored layouts.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using PrideLor.Xml;

    using ZalraVan.Model.Abstract.CrossSection;

    using JalteRex.EmdDirectory.Interface;

    using ZalraVanProperties.Model.Abstract.Recognizer.Stirrups;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.Layouts;

    using XEP_SectionCheckInterfaces.Infrastructure;

    public interface IXEP_RecognizeKey
    {
        XEP_eMemberType MemberType { get; set; }
        XEP_eCrossSectionType CssType { get; set; }
        IXEP_ShapeOrientation CssOrientation { get; set; }

        IXEP_LongitudinalLayoutData LongDataEmd { get; set; }
        IXEP_ShearReinforcementLayoutData ShearDataEmd { get; set; }

        /// <summary>
        /// The comparers are settable on the key itself, so different keys can use different
        /// comparison rules.
        /// </summary>
        IXEP_LongReinfComparer LongReinfComparer { get; set; }
        IXEP_ShearReinfComparer ShearReinfComparer { get; set; }

        IXEP_LayoutReinfPositions ReinfEmdPositions { get; set; }
    }
}
