/*
 * XML-readable holder of the free-layout collection, offering the same key lookup.
 */
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutRepository;

namespace ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts
{
    public interface IXEP_FreeLayoutsDataCache : IXEP_XmlElemReader
    {
        IXEP_FreeLayoutData FindLayout(IXEP_LayoutKey key);
        IXEP_FreeLayoutsData Layouts { get; }
    }
}
