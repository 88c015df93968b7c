/*
 * Identifies a reinforcement layout by member type, cross-section type, longitudinal and shear
 * layout names, and holds a shape orientation resolved for the section type. The constructor
 * starts from a column with an unrecognized section and empty names. ReadXmlElement and
 * CreateXmlElement round-trip the key as one element with four attributes and a nested orientation
 * element. Clone reuses the orientation's own XML writer and reader to copy its state.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.CrossSection.Orientations;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.LayoutRepository
{
    public class XEP_LayoutKey : IXEP_LayoutKey, ICloneable, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {

        public const string c_xmlElemName = "LayoutKey";
        public const string c_xmlAttMemberType = "MemberType";
        public const string c_xmlAttCrossSectionType = "CrossSectionType";
        public const string c_xmlAttLongitudinalLayoutName = "LongitudinalLayoutName";
        public const string c_xmlAttShearLayoutName = "ShearLayoutName";
        public const string c_xmlCssOrientation = "Icon";

        private readonly IXEP_Resolver<IXEP_LayoutKey> m_resLayoutKey;
        private readonly IXEP_OrientationResolver m_resOrientation;


        public XEP_LayoutKey(IXEP_Resolver<IXEP_LayoutKey> recLayoutKey, IXEP_OrientationResolver orientationRes)
        {
            m_resLayoutKey = recLayoutKey;
            MemberType = XEP_eMemberType.eColumn;
            CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
            LongitudinalLayoutName = string.Empty;
            ShearLayoutName = string.Empty;
            m_resOrientation = orientationRes;
            // Resolving an orientation here means CreateXmlElement and Clone have one to serialize
            // before any XML has been read.
            CssOrientation = m_resOrientation.Resolve<IXEP_ShapeOrientation>(XEP_eCrossSectionType.eUnrecognized);
        }

        public XEP_eMemberType MemberType { get; set; }

        public XEP_eCrossSectionType CrossSectionType { get; set; }

        public string LongitudinalLayoutName { get; set; }

        public string ShearLayoutName { get; set; }

        public IXEP_ShapeOrientation CssOrientation { get; set; }

        /// <summary>
        /// Copies member type, section type, both layout names and the orientation into a fresh
        /// key from the resolver.
        /// </summary>
        public object Clone()
        {
            var clone = m_resLayoutKey.Resolve();
            clone.MemberType = MemberType;
            clone.CrossSectionType = CrossSectionType;
            clone.LongitudinalLayoutName = LongitudinalLayoutName;
            clone.ShearLayoutName = ShearLayoutName;
            // The orientation is resolved for the copied section type and filled from this key's
            // orientation, so the copy does not share the instance.
            clone.CssOrientation = m_resOrientation.Resolve<IXEP_ShapeOrientation>(CrossSectionType);
            ((IXEP_XmlElemReader)clone.CssOrientation).ReadXmlElement(((IXEP_XmlElemCreator)CssOrientation).CreateXmlElement());
            return clone;
        }

        public bool IsFreeLayout()
        {
            // The key counts as free when any one of the three parts is unset. For example, a
            // known section type with longitudinal name "A" but an empty shear name is free.
            if (CrossSectionType == XEP_eCrossSectionType.eUnrecognized ||
                string.IsNullOrEmpty(LongitudinalLayoutName) ||
                string.IsNullOrEmpty(ShearLayoutName))
                return true;

            return false;
        }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            // The input must be non-null and named LayoutKey before any property is touched.
            XEP_Exceptions.CheckBool<ArgumentException>(elemXmlInput == null || elemXmlInput.Name != c_xmlElemName);
            try
            {
                // The fallback values passed here match the constructor's defaults.
                MemberType =
                    elemXmlInput.AttributeAsEnum(c_xmlAttMemberType, XEP_eMemberType.eColumn);
                CrossSectionType =
                    elemXmlInput.AttributeAsEnum(c_xmlAttCrossSectionType, XEP_eCrossSectionType.eUnrecognized);
                LongitudinalLayoutName = elemXmlInput.GetAttributeValue(c_xmlAttLongitudinalLayoutName, string.Empty);
                ShearLayoutName = elemXmlInput.GetAttributeValue(c_xmlAttShearLayoutName, string.Empty);
                // This must follow the CrossSectionType read, because the orientation instance is
                // chosen by the section type just read. Moving it earlier would resolve the
                // orientation for the previous type.
                CssOrientation = m_resOrientation.Resolve<IXEP_ShapeOrientation>(CrossSectionType);
                ((IXEP_XmlElemReader)CssOrientation).ReadXmlElement(elemXmlInput.Element(c_xmlCssOrientation));
            }
            catch (Exception dataException)
            {
                // Properties are assigned one at a time, so a failure part way, including one
                // inside the orientation's read, leaves the key partly updated. The failure is
                // then rethrown as an ArgumentException.
                XEP_Exceptions.Throw<ArgumentException>(dataException.CreateXmlError(c_xmlElemName));
            }
        }

        public XElement CreateXmlElement()
        {
            // Enums are written by name through ToString, which is the form AttributeAsEnum reads
            // back.
            var xmlElem =
                new XElement(c_xmlElemName,
                             new XAttribute(c_xmlAttMemberType, MemberType.ToString()),
                             new XAttribute(c_xmlAttCrossSectionType, CrossSectionType.ToString()),
                             new XAttribute(c_xmlAttLongitudinalLayoutName, LongitudinalLayoutName),
                             new XAttribute(c_xmlAttShearLayoutName, ShearLayoutName));
            // ReadXmlElement looks this child up by the name Icon, so the orientation's element
            // must carry that name for a round trip.
            xmlElem.Add(((IXEP_XmlElemCreator)CssOrientation).CreateXmlElement());
            return xmlElem;
        }
    }
}
