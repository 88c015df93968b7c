using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using ZalraVan.Model.Infrastructure;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;

namespace ZalraVanProperties.Model.Concrete.LayoutData.Cover
{
    /// <summary>
    /// Defines the <see cref="XEP_CoverData" />
    /// </summary>
    public class XEP_CoverData : IXEP_CoverData
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_CoverData"/> class.
        /// </summary>
        public XEP_CoverData()
        {
            // Every property starts at the same values that a rejected XML element restores, so a
            // fresh instance and one read from a missing element are identical.
            LoadDefault();
        }

        #endregion
        #region Promennne
        /// <summary>
        /// Defines the c_xmlElemName 
        /// </summary>
        public const string c_xmlElemName = "Cover";

        /// <summary>
        /// Defines the c_xmlAttBottomEdgeCover 
        /// </summary>
        public const string c_xmlAttBottomEdgeCover = "BottomEdgeCover";

        /// <summary>
        /// Defines the c_xmlAttTopEdgeCover 
        /// </summary>
        public const string c_xmlAttTopEdgeCover = "TopEdgeCover";

        /// <summary>
        /// Defines the c_xmlAttSideEdgeCover 
        /// </summary>
        public const string c_xmlAttSideEdgeCover = "SideEdgeCover";
        /// <summary>
        /// Defines the c_xmlAttUniformEdgeCover 
        /// </summary>
        public const string c_xmlAttUniformEdgeCover = "UniformEdgeCover";
        /// <summary>
        /// Defines the c_xmlAttID 
        /// </summary>
        public const string c_xmlAttID = "ID";

        /// <summary>
        /// Defines the c_baseName 
        /// </summary>
        public const string c_baseName = "C1";
        #endregion

        #region Public
        /// <summary>
        /// Gets or sets the BottomEdgeCover
        /// </summary>
        public double BottomEdgeCover
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TopEdgeCover
        /// </summary>
        public double TopEdgeCover
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SideEdgeCover
        /// </summary>
        public double SideEdgeCover
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the UniformEdgeCover
        /// </summary>
        public double UniformEdgeCover
        {
            get; 
            set;
        }
        /// <summary>
        /// Gets or sets the NameID
        /// </summary>
        public string NameID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FocusType
        /// </summary>
        public XEP_eCoverValueType? FocusType 
        { 
            get; 
            set;
        }

        /// <summary>
        /// The ReadXmlElement
        /// </summary>
        /// <param name="elemXmlInput">The elemXmlInput<see cref="XElement"/></param>
        public void ReadXmlElement(XElement elemXmlInput)
        {
            // FocusType is never stored in XML, so it is cleared on every read, including the
            // normal path where the element is accepted.
            FocusType = null;
            try
            {
                // A missing or wrongly named element is not an error: it silently restores the
                // defaults, including the name "C1", instead of throwing.
                if (elemXmlInput == null || elemXmlInput.Name != c_xmlElemName)
                {
                    LoadDefault();
                    return;
                }
                // Absent attributes fall back to an empty ID and zero covers, unlike LoadDefault,
                // which sets the ID to "C1".
                NameID = elemXmlInput.GetAttributeValue(c_xmlAttID, string.Empty);
                BottomEdgeCover = elemXmlInput.GetAttributeValue(c_xmlAttBottomEdgeCover, 0.0);
                TopEdgeCover = elemXmlInput.GetAttributeValue(c_xmlAttTopEdgeCover, 0.0);
                SideEdgeCover = elemXmlInput.GetAttributeValue(c_xmlAttSideEdgeCover, 0.0);
                UniformEdgeCover = elemXmlInput.GetAttributeValue(c_xmlAttUniformEdgeCover, 0.0);
            }
            catch (Exception e)
            {
                // Any failure while parsing attributes is rethrown as an ArgumentException tagged
                // with the "Cover" element name, so callers see one exception type for bad XML.
                XEP_Exceptions.Throw<ArgumentException>(e.CreateXmlError(c_xmlElemName));
            }
        }

        /// <summary>
        /// The CreateXmlElement
        /// </summary>
        /// <returns>The <see cref="XElement"/></returns>
        public XElement CreateXmlElement()
        {
            XElement xElem;
            // All five attributes are always written, even zero covers. NameID must not be null
            // here, since a null XAttribute value throws.
            xElem = new XElement(c_xmlElemName,
                 new XAttribute(c_xmlAttID, NameID),
                 new XAttribute(c_xmlAttBottomEdgeCover, BottomEdgeCover),
                 new XAttribute(c_xmlAttTopEdgeCover, TopEdgeCover),
                 new XAttribute(c_xmlAttSideEdgeCover, SideEdgeCover),
                 new XAttribute(c_xmlAttUniformEdgeCover, UniformEdgeCover));
            return xElem;
        }
        #endregion

        #region Private
        /// <summary>
        /// The LoadDefault
        /// </summary>
        private void LoadDefault()
        {
            // These are the defaults shared by the constructor and by ReadXmlElement on invalid
            // input. Changing them changes both paths.
            BottomEdgeCover = 0.0;
            TopEdgeCover = 0.0;
            SideEdgeCover = 0.0;
            UniformEdgeCover = 0.0;
            NameID = c_baseName;
            FocusType = null;
        }
        #endregion
    }
}
