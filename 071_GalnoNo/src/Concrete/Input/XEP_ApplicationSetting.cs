using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using GalnoNo.Abstract.Input;
using PrideLor.Extensions;
using XEP_SectionCheckCommonLibrary.Conventors;
using ResTrans = XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Xml;
using GalnoNo.Infrastructure;

namespace GalnoNo.Concrete.Input
{
    /// <summary>
    /// Reads the "ApplicationSetting" element. Besides its own properties, it pushes the national
    /// code id into two static converters as a side effect.
    /// </summary>
    public class XEP_ApplicationSetting : IXEP_ApplicationSetting
    {
        #region Consts

        /// <summary>
        /// Consts of the filepath
        /// </summary>

        public const string c_xmlElemName = "ApplicationSetting";

        public const string c_xmlAttEsaLang = "EsaLang";

        public const string c_xmlAttParentProcessId = "ParentProcessId";

        public const string c_xmlAttUserDir = "UserDir";

        public const string c_xmlAttEsaRootAppDir = "EsaRootAppDir";

        /// <summary>
        /// Used both as the constructor default and as the fallback when the EsaLang attribute is
        /// absent.
        /// </summary>
        public const string c_baseLang = "ENU";

        public const string c_xmlElemNationalCodeId = "NationalCodeId";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public XEP_ApplicationSetting()
        {
            // Defaults apply until ReadXmlElement runs. A ParentProcessId of -1 makes
            // StartedAsChild false.
            EsaLang = c_baseLang;
            ParentProcessId = -1;
            UserDirectory = "";
            EsaRootAppDir = "";
            // The constructor default differs from the read fallback: a file without
            // NationalCodeId yields Guid.Empty, not this value.
            NationalCodeId = NationalCodeConstants.CodeEcNew;
        }

        /// <summary>
        /// Language that is passed to the application
        /// </summary>
        public string EsaLang { get; private set; }

        /// <summary>
        /// Id of the parent process - if this object is not the main application
        /// </summary>
        public int ParentProcessId { get; private set; }

        /// <summary>
        /// Path of the user directory to load user defined Sdf files for sdf checks
        /// </summary>
        public string UserDirectory { get; private set; }

        /// <summary>
        /// Path of the esaRoot
        /// </summary>
        public string EsaRootAppDir { get; private set; }

        /// <summary>
        /// Indicates if it was started as child
        /// </summary>
        public bool StartedAsChild => 0 < ParentProcessId;

        /// <summary>
        /// Id of the national code
        /// </summary>
        public Guid NationalCodeId { get; private set; }

        #region IXEP_XmlElemReader

        /// <summary>
        /// Creates the input from the xml setting file
        /// </summary>
        /// <param name="elemXmlInput">Xml of the input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            var xmlElem = elemXmlInput.Element(c_xmlElemName);

            XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ +
                c_xmlElemName, xmlElem);

            try
            {
                // A missing language attribute falls back to "ENU", not to an empty string.
                EsaLang = xmlElem.GetAttributeValue(c_xmlAttEsaLang, c_baseLang);
                // A missing id falls back to -1, which keeps StartedAsChild false.
                ParentProcessId = xmlElem.GetAttributeValue(c_xmlAttParentProcessId, XEP_BaseValues.c_xmlBaseIntValue);
                UserDirectory = xmlElem.GetAttributeValue(c_xmlAttUserDir, XEP_BaseValues.c_xmlBaseStringValue);
                EsaRootAppDir = xmlElem.GetAttributeValue(c_xmlAttEsaRootAppDir, XEP_BaseValues.c_xmlBaseStringValue);
                // An absent attribute gives Guid.Empty. A present but malformed value throws
                // inside the Guid constructor, and the catch below turns it into an XML error.
                NationalCodeId = new Guid(xmlElem.GetAttributeValue(c_xmlElemNationalCodeId, Guid.Empty.ToString()));
                // The static converters are set only after a successful parse, so a failed read
                // leaves their previous value untouched.
                XEP_CombiTypeConventor.NationalCodeId = NationalCodeId;
                XEP_DesignSituationConverter.NationalCodeId = NationalCodeId;
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }

        #endregion
    }
}
