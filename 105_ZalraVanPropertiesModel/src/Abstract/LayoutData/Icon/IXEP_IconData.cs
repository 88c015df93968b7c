/*
 * Declares the contract for one icon entry. It can be read from and written to XML and carries an
 * ID. It exposes a member type, an icon path string and a shape orientation, all through getters
 * only.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.Icon
{
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.SharedInterface;
    using PrideLor.Xml;
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Infrastructure;
    using XEP_SectionCheckInterfaces.Infrastructure;

    public interface IXEP_IconData : IXEP_XmlElemReader, IXEP_XmlElemCreator, IXEP_IHaveID
    {
        XEP_eMemberType MemberType { get; }
        string IconPath { get; }
        IXEP_ShapeOrientation Orientation { get; }
    }
}
