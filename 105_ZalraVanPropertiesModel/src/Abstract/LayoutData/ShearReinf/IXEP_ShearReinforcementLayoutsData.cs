/*
 * Keeps shear layouts in a dictionary-managed collection that can be read from XML and searched by
 * a layout key.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Utility;
    using PrideLor.Xml;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    /// <summary>
    /// Unlike the longitudinal collection, it declares no XML writer, so writing the collection as
    /// a whole is not part of this contract.
    /// </summary>
    public interface IXEP_ShearReinforcementLayoutsData : IXEP_DictionaryManager<IXEP_ShearReinforcementLayoutData>,
        IXEP_XmlElemReader
    {
        IEnumerable<IXEP_ShearReinforcementLayoutData> FindLayouts(IXEP_LayoutKey key);
        IXEP_ShearReinforcementLayoutData FindLayout(IXEP_LayoutKey key);
    }
}
