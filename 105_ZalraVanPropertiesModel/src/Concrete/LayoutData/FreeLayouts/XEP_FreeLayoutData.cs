/*
 * Holds one free layout read from a FreeLayout XML element: its name, its cross-section type and
 * an icon collection. The icon collection is injected once and then cleared or refilled on each
 * read rather than replaced. XEP_FreeLayoutsData creates one of these for each FreeLayout child
 * and later finds it by cross-section type.
 */
using System;
using XEP_SectionCheckInterfaces.Infrastructure;
using PrideLor.Extensions;
using PrideLor.SharedInterface;
using PrideLor.Exceptions;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;

namespace ZalraVanProperties.Model.Concrete.LayoutData.FreeLayouts
{
  public class XEP_FreeLayoutData : IXEP_FreeLayoutData, IXEP_XmlElemReader, IXEP_IHaveID
  {
    /// <summary>
    /// The icon collection comes from the caller and stays for the object's whole life.
    /// </summary>
    public XEP_FreeLayoutData(IXEP_IconsData icon)
    {
      ID = -1;
      IconsData = icon;
      CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
      Name = string.Empty;
    }

    public int ID { get; set; }
    public IXEP_IconsData IconsData { get; set; }
    public XEP_eCrossSectionType CrossSectionType { get; set; }
    public string Name { get; set; }

    public void ReadXmlElement(System.Xml.Linq.XElement elemXmlInput)
    {
      try
      {
        // ID is set back to -1 on every read and is never taken from the XML.
        ID = -1;
        if (elemXmlInput == null || elemXmlInput.Name != "FreeLayout")
        {
          IconsData.Clear();
          CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
          Name = string.Empty;
          return;
        }
        Name = elemXmlInput.GetAttributeValue("Name", string.Empty);
        CrossSectionType = elemXmlInput.AttributeAsEnum<XEP_eCrossSectionType>("CrossSectionType", XEP_eCrossSectionType.eUnrecognized);
        // If the Icons child is missing, null is passed down, and the icon reader then clears its
        // items and returns.
        IconsData.ReadXmlElement(elemXmlInput.Element("Icons"));
      }
      catch (Exception ex)
      {
        XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError("FreeLayout"));
      }
    }
  }
}
