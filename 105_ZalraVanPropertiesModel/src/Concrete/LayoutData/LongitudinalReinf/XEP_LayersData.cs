/*
 * Loads the layers of one layout from a Layers element. It orders them by position and relabels
 * them L1, L2 and so on before storing them. Writing back is handed to a CreateXmlElement call on
 * Items with the Layers name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrideLor.Extensions;
using PrideLor.Exceptions;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf
{
  public class XEP_LayersData : XEP_DictionaryManager<IXEP_LayerData>, IXEP_LayersData
  {
    public const string c_xmlElemName = "Layers";

    public XEP_LayersData(IXEP_Resolver<IXEP_LayerData> resolver) : base(resolver)
    {
    }

    public void ReadXmlElement(XElement elemXmlInput)
    {
      try
      {
        Items.Clear();
        if (elemXmlInput == null || elemXmlInput.Name != c_xmlElemName)
        {
          return;
        }

        IEnumerable<XElement> elemLayers = elemXmlInput.Elements("Layer");
        // Layers are first gathered into a list so they can be sorted as a whole. If any layer
        // fails to read, nothing has been added yet and Items stays empty.
        IList<IXEP_LayerData> lstLayers = new List<IXEP_LayerData>();

        foreach (XElement elemLayer in elemLayers)
        {
          var layer = m_resolver.Resolve();
          layer.ReadXmlElement(elemLayer);
          lstLayers.Add(layer);
        }

        // OrderBy compares the enum's underlying values and is stable. For example, layers read as
        // A (Position 2), B (1), C (2) end up as B = L1, A = L2, C = L3.
        var lstSorted = lstLayers.OrderBy(item => item.Position);
        int i = 1;
        foreach (IXEP_LayerData layer in lstSorted)
        {
          layer.NameID = "L" + i.ToString();
          Items.AddCorrectlyWithID(layer, null);
          i++;
        }
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
      }
    }

    public XElement CreateXmlElement()
    {
      return Items.CreateXmlElement(c_xmlElemName);
    }
  }
}
