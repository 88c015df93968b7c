using System;
using System.IO;
using System.Xml.Linq;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using GalnoNo.Abstract.Input;
using ResTrans = XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Xml;
using GalnoNo.Infrastructure;

namespace GalnoNo.Concrete.Input
{
    /// <summary>
    /// One template entry. Unlike the other settings it reads the element passed in itself, not a
    /// child of it, and its FormsPath is filled in afterwards by the caller.
    /// </summary>
    public class XEP_SdfTemplateSetting : IXEP_SdfTemplateSetting
    {
        #region Consts

        /// <summary>
        /// Consts of the filepath
        /// </summary>

        public const string c_xmlElemName = "SdfTemplateSetting";

        public const string c_xmlAttClcID = "ClcID";

        public const string c_xmlAttName = "Name";

        public const string c_xmlAttResult = "Result";

        public const string c_xmlAttSdfCheck = "SdfCheck";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public XEP_SdfTemplateSetting()
        {
            TemplateName = "";
            Result = "";
            // ClcID starts at -1 and is the only property with a private setter. The rest can be
            // changed by callers after reading.
            ClcID = XEP_BaseValues.c_xmlBaseIntValue;
            FormsPath = "";
            Calculated = false;
            Enabled = false;
            NoCheckValueCheck = false;
            UserCheckName = string.Empty;
            Check = XEP_eSdfCheck.eNone;
        }

        /// <summary>
        /// These state flags are never read from XML, and each read resets them to false.
        /// </summary>
        public bool Calculated { get; set; }

        public bool Enabled { get; set; }

        public bool NoCheckValueCheck { get; set; }

        public string UserCheckName { get; set; }

        public XEP_eSdfCheck Check { get; set; }

        /// <summary>
        /// Id of the clc of the sdf result
        /// </summary>
        public int ClcID { get; private set; }

        /// <summary>
        /// File name of the template
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// File name of the template
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Gets the full path of the sdf
        /// </summary>
        /// <returns>full name</returns>
        public string GetFullName => Path.Combine(FormsPath, TemplateName);

        /// <summary>
        /// Sdf filepath from the emd input
        /// </summary>
        public string FormsPath { get; set; }

        #region IXEP_XmlElemReader

        /// <summary>
        /// Creates the input from the xml setting file
        /// </summary>
        /// <param name="elemXmlAct">Xml of the input</param>
        public void ReadXmlElement(XElement elemXmlAct)
        {
            // Resets the run-state flags so a reused instance does not carry over earlier state.
            Calculated = false;
            Enabled = false;
            NoCheckValueCheck = false;
            UserCheckName = string.Empty;
            // Throws when the element is null or has a different name. Passing the parent element
            // instead of the template element fails here.
            XEP_Exceptions.CheckBool<ArgumentException>(ResTrans.Language.XML_INVALID_ELEM_NAME +
                c_xmlElemName, elemXmlAct == null || elemXmlAct.Name != c_xmlElemName);

            try
            {
                ClcID = elemXmlAct.GetAttributeValue(c_xmlAttClcID, XEP_BaseValues.c_xmlBaseIntValue);
                TemplateName = elemXmlAct.GetAttributeValue(c_xmlAttName, XEP_BaseValues.c_xmlBaseStringValue);
                Result = elemXmlAct.GetAttributeValue(c_xmlAttResult, XEP_BaseValues.c_xmlBaseStringValue);
                // A missing SdfCheck attribute falls back to XEP_eSdfCheck.eNone.
                Check = elemXmlAct.AttributeAsEnum(c_xmlAttSdfCheck, XEP_eSdfCheck.eNone);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }

        #endregion
    }
}
