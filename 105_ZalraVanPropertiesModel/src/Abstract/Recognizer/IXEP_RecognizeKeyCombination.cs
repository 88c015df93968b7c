/*
 * Represents one candidate group for recognition: a member type and cross-section type with lists
 * of longitudinal and shear layouts.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using System.Collections.Generic;
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    using XEP_SectionCheckInterfaces.Infrastructure;

    public interface IXEP_RecognizeKeyCombination
    {
        XEP_eMemberType MemberType { get; set; }
        XEP_eCrossSectionType CssType { get; set; }
        List<IXEP_LongitudinalLayoutData> LongKeys { get; set; }
        List<IXEP_ShearReinforcementLayoutData> ShearKeys { get; set; }

        /// <summary>
        /// Tests the EMD key against these candidates, using the cross-section shapes, and returns
        /// the first matching layout key. The order of the lists therefore decides which match
        /// wins.
        /// </summary>
        IXEP_LayoutKey GetFirstMatchingLayoutKey(IXEP_RecognizeKey keyEmd, IXEP_ShapeManager cssShapeManager);
    }
}
