/*
 * Writes the collected add-data results to an XML file. Write builds a new document whose root,
 * AddDataResultRepository, wraps the element produced by AddDataResults. The results collection
 * comes in through the constructor, and its setter can replace it before Write runs. Any error
 * while building or saving is shown through the dialog service and returned as false.
 */
using System;
using System.Xml.Linq;
using GalnoNo.Abstract.Results;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using PrideLor.Exceptions;
using PrideLor.Services;

namespace GalnoNo.Concrete.Results
{
    /// <summary>
    /// Zapisuje výsledky výpočtu AddData do XML
    /// </summary>
    public class OBVOLOR_AddDataResultRepository : IXEP_AddDataResultRepository
    {
        public OBVOLOR_AddDataResultRepository(IXEP_AddDataResults resultsItems, IXEP_DialogService dialogService)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(resultsItems, dialogService); 
            m_dialogService = dialogService;

            AddDataResults = resultsItems;
            // Write never changes CommandResult, so it stays E_GeneralError unless something sets
            // it through the public setter.
            CommandResult = XEP_eAppCommandResults.E_GeneralError;
        }


        #region IXEP_AddDataResultRepository

        public XEP_eAppCommandResults CommandResult { get; set; }

        public bool Write(string xmlSettingPath)
        {
            try
            {
                // The declaration marks the document as UTF-8 and standalone, and Save writes the
                // file with that encoding.
                var xmlInput = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

                var xmlElemResults = new XElement(c_xmlElemName);
                xmlElemResults.Add(AddDataResults.CreateXmlElement());
                xmlInput.Add(xmlElemResults);

                // Save replaces any existing file at the path; IO errors go to the catch below.
                xmlInput.Save(xmlSettingPath);

                return true;
            }
            catch (Exception ex)
            {
                m_dialogService.ShowException(ex);
                return false;
            }
        }

        #endregion


        public IXEP_AddDataResults AddDataResults { private get; set; }
        private readonly IXEP_DialogService m_dialogService;


        #region Constants

        public const string c_xmlElemName = "AddDataResultRepository";

        #endregion
    }
}
