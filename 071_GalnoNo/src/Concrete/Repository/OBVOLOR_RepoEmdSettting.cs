/*
 * Reads the EmdSettting child of a given element into BeamDir, SectionID and BeamID. Unlike the
 * item readers, it receives the parent element and looks up its own child. The element name is
 * spelled with three t's, so XML files must use that exact spelling. The empty and -1 defaults
 * stay until a read succeeds.
 */
using System;
using System.Xml.Linq;
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;

namespace GalnoNo.Concrete.Repository
{
    /// <summary>
    /// Načtení tagu XML souboru, reprezentující, jak už je z názvu patrné, nastavení pro EmdInput
    /// </summary>
    public class OBVOLOR_RepoEmdSettting : IXEP_RepoEmdSettting
    {
        public OBVOLOR_RepoEmdSettting()
        {
            BeamDir = string.Empty;
            SectionID = -1;
            BeamID = -1;
        }

        public string BeamDir { get; private set; }
        public int SectionID { get; private set; }
        public int BeamID { get; private set; }

        public void ReadXmlElement(XElement elemXmlInput)
        {
            // Element returns only the first direct child with this name. A second EmdSettting
            // sibling is ignored, and one nested deeper is not found at all.
            var elem = elemXmlInput.Element(c_xmlElemName);
            XEP_Exceptions.CheckNull<ArgumentException>(Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemName, elem);

            try
            {
                BeamDir = elem.GetAttributeValue(c_xmlAttBeamDir, string.Empty);
                // The -1 passed here matches the constructor default, so an unread ID looks the
                // same before and after reading.
                SectionID = elem.GetAttributeValue(c_xmlAttSectionID, -1);
                BeamID = elem.GetAttributeValue(c_xmlAttBeamID, -1);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }
        }


        #region Constants

        public const string c_xmlElemName = "EmdSettting";
        public const string c_xmlAttSectionID = "SectionID";
        public const string c_xmlAttBeamID = "BeamID";
        public const string c_xmlAttBeamDir = "BeamDir";

        #endregion
    }
}
