/*
 * Holds the picture directory read from the PicturesSetting child of a given xml element.
 * ReadXmlElement finds that child and raises an ArgumentException if it is absent. Otherwise it
 * reads the PictureDir attribute, passing the base string value as the fallback.
 */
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
    public class XEP_PicturesSetting : IXEP_PicturesSetting
    {
        #region Consts
                public const string c_xmlElemName = "PicturesSetting";

                public const string c_xmlAttPictureDir = "PictureDir";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public XEP_PicturesSetting()
        {
            // Stays empty, not null, until a read succeeds.
            PictureDir = string.Empty;
        }

        /// <summary>
        /// Directory for pictures like the sbs
        /// </summary>
        public string PictureDir { get; private set; }

        #region IXEP_XmlElemReader

        /// <summary>
        /// Creates the input from the xml setting file
        /// </summary>
        /// <param name="elemXmlInput">Xml of the input</param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Element() searches only direct children, so callers pass the input root, not
            // PicturesSetting itself.
            var xmlElem = elemXmlInput.Element(c_xmlElemName);

            XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ +
                c_xmlElemName, xmlElem);

            try
            {
                PictureDir = xmlElem.GetAttributeValue(c_xmlAttPictureDir, XEP_BaseValues.c_xmlBaseStringValue);
            }
            catch (Exception ex)
            {
                // Any failure while reading the attribute becomes an ArgumentException whose
                // message names the element.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }

        }

        #endregion
    }
}
