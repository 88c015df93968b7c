/*
 * Loads an XML settings file and hands its root element to each sub-reader in m_settingsRead,
 * which the constructor fills with only the AddDataItems collection. The root element must be
 * named AddDataRepository. Every failure ends in the outer catch: loading the file, a missing
 * root, or a sub-reader. That catch shows the exception through the dialog service and turns it
 * into a false return, so callers only ever get true or false.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Services;

namespace GalnoNo.Concrete.Repository
{
    /// <summary>
    /// Načtení XML souboru, reprezentující nastavení AddDataInput (eg. vstupní výsledky dodané z EMD/GENI/IFEM/atd.. a šablony SDF dodané zvlášť)
    /// </summary>
    public class OBVOLOR_AddDataRepository : IXEP_AddDataRepository
    {
        public OBVOLOR_AddDataRepository(IXEP_RepoAddDataItems repoItems, IXEP_DialogService dialogService)
        {
            m_dialogService = dialogService;
            AddDataItems = repoItems;

            m_settingsRead = new List<IXEP_RepoBase> { AddDataItems };
        }

        public IXEP_RepoAddDataItems AddDataItems { get; private set; }
        private readonly IList<IXEP_RepoBase> m_settingsRead;

        public bool ReadXmlInputFile(string xmlSettingPath)
        {
            try
            {
                var xDoc = XDocument.Load(xmlSettingPath);

                // XDocument.Element only matches the document's root element, so a root with any
                // other name, or one in an XML namespace, gives null here.
                var elemRoot = xDoc.Element(c_xmlElemName);
                XEP_Exceptions.CheckNull<ArgumentException>(Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemName, elemRoot);

                try
                {
                    foreach (var obvolorSetting in m_settingsRead)
                    {
                        obvolorSetting.ReadXmlElement(elemRoot);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the sub-readers are wrapped with this element's name before they
                    // reach the outer catch; a failed root-name check above skips this step.
                    XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
                }

                return true;
            }
            catch (Exception ex)
            {
                m_dialogService.ShowException(ex);
                return false;
            }
        }

        private readonly IXEP_DialogService m_dialogService;


        #region Constants

        public const string c_xmlElemName = "AddDataRepository";

        #endregion

    }
}
