namespace MelveLor.Concrete
{
    using System;
    using System.IO;
    using System.Xml.Linq;
    using PrideLor.Exceptions;
    using PrideLor.Extensions;
    using PrideLor.Xml;
    using ResTrans = MelveLor.ResTrans;
    using XEP_SectionCheckInterfaces.Input;

    /// <summary>
    /// Defines the implementation for the input file for Section check.
    /// </summary>
    public class OBVOLOR_ExportToDocumentSetting : IXEP_ExportToDocumentSetting
    {
        /// <summary>
        /// Xml element names
        /// </summary>
        public const string c_xmlElemExportToDocumentSetting = "DocumentSetting";

        /// <summary>
        /// Xml element PictureRoot dir
        /// </summary>
        private const string c_xmlElemPictureRootDir = "PictureRootDir";

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_ExportToDocumentSetting"/> class
        /// </summary>
        public OBVOLOR_ExportToDocumentSetting()
        {
            this.PictureRootDirectory = string.Empty;
        }

        /// <summary>
        /// Gets or sets PictureRootDirectory
        /// </summary>
        public string PictureRootDirectory { get; set; }

        /// <summary>
        /// Reads setting from xml
        /// </summary>
        /// <param name="elemXmlInput">elem with xml data input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Unlike the footprint settings, this element is required; a missing one raises an
            // ArgumentException instead of taking defaults.
            var elemSourceData = elemXmlInput.Element(c_xmlElemExportToDocumentSetting);

            XEP_Exceptions.CheckNull<ArgumentException>(
                  ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemExportToDocumentSetting,
                  elemSourceData);
            try
            {
                // A missing PictureRootDir attribute yields an empty string, matching the
                // constructor default.
                this.PictureRootDirectory = elemSourceData.GetAttributeValue(
                                                               c_xmlElemPictureRootDir,
                                                               string.Empty);
            }
            catch (Exception ex)
            {
                // Any parse failure is rethrown as an ArgumentException that names the
                // DocumentSetting element.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemExportToDocumentSetting));
            }
        }

        /// <summary>
        /// Creates xml
        /// </summary>
        /// <returns>xml</returns>
        public XElement CreateXmlElement()
        {
            // The attribute is always written, even when empty, so a later read returns the same
            // value.
            return new XElement(
                       c_xmlElemExportToDocumentSetting,
                       new XAttribute(c_xmlElemPictureRootDir, this.PictureRootDirectory));
        }
    }
}
