/*
 * Describes one named shear reinforcement layout: cover, stirrups collection and icons, plus
 * cross-section, member and layout type, with ID, name and XML read and write. Unlike the
 * longitudinal layout, its type properties are settable as well as readable.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf
{
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.SharedInterface;
    using PrideLor.Xml;
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
    using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
    using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
    using ZalraVanProperties.Model.Infrastructure;
    using XEP_SectionCheckInterfaces.Infrastructure;

    public interface IXEP_ShearReinforcementLayoutData : IXEP_XmlElemReader, IXEP_XmlElemCreator,
        IXEP_IHaveID, IXEP_IHaveName
    {
        /// <summary>
        /// Takes the same free-layout source and member type as the longitudinal layout's method,
        /// so both halves of a layout can be built from one source.
        /// </summary>
        void CreateFreeLayout(IXEP_FreeLayoutData source, XEP_eMemberType memberType);

        IXEP_IconsData IconsData { get; }
        IXEP_CoverData Cover { get; set; }
        IXEP_StirrupsData Stirrups { get; set; }

        XEP_eCrossSectionType CrossSectionType { get; set; }
        XEP_eMemberType MemberType { get; set; }
        XEP_eLayoutType LayoutType { get; set; }
    }
}
