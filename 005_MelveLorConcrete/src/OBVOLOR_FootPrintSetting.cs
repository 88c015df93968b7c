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
    public class OBVOLOR_FootPrintSetting : IXEP_FootPrintSetting
    {
        /// <summary>
        /// Xml element names
        /// </summary>
        public const string c_xmlElemFootPrintSetting = "FootPrintSetting";

        /// <summary>
        /// Xml element ClcID
        /// </summary>
        private const string c_xmlElemClcID = "ClcID";

        /// <summary>
        /// Xml element CombiID
        /// </summary>
        private const string c_xmlElemCombiID = "CombiID";

        /// <summary>
        /// Xml element LayoutID
        /// </summary>
        private const string c_xmlElemLayoutID = "LayoutID";

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_FootPrintSetting"/> class
        /// </summary>
        public OBVOLOR_FootPrintSetting()
        {
            // The value -1 stands for an unset identifier and is kept consistent by the
            // constructor, the reader and the attribute defaults.
            this.ClcID = -1;
            this.CombiID = -1;
            this.LayoutID = -1;
        }

        /// <summary>
        /// Gets or sets ClcID
        /// </summary>
        public int ClcID { get; set; }

        /// <summary>
        /// Gets or sets CombiID
        /// </summary>
        public int CombiID { get; set; }

        /// <summary>
        /// Gets or sets LayoutID
        /// </summary>
        public int LayoutID { get; set; }

        /// <summary>
        /// Reads FootPrintSetting from xml
        /// </summary>
        /// <param name="elemXmlInput">xml to read from</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            var elem = elemXmlInput.Element(c_xmlElemFootPrintSetting);
            if (elem == null)
            {
                // A missing element resets all three identifiers to -1 rather than raising an
                // error.
                this.ClcID = -1;
                this.CombiID = -1;
                this.LayoutID = -1;
            }
            else
            {
                try
                {
                    // Each attribute is optional on its own; any one that is absent falls back to
                    // -1.
                    this.ClcID = elem.GetAttributeValue(c_xmlElemClcID, -1);
                    this.CombiID = elem.GetAttributeValue(c_xmlElemCombiID, -1);
                    this.LayoutID = elem.GetAttributeValue(c_xmlElemLayoutID, -1);
                }
                catch (Exception ex)
                {
                    // Failures are wrapped so the message names FootPrintSetting.
                    XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemFootPrintSetting));
                }
            }
        }

        /// <summary>
        /// Creates xml
        /// </summary>
        /// <returns>xml</returns>
        public XElement CreateXmlElement()
        {
            return new XElement(
                  c_xmlElemFootPrintSetting,
                  new XAttribute(c_xmlElemClcID, this.ClcID.ToString()),
                  new XAttribute(c_xmlElemCombiID, this.CombiID.ToString()),
                  new XAttribute(c_xmlElemLayoutID, this.LayoutID.ToString()));
        }
    }
}
