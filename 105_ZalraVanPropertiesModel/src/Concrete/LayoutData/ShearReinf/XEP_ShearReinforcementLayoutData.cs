/*
 * Describes a shear-reinforcement layout: layout, cross-section and member types, plus injected
 * icon, cover and stirrup-collection objects. Name and ID live in the XEP_IHaveNameID base and
 * pass through BaseReadAttributes and BaseCreateAttributes. Reading first checks the element name,
 * then fills the base and own attributes and hands the "Icons", "Cover" and "Stirrups" children to
 * their objects. Writing emits the same attributes and then the Icons, Stirrups and Cover
 * children. Exceptions raised inside the read are rethrown as ArgumentException tagged with
 * "ShearReinforcementLayout".
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.SharedConcrete;
using PrideLor.Xml;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Infrastructure;
using XEP_GeometryUtils;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.LayoutData.ShearReinf
{
    public class XEP_ShearReinforcementLayoutData : XEP_IHaveNameID, IXEP_ShearReinforcementLayoutData
    {
        public const string c_xmlElemName = "ShearReinforcementLayout";
        public const string c_xmlAttLayoutType = "LayoutType";
        public const string c_xmlAttCrossSectionType = "CrossSectionType";
        public const string c_xmlAttMemberType = "MemberType";

        /// <summary>
        /// The parameters come in stirrups, cover, icons order; all three must be non-null, because
        /// reading and writing call them directly.
        /// </summary>
        public XEP_ShearReinforcementLayoutData(IXEP_StirrupsData res, IXEP_CoverData cover, IXEP_IconsData icon)
        {
            Cover = cover;
            Stirrups = res;
            IconsData = icon;
            CrossSectionType = XEP_eCrossSectionType.eRectangle;
            MemberType = XEP_eMemberType.eColumn;
            LayoutType = XEP_eLayoutType.eShear;
            
        }

        public XEP_eLayoutType LayoutType { get; set; }
        public XEP_eCrossSectionType CrossSectionType { get; set; }
        public XEP_eMemberType MemberType { get; set; }
        public IXEP_IconsData IconsData { get; set; }

        public IXEP_StirrupsData Stirrups { get; set; } // Prutoky

        public IXEP_CoverData Cover
        { get; set; } 

        /// <summary>
        /// Stirrups and Cover are kept as they are; ID and Name set here are the base class
        /// members.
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
            // The name check sits outside the try, so its exception is not rewrapped by the catch
            // below.
            XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);
            try
            {
                // The base reads its name and ID attributes before the type attributes are taken.
                BaseReadAttributes(elemXmlInput);
                LayoutType = elemXmlInput.AttributeAsEnum(c_xmlAttLayoutType, XEP_eLayoutType.eShear);
                CrossSectionType = elemXmlInput.AttributeAsEnum(c_xmlAttCrossSectionType, XEP_eCrossSectionType.eRectangle);
                MemberType = elemXmlInput.AttributeAsEnum(c_xmlAttMemberType, XEP_eMemberType.eColumn);

                IconsData.ReadXmlElement(elemXmlInput.Element("Icons"));
                Cover.ReadXmlElement(elemXmlInput.Element("Cover"));
                // The child name comes from XEP_StirrupsData's own constant, the same one it
                // writes with, so the read and write names cannot drift apart.
                Stirrups.ReadXmlElement(elemXmlInput.Element(XEP_StirrupsData.c_xmlElemName));
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }

        public XElement CreateXmlElement()
        {
            XElement tmpXml = new XElement(c_xmlElemName,
                new XAttribute(c_xmlAttLayoutType, LayoutType),
                new XAttribute(c_xmlAttCrossSectionType, CrossSectionType),
                new XAttribute(c_xmlAttMemberType, MemberType));
            // tmpXml is handed to the base so that it can add its name and ID attributes.
            BaseCreateAttributes(tmpXml);
            tmpXml.Add(IconsData.CreateXmlElement());
            // Stirrups are written before Cover although they are read after it; reading looks
            // children up by name, so the order does not affect a round trip.
            tmpXml.Add(Stirrups.CreateXmlElement());
            tmpXml.Add(Cover.CreateXmlElement());
            return tmpXml;
        }
    }
}
