using PrideLor.Utility;
using PrideLor.Xml;

namespace ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf
{
    /// <summary>
    /// The layers of a longitudinal layout, read from and written to an element Layers.
    /// </summary>
    public interface IXEP_LayersData : IXEP_DictionaryManager<IXEP_LayerData>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
    }
}
