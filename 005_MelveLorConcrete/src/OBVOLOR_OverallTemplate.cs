namespace MelveLor.Concrete
{
    using System;
    using System.Xml.Linq;
    using PrideLor.Exceptions;
    using PrideLor.Extensions;
    using PrideLor.Xml;
    using XEP_SectionCheckInterfaces.Input;
    using ResTrans = MelveLor.ResTrans;

    /// <summary>
    /// Defines XmlInput class
    /// </summary>
    public class OBVOLOR_OverallTemplate : IXEP_OverallTemplate
    {
        /// <summary>
        /// Xml element names
        /// </summary>
        public const string c_xmlElemOverallTemplate = "OverallTemplate";

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_OverallTemplate"/> class
        /// </summary>
        /// <param name="data">The Xml input data</param>
        public OBVOLOR_OverallTemplate(IXEP_SectionCheckTemplate data)
        {
            // The template instance is injected and reused; reading fills it in place rather than
            // replacing it.
            this.SectionCheckTemplate = data;
        }

        /// <summary>
        /// Gets or sets SectionCheckTemplate
        /// </summary>
        public IXEP_SectionCheckTemplate SectionCheckTemplate { get; set; }

        /// <summary>
        /// Reads data from xml
        /// </summary>
        /// <param name="elemXmlInput">Xml element which contains xml data input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            var elemSourceData = elemXmlInput.Element(c_xmlElemOverallTemplate);

            // OverallTemplate is required; without it the read fails.
            XEP_Exceptions.CheckNull<ArgumentException>(
                                        ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemOverallTemplate,
                                        elemSourceData);
            try
            {
                // A missing SectionCheckTemplate child passes null, which the template reader
                // rejects, and that error is wrapped here.
                this.SectionCheckTemplate.ReadXmlElement(elemSourceData.Element("SectionCheckTemplate"));
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemOverallTemplate));
            }
        }

        /// <summary>
        /// Creates xml
        /// </summary>
        /// <returns>xml</returns>
        public XElement CreateXmlElement()
        {
            XElement result = new XElement(c_xmlElemOverallTemplate);
            // The nested template element is the only child written.
            result.Add(this.SectionCheckTemplate.CreateXmlElement());
            return result;
        }
    }
}
