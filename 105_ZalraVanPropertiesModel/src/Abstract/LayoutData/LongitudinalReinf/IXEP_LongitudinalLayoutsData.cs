/*
 * Keeps longitudinal layouts in a dictionary-managed collection that can be read from and written
 * to XML and searched by a layout key.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Utility;
    using PrideLor.Xml;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    public interface IXEP_LongitudinalLayoutsData : IXEP_DictionaryManager<IXEP_LongitudinalLayoutData>,
        IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        /// <summary>
        /// FindLayouts returns every match as a sequence, while FindLayout returns a single layout.
        /// Callers that need all matches use FindLayouts.
        /// </summary>
        IEnumerable<IXEP_LongitudinalLayoutData> FindLayouts(IXEP_LayoutKey key);
        IXEP_LongitudinalLayoutData FindLayout(IXEP_LayoutKey key);
    }
}
