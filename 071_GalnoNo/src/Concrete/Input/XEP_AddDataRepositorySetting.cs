using System;
using GalnoNo.Abstract.Input;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using ResTrans = XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Xml;
using GalnoNo.Infrastructure;

namespace GalnoNo.Concrete.Input
{
    /// <summary>
    /// Reads the "AddDataRepositorySetting" child element holding the repository and result file
    /// paths. Unlike the other settings it can also write itself back out through CreateXmlElement.
    /// </summary>
    public class XEP_AddDataRepositorySetting : IXEP_AddDataRepositorySetting
    {
        #region Constants

        /// <summary>
        /// Consts of the filepath
        /// </summary>

        public const string c_xmlElemName = "AddDataRepositorySetting";

        /// <summary>
        /// Attribute names are part of the file format, and CreateXmlElement writes the same names
        /// that ReadXmlElement reads. Renaming one breaks reading of existing files.
        /// </summary>
        public const string c_xmlAttRepositoryFile = "RepositoryFile";

        public const string c_xmlAttResultsFile = "ResultsFile";

        #endregion

        /// <summary>
        /// Filepath of the repository xml file
        /// </summary>
        public string RepositoryFilePath { get; private set; }

        /// <summary>
        /// Filepath of the results xml file
        /// </summary>
        public string ResultsFilePath { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public XEP_AddDataRepositorySetting()
        {
            // Paths start empty, so an instance that never reads a file has no null paths.
            RepositoryFilePath = "";
            ResultsFilePath = "";
        }

        #region IXEP_XmlElemReader

        /// <summary>
        /// Creates the input from the xml setting file
        /// </summary>
        /// <param name="elemXmlInput">Xml of the input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {          
            // The element is looked up as a child of the passed root element, not as the root
            // itself.
            var xmlElem = elemXmlInput.Element(c_xmlElemName);

            // A missing element is reported as an ArgumentException naming the element, before any
            // attribute is read.
            XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ +
                c_xmlElemName, xmlElem);

            try
            {
                // An attribute that is absent falls back to the empty base string value, so
                // missing paths come back as "" rather than failing.
                RepositoryFilePath = xmlElem.GetAttributeValue(c_xmlAttRepositoryFile, XEP_BaseValues.c_xmlBaseStringValue);
                ResultsFilePath = xmlElem.GetAttributeValue(c_xmlAttResultsFile, XEP_BaseValues.c_xmlBaseStringValue);
            }
            catch (Exception ex)
            {
                // Any parse failure is rethrown as an ArgumentException built for this element's
                // name, so the caller sees which section of the file failed.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }

        /// <summary>
        /// Creates an xml element from the input
        /// </summary>
        /// <returns>Xml of the input</returns>
        public XElement CreateXmlElement()
        {
            // Both attributes are always written, even when empty, so a round trip keeps the same
            // set of attributes.
            var elemResult = new XElement(c_xmlElemName, new XAttribute(c_xmlAttRepositoryFile, RepositoryFilePath),
                new XAttribute(c_xmlAttResultsFile, ResultsFilePath));

            return elemResult;
        }

        #endregion
    }
}
