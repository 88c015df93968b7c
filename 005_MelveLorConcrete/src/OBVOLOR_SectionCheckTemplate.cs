namespace MelveLor.Concrete
{
    using System;
    using System.Xml.Linq;
    using PrideLor.Exceptions;
    using PrideLor.Extensions;
    using XEP_SectionCheckInterfaces.Input;
    using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
    using PrideLor.Xml;

    /// <summary>
    /// Defines the implementation for the file template whith the info about the xml input file.
    /// </summary>
    public class OBVOLOR_SectionCheckTemplate : 
        IXEP_SectionCheckTemplate
    {
        /// <summary>
        /// Xml element name
        /// </summary>
        public const string c_xmlElemName = "SectionCheckTemplate";

        /// <summary>
        /// Xml attribute name
        /// </summary>
        public const string c_xmlAttName = "Name";

        /// <summary>
        /// Xml attribute result
        /// </summary>
        public const string c_xmlAttResult = "Result";

        /// <summary>
        /// Xml attribute calculated
        /// </summary>
        public const string c_xmlAttCalculated = "Calculated";

        /// <summary>
        /// Xml attribute enable
        /// </summary>
        public const string c_xmlAttEnabled = "Enabled";

        /// <summary>
        /// Xml attribute sdfcheck
        /// </summary>
        public const string c_xmlAttSdfCheck = "SdfCheck";

        /// <summary>
        /// c_clcIDDefault
        /// </summary>
        private readonly int m_clcIDDefault;

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_SectionCheckTemplate"/> class
        /// </summary>
        public OBVOLOR_SectionCheckTemplate()
        {
            // -1 marks an unset ClcID; the reader restores it because ClcID is never read from
            // XML.
            this.m_clcIDDefault = -1;
            this.ClcID = this.m_clcIDDefault;
            this.TemplateName = string.Empty;
            this.FormsPath = string.Empty;
            this.Result = string.Empty;
            this.Calculated = false;
            this.Enabled = false;
            this.NoCheckValueCheck = false;
            this.UserCheckName = string.Empty;
            this.Check = XEP_eSdfCheck.eNone;
        }

        /// <summary>
        /// Gets or sets TemplateName
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// Gets or sets Result
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Gets or sets Calculated
        /// </summary>
        public bool Calculated { get; set; }

        /// <summary>
        /// Gets or sets Enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets Check
        /// </summary>
        public XEP_eSdfCheck Check { get; set; }

        /// <summary>
        /// Gets GetFullName
        /// </summary>
        public string GetFullName
        {
            get
            {
                return System.IO.Path.Combine(this.FormsPath, this.TemplateName);
            }
        }

        /// <summary>
        /// Gets or sets FormsPath
        /// </summary>
        public string FormsPath { get; set; }

        /// <summary>
        /// Gets ClcID
        /// </summary>
        public int ClcID { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether document doesn't have value check
        /// </summary>
        public bool NoCheckValueCheck { get; set; }

        /// <summary>
        /// Gets or sets UserCheckName
        /// </summary>
        public string UserCheckName { get; set; }

        /// <summary>
        /// Reads SectionCheckTemplate xml
        /// </summary>
        /// <param name="elemXmlInput">IXEP_Template data input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Initialize default values
            this.FormsPath = string.Empty;
            // These fields are reset on every read because the XML carries none of them; FormsPath
            // is filled afterwards by the input reader.
            this.ClcID = this.m_clcIDDefault;
            this.NoCheckValueCheck = false;
            this.UserCheckName = string.Empty;

            var elem = elemXmlInput;

            // The caller passes the template element itself, not its parent, so a null means the
            // child was missing.
            XEP_Exceptions.CheckNull<ArgumentException>(
                                      ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + OBVOLOR_SectionCheckTemplate.c_xmlElemName,
                                      elem);


            // A wrongly named element is rejected rather than read silently with defaults.
            XEP_Exceptions.CheckBool<ArgumentException>(
                                             ResTrans.Language.XML_INVALID_ELEM_NAME + OBVOLOR_SectionCheckTemplate.c_xmlElemName,
                                             elem.Name != OBVOLOR_SectionCheckTemplate.c_xmlElemName);

            try
            {
                this.TemplateName = elem.GetAttributeValue(OBVOLOR_SectionCheckTemplate.c_xmlAttName, string.Empty);

                this.Result = elem.GetAttributeValue(OBVOLOR_SectionCheckTemplate.c_xmlAttResult, string.Empty);
                this.Calculated = elem.GetAttributeValue(OBVOLOR_SectionCheckTemplate.c_xmlAttCalculated, false);
                this.Enabled = elem.GetAttributeValue(OBVOLOR_SectionCheckTemplate.c_xmlAttEnabled, false);
                // A missing SdfCheck attribute falls back to SectionCheck, the constructor
                // default.
                this.Check = elem.AttributeAsEnum<XEP_eSdfCheck>(c_xmlAttSdfCheck, XEP_eSdfCheck.eNone);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(OBVOLOR_SectionCheckTemplate.c_xmlElemName));
            }
        }

        /// <summary>
        /// Creates SectionCheckTemplate xml
        /// </summary>
        /// <returns>xml</returns>
        public XElement CreateXmlElement()
        {
            // FormsPath, ClcID, NoCheckValueCheck and UserCheckName are not written, so they do
            // not survive a round trip.
            XElement elem = new XElement(
                                  OBVOLOR_SectionCheckTemplate.c_xmlElemName,
                                  new XAttribute(OBVOLOR_SectionCheckTemplate.c_xmlAttName, this.TemplateName),
                                  new XAttribute(OBVOLOR_SectionCheckTemplate.c_xmlAttResult, this.Result),
                                  new XAttribute(OBVOLOR_SectionCheckTemplate.c_xmlAttCalculated, this.Calculated.ToString()),
                                  new XAttribute(OBVOLOR_SectionCheckTemplate.c_xmlAttEnabled, this.Enabled.ToString()),
                                  new XAttribute(OBVOLOR_SectionCheckTemplate.c_xmlAttSdfCheck, this.Check.ToString()));

            return elem;
        }
    }
}
