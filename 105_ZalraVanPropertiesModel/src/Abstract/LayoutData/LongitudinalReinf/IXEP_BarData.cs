/*
 * Describes one longitudinal bar: Y and Z position, diameter, detailing flag and material, all
 * settable. It can be read from XML but declares no XML writer.
 */
namespace ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf
{
    using System.Windows;
    using System.Windows.Controls;
    using PrideLor.Xml;

    public interface IXEP_BarData : IXEP_XmlElemReader
    {
        double PositionY { get; set; }
        double PositionZ { get; set; }
        double BarDiameter { get; set; }
        bool Detailing { get; set; }
        string Material { get; set; }
    }
}
