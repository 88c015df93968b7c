/*
 * Describes one layer of longitudinal bars by position, bar count, bar diameter, layer distance,
 * detailing and material. Unlike a single bar, it carries an ID and can both read and write XML.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf
{
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.SharedInterface;
    using PrideLor.Xml;
    using XEP_DrawFramework.Shared.Infrastructure;

    public interface IXEP_LayerData : IXEP_XmlElemReader, IXEP_XmlElemCreator, IXEP_IHaveID
    {
        bool FirstLayer { get; set; }
        string NameID { get; set; }
        /// <summary>
        /// Uses the same layer-position enum that the layers matcher pairs with a distance order in
        /// its match key.
        /// </summary>
        XEP_eLayerPosition Position { get; set; }
        int NumberOfBars { get; set; }
        double BarDiameter { get; set; }
        double LayerDistance { get; set; }
        bool Detailing { get; set; }
        string Material { get; set; }
    }
}
