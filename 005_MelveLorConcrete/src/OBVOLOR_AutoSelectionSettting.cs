namespace MelveLor.Concrete
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Unity;
    using PrideLor.Exceptions;
    using PrideLor.Xml;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheckInterfaces.Input;
    using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
    using ResTrans = MelveLor.ResTrans;

    /// <summary>
    /// Defines AutoSelectionSetting
    /// </summary>
    public class OBVOLOR_AutoSelectionSettting : OBVOLOR_XmlItemsReaderWriter<IXEP_AutoSelectionItem>, IXEP_AutoSelectionSettting
    {
        /// <summary>
        /// Xml element name
        /// </summary>
        public const string c_xmlElemName = "AutoSelectionSetting";

        /// <summary>
        /// Esa service type xml attribute
        /// </summary>
        public const string c_xmlAttEsaServiceType = "EsaServiceType";

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_AutoSelectionSettting"/> class.
        /// </summary>
        /// <param name="resItem">AutoSelectionItem resolver</param>
        public OBVOLOR_AutoSelectionSettting(IXEP_Resolver<IXEP_AutoSelectionItem> resItem)
            : base(() => resItem.Resolve(), c_xmlElemName, "AutoSelectionItem", ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ)
        {
            this.EsaServiceType = XEP_eEsaServiceType.eUnknown;
        }

       /// <summary>
        /// Gets EsaServiceType
        /// </summary>
        public XEP_eEsaServiceType EsaServiceType { get; private set; }

        /// <summary>
        /// Reads AutoSelectionSetting from xml
        /// </summary>
        /// <param name="elemXmlInput">xml input</param>
        public override void ReadXmlElement(XElement elemXmlInput)
        {
            // Only a null input element is rejected; a missing AutoSelectionSetting child is
            // handled below and is not an error.
            XEP_Exceptions.CheckNull<ArgumentNullException>(elemXmlInput);

            var elem = elemXmlInput.Element(c_xmlElemName);
            if (elem == null)
            {
                // With no setting element, previous items are dropped so a later write emits
                // nothing, but EsaServiceType keeps its earlier value.
                base.Items.Clear();
            }
            else
            {
                // The attribute is read before the base reader runs; a missing attribute falls
                // back to Unknown.
                this.EsaServiceType = elem.AttributeAsEnum<XEP_eEsaServiceType>(c_xmlAttEsaServiceType, XEP_eEsaServiceType.eUnknown);
                // The base reader receives the parent element, not the child, because it looks up
                // the setting element by name itself.
                base.ReadXmlElement(elemXmlInput);
            }
        }

        /// <summary>
        /// Creates AutoSelectionSetting's xml
        /// </summary>
        /// <returns>xml</returns>
        public override XElement CreateXmlElement()
        {
            // Returning null with no items makes the writer skip this element, so an empty setting
            // never appears in the file.
            if (base.Items.Count == 0)
            {
                return null;
            }

            var result = base.CreateXmlElement();
            // The attribute is added after the base builds the element, so the base never has to
            // know about it.
            result.Add(new XAttribute(c_xmlAttEsaServiceType, this.EsaServiceType.ToString()));
            return result;
        }

        /// <summary>
        /// Redefinition for explicit interface
        /// </summary>
        ICollection<IXEP_AutoSelectionItem> IXEP_AutoSelectionSettting.Items
        {
            get { return base.Items; }
        }
    }
}
