using PrideLor.Utility;
using PrideLor.Xml;

namespace ZalraVanProperties.Model.Abstract.LayoutData.Icon
{
    /// <summary>
    /// The icons of a layout, read from and written to an element Icons.
    /// </summary>
    public interface IXEP_IconsData : IXEP_DictionaryManager<IXEP_IconData>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
    }
}
