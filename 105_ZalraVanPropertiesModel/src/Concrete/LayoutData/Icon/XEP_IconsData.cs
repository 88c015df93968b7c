/*
 * Holds the icons of one layout. It reads an Icons element, creating one resolved icon per Icon
 * child, and writes back an Icons element that holds each icon's own element in the order of
 * Items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrideLor.Xml;
using PrideLor.Extensions;
using PrideLor.Exceptions;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;

namespace ZalraVanProperties.Model.Concrete.LayoutData.Icon
{
  class XEP_IconsData : XEP_DictionaryManager<IXEP_IconData>, IXEP_IconsData
  {
    public XEP_IconsData(IXEP_Resolver<IXEP_IconData> resolver) : base(resolver)
    {
    }

    public void ReadXmlElement(XElement elemXmlInput)
    {
      try
      {
        // Clearing comes first, so a null or misnamed element leaves no icons; XEP_FreeLayoutData
        // passes null when its Icons child is missing. If an Icon fails to read, the icons added
        // before it stay.
        Items.Clear();
        if (elemXmlInput == null || elemXmlInput.Name != "Icons")
        {
          return;
        }

        IEnumerable<XElement> elemLayers = elemXmlInput.Elements("Icon");
        foreach (XElement elemLayout in elemLayers)
        {
          IXEP_IconData icon = Resolve();
          icon.ReadXmlElement(elemLayout);          
          Items.AddCorrectlyWithID(icon, null);
        }
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("Icons"));
      }
    }
    
    public XElement CreateXmlElement()
    {
      XElement elemThis = new XElement("Icons");
      foreach (IXEP_IconData icon in Items.Values)
      {
        elemThis.Add(icon.CreateXmlElement());
      }
      return elemThis;
    }
  }
}
