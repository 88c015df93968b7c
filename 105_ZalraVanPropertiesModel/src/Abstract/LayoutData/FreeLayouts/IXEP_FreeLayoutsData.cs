/*
 * Dictionary of free layouts, readable from XML, with a lookup that maps a layout key to a single
 * free layout.
 */
using JalteRex.Infrastructure;
using PrideLor.SharedInterface;
using PrideLor.Utility;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutRepository;

namespace ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts
{
    public interface IXEP_FreeLayoutsData : IXEP_DictionaryManager<IXEP_FreeLayoutData>, IXEP_XmlElemReader
    {
        IXEP_FreeLayoutData FindLayout(IXEP_LayoutKey key);
    }
}
