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
    /// Reads the "EmdInputSetting" element. Its FormsDir is later copied into every template's
    /// FormsPath by the input reader.
    /// </summary>
    public class XEP_EmdInputSetting : IXEP_EmdInputSetting
    {
        #region Consts

        /// <summary>
        /// Consts of the filepath
        /// </summary>

        public const string c_xmlElemName = "EmdInputSetting";

        public const string c_xmlAttFormsDir = "FormsDir";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public XEP_EmdInputSetting()
        {
            FormsDir = "";
        }

        /// <summary>
        /// Directory of the forms for structural analysis
        /// </summary>
        public string FormsDir { get; private set; }

        #region IXEP_XmlElemReader

        /// <summary>
        /// Creates the input from the xml setting file
        /// </summary>
        /// <param name="elemXmlInput">Xml of the input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Looked up as a direct child of the passed root element. A missing element triggers
            // the check below.
            var xmlElem = elemXmlInput.Element(c_xmlElemName);

            XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ +
                c_xmlElemName, xmlElem);

            try
            {
                // A missing attribute gives an empty string, which makes each template's full name
                // just its template name.
                FormsDir = xmlElem.GetAttributeValue(c_xmlAttFormsDir, XEP_BaseValues.c_xmlBaseStringValue);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }

        }

        #endregion
    }
}
