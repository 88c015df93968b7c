/*
 * Dictionary of free-bar property groups that can be read from and written to XML. Bars are added
 * and removed by shape ID.
 */
using PrideLor.Utility;
using PrideLor.Xml;

namespace ZalraVanProperties.Model.Abstract.FreeBars
{
    public interface IXEP_FreeBarsPropertiesManager : IXEP_DictionaryManager<IXEP_FreeBarsProperties>, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        void AddBar(int shapeID, string material, bool detailing);
        void RemoveBar(int shapeID, IXEP_FreeBarProperties barProp);
    }
}
