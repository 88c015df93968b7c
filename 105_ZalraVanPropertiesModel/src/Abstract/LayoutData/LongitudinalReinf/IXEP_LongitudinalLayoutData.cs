/*
 * Groups a named longitudinal reinforcement layout: its layers, icons, layout type, cross-section
 * type and member type, with an ID and XML read and write. CreateFreeLayout builds content from a
 * free-layout source for a given member type.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.SharedInterface;
    using PrideLor.Xml;
    using ZalraVanProperties.Model.Infrastructure;
    using XEP_SectionCheckInterfaces.Infrastructure;
    using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
    using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;

    public interface IXEP_LongitudinalLayoutData : IXEP_XmlElemReader, IXEP_XmlElemCreator, IXEP_IHaveID
    {
        void CreateFreeLayout(IXEP_FreeLayoutData source, XEP_eMemberType memberType);
        IXEP_IconsData IconsData { get; }
        /// <summary>
        /// Layers is the only settable property here, so the layer collection can be replaced while
        /// the type properties stay behind getters.
        /// </summary>
        IXEP_LayersData Layers { get; set; }
        XEP_eLayoutType LayoutType { get; }
        XEP_eCrossSectionType CrossSectionType { get; }
        XEP_eMemberType MemberType { get; }
        String Name { get; }
    }
}
