/*
 * Describes a longitudinal reinforcement layout: its name, layout type, cross-section type, member
 * type and ID, plus injected icon and layer objects that serialize themselves as child elements.
 * ReadXmlElement fills the four attributes and then hands the "Icons" and "Layers" children to
 * those objects. CreateXmlElement writes the same attributes and appends the icon and layer
 * elements in the same order. CreateFreeLayout re-targets the instance as a free layout built from
 * a source. ID is set to -1 by the constructor, by ReadXmlElement and by CreateFreeLayout, and it
 * is not written to XML.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Infrastructure;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf
{
    public class XEP_LongitudinalLayoutData : IXEP_LongitudinalLayoutData
    {
        public const string c_xmlElemName = "Layout";
        public const string c_xmlAttName = "Name";
        public const string c_xmlAttLayoutType = "LayoutType";
        public const string c_xmlAttCrossSectionType = "CrossSectionType";
        public const string c_xmlAttMemberType = "MemberType";

        /// <summary>
        /// ReadXmlElement and CreateXmlElement call both injected objects directly, so layers and
        /// icons must not be null.
        /// </summary>
        public XEP_LongitudinalLayoutData(IXEP_LayersData layers, IXEP_IconsData icons)
        {
            ID = -1;
            Layers = layers;
            IconsData = icons;
            CrossSectionType = XEP_eCrossSectionType.eRectangle;
            MemberType = XEP_eMemberType.eColumn;
            Name = String.Empty;
            LayoutType = XEP_eLayoutType.eLongitudinal;
        }

        public IXEP_IconsData IconsData { get; set; }

        public IXEP_LayersData Layers { get; set; }

        public XEP_eLayoutType LayoutType { get; set; }

        public XEP_eCrossSectionType CrossSectionType { get; set; }

        public XEP_eMemberType MemberType { get; set; }

        public string Name { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// Layers is not touched, so the layer data already held stays in place; only icons,
        /// cross-section type and name come from source, and the member type comes from the caller.
        /// </summary>
        public void CreateFreeLayout(IXEP_FreeLayoutData source, XEP_eMemberType memberType)
        {
            ID = -1;
            IconsData = source.IconsData;
            LayoutType = XEP_eLayoutType.eFreeLayout;
            CrossSectionType = source.CrossSectionType;
            MemberType = memberType;
            Name = source.Name;
        }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            ID = -1;

            // Unlike XEP_BarData, a null or differently named element is not turned into defaults;
            // the condition is handed to CheckBool with ArgumentException, and nothing here
            // catches it.
            XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);

            Name = elemXmlInput.GetAttributeValue(c_xmlAttName, String.Empty);
            // Each enum attribute falls back to the value the constructor uses when it is absent.
            LayoutType = elemXmlInput.AttributeAsEnum(c_xmlAttLayoutType, XEP_eLayoutType.eLongitudinal);
            CrossSectionType = elemXmlInput.AttributeAsEnum(c_xmlAttCrossSectionType, XEP_eCrossSectionType.eRectangle);
            MemberType = elemXmlInput.AttributeAsEnum(c_xmlAttMemberType, XEP_eMemberType.eColumn);

            // Element returns null when a child is missing, and that null is passed on to the
            // child reader.
            IconsData.ReadXmlElement(elemXmlInput.Element("Icons"));
            Layers.ReadXmlElement(elemXmlInput.Element("Layers"));
        }

        public XElement CreateXmlElement()
        {
            // XAttribute writes enum values as their names via ToString.
            XElement tmpXml = new XElement(c_xmlElemName,
                new XAttribute(c_xmlAttName, Name),
                new XAttribute(c_xmlAttLayoutType, LayoutType),
                new XAttribute(c_xmlAttCrossSectionType, CrossSectionType),
                new XAttribute(c_xmlAttMemberType, MemberType));

            tmpXml.Add(IconsData.CreateXmlElement());
            tmpXml.Add(Layers.CreateXmlElement());
            return tmpXml;
        }
    }
}
