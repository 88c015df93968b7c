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
    /// Reads the "PipeSetting" element with the names, buffer size and loop flags for the named
    /// pipe streams.
    /// </summary>
    public class XEP_PipeSetting : IXEP_PipeSetting
    {

        #region Consts

        /// <summary>
        /// Consts of the filepath
        /// </summary>

        public const string c_xmlElemName = "PipeSetting";

        public const string c_xmlAttPipeName = "PipeName";

        public const string c_xmlAttStopPipeName = "StopPipeName";

        public const string c_xmlAttPipeBufferSize = "PipeBufferSize";

        public const string c_xmlAttEncoding = "Encoding";

        public const string c_xmlAttReadUntilPipeClose = "ReadUntilPipeClose";

        public const string c_xmlRunForever = "RunForever";

        #endregion

        #region constructor
        /// <summary>
        /// standard constructor
        /// </summary>
        public XEP_PipeSetting()
        {
            StopPipeName = string.Empty;
            PipeName = string.Empty;
            // These defaults match the fallbacks used in ReadXmlElement, so an absent attribute
            // and an unread instance behave alike.
            PipeBufferSize = 256;
            ReadUntilPipeClose = true;
            RunForever = true;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Name under which the named pipe streams are connected to a pipe
        /// </summary>
        public string StopPipeName { get; private set; }

        /// <summary>
        /// Name under which the named pipe streams are connected to a pipe
        /// </summary>
        public string PipeName { get; private set; }

        /// <summary>
        /// Buffer size that the pipe streams use
        /// </summary>
        public int PipeBufferSize { get; private set; }

        /// <summary>
        /// true for reading out the data until the pipe server closes the streams
        /// </summary>
        public bool ReadUntilPipeClose { get; private set; }

        /// <summary>
        /// true for reading out the data until the pipe server closes the streams
        /// </summary>
        public bool RunForever { get; private set; }

       
        /// <summary>
        /// Reads the settings from the setting xml file
        /// </summary>
        /// <param name="elemXmlInput">the xml containing the settings</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            var xmlElem = elemXmlInput.Element(c_xmlElemName);

            XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ +
                c_xmlElemName, xmlElem);

            try
            {
                // Missing pipe names fall back to empty strings. Nothing here checks that a name
                // is non-empty.
                PipeName = xmlElem.GetAttributeValue(c_xmlAttPipeName, XEP_BaseValues.c_xmlBaseStringValue);
                StopPipeName = xmlElem.GetAttributeValue(c_xmlAttStopPipeName, XEP_BaseValues.c_xmlBaseStringValue);
                // A missing buffer size falls back to 256. The value is not range-checked, so 0 or
                // a negative number passes through.
                PipeBufferSize = xmlElem.GetAttributeValue(c_xmlAttPipeBufferSize, 256);
                ReadUntilPipeClose = xmlElem.GetAttributeValue(c_xmlAttReadUntilPipeClose, true);
                // Both flags default to true when their attributes are absent.
                RunForever = xmlElem.GetAttributeValue(c_xmlRunForever, true);
            }
            catch (Exception ex)
            {
                // Any conversion error, such as a non-numeric buffer size, is rethrown as an
                // ArgumentException for "PipeSetting".
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }
        #endregion
    }
}
