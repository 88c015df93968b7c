/*
 * Holds everything recognized from the EMD data for one member: member and section type, section
 * orientation, longitudinal and shear layout data, and bar positions. It also carries the two
 * comparers that XEP_RecognizeKeyCombination uses to match this data against stored layouts.
 */
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.Recognizer;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer
{
    internal class XEP_RecognizeKey : IXEP_RecognizeKey
    {
        #region Accessors
        public XEP_eMemberType MemberType { get; set; }
        public XEP_eCrossSectionType CssType { get; set; }
        public IXEP_ShapeOrientation CssOrientation { get; set; }
        public IXEP_LongitudinalLayoutData LongDataEmd { get; set; }
        public IXEP_ShearReinforcementLayoutData ShearDataEmd { get; set; }
        public IXEP_LongReinfComparer LongReinfComparer { get; set; }
        public IXEP_ShearReinfComparer ShearReinfComparer { get; set; }
        public IXEP_LayoutReinfPositions ReinfEmdPositions { get; set; }
        #endregion
    }
}
