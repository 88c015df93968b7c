/*
 * Reads one AddDataItem element into its own properties, then passes the same element on to the
 * injected EMD setting reader and template reader. Those readers look for their own child elements
 * inside it. The properties keep sentinel defaults (-1, empty string, eNoCalculation) until
 * ReadXmlElement runs, and each attribute read passes the same value as its fallback. Any
 * exception, from an attribute or from a child reader, leaves through the catch as an
 * ArgumentException tagged with AddDataItem. Properties assigned before the failure keep their new
 * values; nothing is rolled back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GalnoNo.Abstract.Repository;
using GalnoNo.Concrete.Repository;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;
using XEP_SectionCheckInterfaces.Input;

namespace GalnoNo.Concrete.Repository
{
    /// <summary>
    /// Načtení jedné položky AddData, reprezentující přídavek pro posouzení, pro .. obdělník, Obdélník s výřezem, I profil, atd...
    /// </summary>
    public class OBVOLOR_RepoAddDataItem : IXEP_RepoAddDataItem
    {
        public OBVOLOR_RepoAddDataItem(IXEP_RepoEmdSettting emdSettting, IXEP_RepoTemplates templates)
        {
            // These values stay in place if ReadXmlElement is never called or throws before
            // reaching the matching attribute.
            AddDataID = -1;
            AddDataName = string.Empty;
            AddDataDir = string.Empty;
            ReinfLayoutSerializationFilePath = string.Empty;
            AddDataCalculationType = XEP_eAddDataCalculationType.eNoCalculation;

            EmdSetting = emdSettting;
            Templates = templates;
            // The list order decides the read order: EmdSetting is read before Templates, so its
            // errors surface first.
            m_settingsRead = new List<IXEP_RepoBase> { EmdSetting, Templates };
        }

        public int AddDataID { get; private set; }
        public string AddDataName { get; private set; }
        public string AddDataDir { get; private set; }
        public IXEP_RepoEmdSettting EmdSetting { get; private set; }
        public IXEP_RepoTemplates Templates { get; private set; }
        public XEP_eAddDataCalculationType AddDataCalculationType { get; private set; }
        public string ReinfLayoutSerializationFilePath { get; private set; }


        public void ReadXmlElement(XElement elemXmlAct)
        {
            // The element passed must be the AddDataItem element itself, not its parent. The
            // string converts to an XName without a namespace, so a namespaced AddDataItem fails
            // this check just as a null one does.
            XEP_Exceptions.CheckBool<ArgumentException>(Language.XML_INVALID_ELEM_NAME + c_xmlElemName,
                elemXmlAct == null || elemXmlAct.Name != c_xmlElemName);

            try
            {
                AddDataID = elemXmlAct.GetAttributeValue(c_xmlAttAddDataID, -1);
                AddDataName = elemXmlAct.GetAttributeValue(c_xmlAttAddDataName, string.Empty);
                AddDataDir = elemXmlAct.GetAttributeValue(c_xmlAttAddDataDir, string.Empty);
                ReinfLayoutSerializationFilePath = elemXmlAct.GetAttributeValue(c_xmlAttReinfLayoutSerializationFilePath, string.Empty);
                AddDataCalculationType = elemXmlAct.AttributeAsEnum(c_xmlAttAddDataCalculationType, XEP_eAddDataCalculationType.eNoCalculation);
                
                // Each child reader receives this AddDataItem element. For example, EmdSetting
                // calls Element on it, so the EmdSettting element has to be a direct child of
                // AddDataItem.
                foreach (var obvolorSetting in m_settingsRead)
                {
                    obvolorSetting.ReadXmlElement(elemXmlAct);
                }
            }
            catch (Exception ex)
            {
                // The caught exception and this element's name go to CreateXmlError, and the
                // result is thrown again as an ArgumentException.
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }

        }


        private readonly IList<IXEP_RepoBase> m_settingsRead;


        #region Constants

        public const string c_xmlElemName = "AddDataItem";
        public const string c_xmlAttAddDataName = "AddDataName";
        public const string c_xmlAttAddDataID = "AddDataID";
        public const string c_xmlAttAddDataDir = "AddDataDir";
        public const string c_xmlAttAddDataCalculationType = "AddDataCalculationType";
        public const string c_xmlAttReinfLayoutSerializationFilePath = "ReinfLayoutSerializationFilePath";

        #endregion
    }
}
