/*
 * Keeps the longitudinal reinforcement layouts read from a Layouts element, one resolved layout
 * per Layout child, and writes them back the same way. Lookups take a layout key. FindLayout needs
 * the name, cross-section type and member type to match, while FindLayouts matches only the two
 * types.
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
using ZalraVanProperties.Model.Abstract.LayoutRepository;

namespace ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf
{
  public class XEP_LongitudinalLayoutsData : XEP_DictionaryManager<IXEP_LongitudinalLayoutData>, IXEP_LongitudinalLayoutsData
  {
    public const string c_xmlElemName = "Layouts";
    public XEP_LongitudinalLayoutsData(IXEP_Resolver<IXEP_LongitudinalLayoutData> resolver) : base(resolver)
    {
    }

    public void ReadXmlElement(XElement elemXmlInput)
    {
      try
      {
        // Cleared first, so a null or misnamed element yields no layouts. A Layout that fails to
        // read leaves the layouts added before it in place.
        Items.Clear();
        if (elemXmlInput == null || elemXmlInput.Name != c_xmlElemName)
        {
          return;
        }

        IEnumerable<XElement> elemLayouts = elemXmlInput.Elements("Layout");
        foreach (XElement elemLayout in elemLayouts)
        {
          var layout = m_resolver.Resolve();
          layout.ReadXmlElement(elemLayout);
          Items.AddCorrectlyWithID(layout, null);
        }
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
      }
    }
    
    public XElement CreateXmlElement()
    {
      XElement elemThis = new XElement(c_xmlElemName);
      foreach (IXEP_LongitudinalLayoutData layout in Items.Values)
      {
        elemThis.Add(layout.CreateXmlElement());
      }
      return elemThis;
    }

    public IXEP_LongitudinalLayoutData FindLayout(IXEP_LayoutKey key)
    {
      // Returns the first entry, in the order of Items, for which EqualsHard holds.
      return this.Items.Where(item => EqualsHard(item.Value, key)).ToList().FirstOrDefault().Value;
    }
    public IEnumerable<IXEP_LongitudinalLayoutData> FindLayouts(IXEP_LayoutKey key)
    {
      // This is a deferred LINQ query. It filters Items when enumerated, not when called, so
      // changes made to Items afterwards show up in the result.
      return this.Items.Where(item => item.Value.CrossSectionType == key.CrossSectionType && item.Value.MemberType == key.MemberType).Select(item => item.Value);
    }

    private bool EqualsHard(IXEP_LongitudinalLayoutData actual, IXEP_LayoutKey tested)
    {
      // The key's LongitudinalLayoutName is compared to the layout's Name with ordinary string
      // equality, so a difference in letter case counts as a mismatch.
      if (actual.Name == tested.LongitudinalLayoutName && actual.CrossSectionType == tested.CrossSectionType && actual.MemberType == tested.MemberType)
        return true;

      return false;
    }
  }
}
