/*
 * Describes one free layout by ID, name, cross-section type and icon data. It is readable from XML
 * and is looked up by layout key in the collections below.
 */
using PrideLor.SharedInterface;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using XEP_SectionCheckInterfaces.Infrastructure;


namespace ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts
{
    public interface IXEP_FreeLayoutData : IXEP_XmlElemReader, IXEP_IHaveID
    {
        IXEP_IconsData IconsData { get; set; }
        XEP_eCrossSectionType CrossSectionType { get; set; }
        string Name { get; set; }
    }
}
