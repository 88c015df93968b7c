/*
 * Identifies a layout by member type, cross-section type and orientation, plus the names of its
 * longitudinal and shear parts. It can be cloned and serialized to XML, and it is the key type
 * that the layout collections' find methods take.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutRepository
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Xml;
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using XEP_SectionCheckInterfaces.Infrastructure;

    public interface IXEP_LayoutKey : ICloneable, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        XEP_eMemberType MemberType { get; set; }
        XEP_eCrossSectionType CrossSectionType { get; set; }
        IXEP_ShapeOrientation CssOrientation { get; set; }

        /// <summary>
        /// The two names are settable independently, so one key can pair any longitudinal layout
        /// name with any shear layout name.
        /// </summary>
        String LongitudinalLayoutName { get; set; }
        String ShearLayoutName { get; set; }

        Boolean IsFreeLayout();
    }
}
