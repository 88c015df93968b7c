/*
 * Wraps the free layout collection so callers can load it from a FreeLayoutsDataCache element and
 * look layouts up by key. Both reading and lookup go straight to the wrapped collection.
 */
using System;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutRepository;

namespace ZalraVanProperties.Model.Concrete.LayoutData.FreeLayouts
{
  class XEP_FreeLayoutsDataCache : IXEP_FreeLayoutsDataCache, IXEP_XmlElemReader
  {
    public XEP_FreeLayoutsDataCache(IXEP_FreeLayoutsData layouts)
    {
      Layouts = layouts;
    }

    public IXEP_FreeLayoutsData Layouts { get; set; }

    public void ReadXmlElement(System.Xml.Linq.XElement elemXmlInput)
    {
      try
      {
        // A null or misnamed element clears the layouts. A correct element with no FreeLayouts
        // child passes null on, which also ends in an empty set.
        if (elemXmlInput == null || elemXmlInput.Name != "FreeLayoutsDataCache")
        {
          Layouts.Clear();
          return;
        }
        Layouts.ReadXmlElement(elemXmlInput.Element("FreeLayouts"));
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("FreeLayoutsDataCache"));
      }
    }

    public IXEP_FreeLayoutData FindLayout(IXEP_LayoutKey key)
    {
      return Layouts.FindLayout(key);
    }
  }
}
