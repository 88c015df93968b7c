/*
 * Gives read-only access to shear layouts loaded from XML: the full collection plus a
 * single-layout lookup by key, parallel to the longitudinal cache.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf
{
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Xml;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    public interface IXEP_ShearReinforcementLayoutsDataCache : IXEP_XmlElemReader
    {
        IXEP_ShearReinforcementLayoutData FindLayout(IXEP_LayoutKey key);
        IXEP_ShearReinforcementLayoutsData Layouts { get; }
    }
}
