/*
 * Describes one icon: an image path, a member type, a cross-section type and a shape orientation
 * chosen from that cross-section type. It is filled from an Icon element, and the orientation
 * reads its own data from that same element. It can write back an Icon element carrying the path
 * and member type.
 */
using System;
using System.Xml.Linq;
using PrideLor.Xml;
using XEP_SectionCheckInterfaces.Infrastructure;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVan.Model.Abstract.CrossSection.Orientations;
using ZalraVan.Model.Abstract.CrossSection;
using PrideLor.Extensions;

namespace ZalraVanProperties.Model.Concrete.LayoutData.Icon
{
  public class XEP_IconData : IXEP_IconData, IXEP_XmlElemReader, IXEP_XmlElemCreator
  {
    public const string c_xmlElemName = "Icon";
    public const string c_xmlAttIconPath = "Path";
    public const string c_xmlAttMemberType = "MemberType";
    public const string c_xmlAttCssType = "CssType";
    public const string c_xmlOrientationElemName = "Orientation";

    private readonly IXEP_OrientationResolver m_resOrientation;

    public XEP_IconData(IXEP_OrientationResolver resOrientation)
    {
      IconPath = string.Empty;
      ID = -1;
      MemberType = XEP_eMemberType.eColumn;
      this.m_resOrientation = resOrientation;
      Orientation = null;
    }

    public string IconPath { get; set; }
    public XEP_eMemberType MemberType { get; set; }
    public XEP_eCrossSectionType CssType { get; set; }
    
    public IXEP_ShapeOrientation Orientation { get; set; }
    public int ID { get; set; }

    public void ReadXmlElement(XElement elemXmlInput)
    {
      ID = -1;
      // The null-or-misnamed test goes to CheckBool before any attribute is read. This reader has
      // no try/catch, so anything thrown by CheckBool, the attribute helpers or the orientation
      // reaches the caller unwrapped.
      XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);
      
      MemberType = elemXmlInput.AttributeAsEnum<XEP_eMemberType>(c_xmlAttMemberType, XEP_eMemberType.eColumn);
      // CssType falls back to eRectangle when the attribute is missing, while the constructor
      // leaves it at the enum's default value.
      CssType = elemXmlInput.AttributeAsEnum<XEP_eCrossSectionType>(c_xmlAttCssType, XEP_eCrossSectionType.eRectangle);
      IconPath = elemXmlInput.GetAttributeValue(c_xmlAttIconPath, string.Empty);
      
      // This must follow the CssType read, because the resolver picks the orientation from
      // CssType. The new orientation replaces any earlier one.
      Orientation = m_resOrientation.Resolve<IXEP_ShapeOrientation>(CssType);
      Orientation.ReadXmlElement(elemXmlInput);
    }

    public XElement CreateXmlElement()
    {
      XElement elemThis = new XElement(c_xmlElemName,
                                       new XAttribute(c_xmlAttIconPath, IconPath),                                       
                                       new XAttribute(c_xmlAttMemberType, MemberType));
      
      return elemThis;
    }
  }
}
