/*
 * Keeps the set of free layouts loaded from a FreeLayouts element and looks one up by
 * cross-section type. Reading clears the set first, then builds one layout per FreeLayout child
 * through the resolver and adds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;
using PrideLor.Extensions;
using PrideLor.Xml;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;

namespace ZalraVanProperties.Model.Concrete.LayoutData.FreeLayouts
{
  class XEP_FreeLayoutsData : XEP_DictionaryManager<IXEP_FreeLayoutData>, IXEP_FreeLayoutsData
  {
    public XEP_FreeLayoutsData(IXEP_Resolver<IXEP_FreeLayoutData> resolver) : base(resolver)
    {
    }

    public IXEP_FreeLayoutData FindLayout(IXEP_LayoutKey key)
    {
      // Only the key's cross-section type is compared. The first match in the enumeration order of
      // Items wins, so when several layouts share a type, the later ones are never returned.
      return Items.Where(item => item.Value.CrossSectionType == key.CrossSectionType).ToList().FirstOrDefault().Value;
    }

    public void ReadXmlElement(XElement elemXmlInput)
    {
      try
      {
        // The set is cleared before the name test, so a null or misnamed element leaves it empty.
        // If a later child fails to read, the layouts added before it stay.
        Items.Clear();
        if (elemXmlInput == null || elemXmlInput.Name != "FreeLayouts")
        {
          return;
        }

        IEnumerable<XElement> elemLayers = elemXmlInput.Elements("FreeLayout");
        foreach (XElement elemLayout in elemLayers)
        {
          IXEP_FreeLayoutData layout = Resolve();
          layout.ReadXmlElement(elemLayout);
          Items.AddCorrectlyWithID(layout, null);
        }
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("FreeLayouts"));
      }
    }
  }
}
