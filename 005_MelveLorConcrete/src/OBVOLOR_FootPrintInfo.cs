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
    /// Defines the implementation for the footprint check.
    /// </summary>
    public class OBVOLOR_FootPrintInfo : IXEP_FootPrintInfo
    {
        /// <summary>
        /// Xml element names
        /// </summary>
        public const string c_xmlElemFootPrintInfo = "FootPrintInfo";

        /// <summary>
        /// Xml element CombiName
        /// </summary>
        private const string c_xmlElemCombiName = "CombiName";

        /// <summary>
        /// Xml element CheckValue
        /// </summary>
        private const string c_xmlElemCheckValue = "CheckValue";

        /// <summary>
        /// Xml element name  caption
        /// </summary>
        private const string c_xmlElemCaptionName = "CaptionName";

        /// <summary>
        /// Xml element name  document
        /// </summary>
        private const string c_xmlElemDocumentName = "DocumentName";

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_FootPrintInfo"/> class
        /// </summary>
        public OBVOLOR_FootPrintInfo()
        {
            // These defaults are the same values the reader restores when the element is absent.
            this.CaptionName = string.Empty;
            this.DocumentName = string.Empty;
            this.CombiName = string.Empty;
            this.CheckValue = 0;
        }

        /// <summary>
        /// Gets or sets CombiName
        /// </summary>
        public string CombiName { get; set; }

        /// <summary>
        /// Gets or sets CheckValue
        /// </summary>
        public double CheckValue { get; set; }

        /// <summary>
        /// Gets or sets Capton Name
        /// </summary>
        public string CaptionName { get; set; }

        /// <summary>
        /// Gets or sets Document Name
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// Reads FootPrintInfo from xml
        /// </summary>
        /// <param name="elemXmlInput">xml to read from</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            var elem = elemXmlInput.Element(c_xmlElemFootPrintInfo);
            if (elem == null)
            {
                // A missing FootPrintInfo element is not an error; all fields reset to defaults so
                // no stale values survive a reread.
                this.CaptionName = string.Empty;
                this.DocumentName = string.Empty;
                this.CombiName = string.Empty;
                this.CheckValue = 0;
            }
            else
            {
                try
                {
                    this.CombiName = elem.GetAttributeValue(c_xmlElemCombiName, string.Empty);
                    // The double cast picks the double overload, so CheckValue is parsed as a
                    // floating value rather than an integer.
                    this.CheckValue = elem.GetAttributeValue(c_xmlElemCheckValue, (double)0);
                    this.CaptionName = elem.GetAttributeValue(c_xmlElemCaptionName, string.Empty);
                    this.DocumentName = elem.GetAttributeValue(c_xmlElemDocumentName, string.Empty);
                }
                catch (Exception ex)
                {
                    // A malformed attribute, such as a non-numeric CheckValue, leaves earlier
                    // fields assigned and rethrows as an ArgumentException.
                    XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemFootPrintInfo));
                }
            }
        }

        /// <summary>
        /// Creates xml
        /// </summary>
        /// <returns>xml</returns>
        public XElement CreateXmlElement()
        {
            XElement result = new XElement(
                  c_xmlElemFootPrintInfo,
                  new XAttribute(c_xmlElemCombiName, this.CombiName),
                  new XAttribute(c_xmlElemCheckValue, this.CheckValue.ToString()),
                  new XAttribute(c_xmlElemCaptionName, this.CaptionName),
                  new XAttribute(c_xmlElemDocumentName, this.DocumentName));

            return result;
        }
    }
}
