/*
 * Gives read-only access to longitudinal layouts loaded from XML: the whole collection plus a
 * lookup by key. It declares no XML writer itself, but its Layouts collection does.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf
{
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Xml;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    public interface IXEP_LongitudinalReinforcementLayoutsDataCache : IXEP_XmlElemReader
    {
        IXEP_LongitudinalLayoutData FindLayout(IXEP_LayoutKey key);
        IXEP_LongitudinalLayoutsData Layouts { get; }
    }
}
