/*
 * Wraps a Reporting Services 2005 web-service proxy to list catalog items under a home folder and
 * to read report parameters and properties, showing errors in Windows Forms message boxes. Init
 * must run first to create the proxy with the current Windows credentials, because every other
 * member goes through that proxy. GetAllReports is the core listing step: it drops non-report
 * items and anything hidden, and FindReportsWithParameter builds on its result. When a service
 * call fails, the method shows a message box and returns null. FindReportsWithParameter is the
 * exception: if the listing itself fails, it returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Dormebex.Talrinix.PPManager.Resource;

using ReportService;
using System.Net;
using System.Web.Services.Protocols;

namespace Dormebex.Talrinix.Reports
{
    public class ReportServerService
    {        
        /// <summary>
        /// Created by Init and null until then. Any call that reaches the service before Init
        /// throws inside its try block, is reported by MessageBoxShow, and the method returns null.
        /// </summary>
        private ReportingService2005 m_ReportService;		
		
		/// <summary>
		/// Catalog path used by the overloads that take no directory. The constructor and the
		/// setter keep it from ever being null or blank.
		/// </summary>
		private string m_HomeDirectory;

        /// <summary>
        /// Used only for the caption of the error message box.
        /// </summary>
        PPStringTable strTable = new PPStringTable("StringTableAdmin");
        
        public ReportServerService()
        {
            m_HomeDirectory = "/";
        }
       
        public string HomeDirectory
        {
            get { return m_HomeDirectory; }
            set
            {
                // Null, empty or whitespace input falls back to the catalog root. Other input is
                // trimmed, so "  /Sales " becomes "/Sales".
                if (value == null || value.Trim().Length == 0)
                {
                    m_HomeDirectory = "/";
                }
                else
                {
                    m_HomeDirectory = value.Trim();
                }
            }
        }

        public void Init(string reportServerURL)
        {
            m_ReportService = new ReportingService2005(reportServerURL);
            // The service calls authenticate as the Windows user running the process.
            m_ReportService.Credentials = CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// Returns the visible reports under HomeDirectory, at any depth, that declare a parameter
        /// whose name equals parameterName exactly; the match is case-sensitive. An empty list
        /// means either no match or a failed listing. Null means a parameter lookup failed, and any
        /// matches found before that failure are dropped.
        /// </summary>
        public List<CatalogItem> FindReportsWithParameter(string parameterName)
        {
            // Get all reports...
            List<CatalogItem> reports = GetAllReports(true);
            // GetAllReports has already shown its error, so an empty list is returned here.
            if (reports == null)
                return new List<CatalogItem>();

            bool forRendering = false;
            string historyID = null;
            DataSourceCredentials[] credentials = null;
            ParameterValue[] values = null;

            List<CatalogItem> matchedReports = new List<CatalogItem>();
            foreach (CatalogItem ci in reports)
            {
                if (ci.Type == ItemTypeEnum.Report || ci.Type == ItemTypeEnum.LinkedReport)
                {
                    ReportParameter[] reportParameter = null;
                    try
                    {
                        // Makes one service round trip per report. With forRendering false and no
                        // history ID, parameter values or credentials, only the parameter
                        // definitions are read.
                        reportParameter = m_ReportService.GetReportParameters(ci.Path, historyID, forRendering, values, credentials);
                        if (reportParameter != null)
                        {
                            foreach (ReportParameter param in reportParameter)
                            {
                                if (param.Name == parameterName)
                                {
                                    matchedReports.Add(ci);
                                    // Stopping at the first match means a report is added at most
                                    // once.
                                    break;
                                }
                            }
                        }
                    }
                    catch (SoapException exc)
                    {
                        MessageBoxShow(exc, "FindReportsWithParameter");
                        return null;
                    }
                    catch (Exception e)
                    {
                        MessageBoxShow(e, "FindReportsWithParameter");
                        return null;
                    }
                }
            }
            return matchedReports;
        }

        public List<CatalogItem> GetAllReports(bool recursive)
        {
            return GetAllReports(HomeDirectory, recursive);
        }

        /// <summary>
        /// Lists the children of directory and keeps only reports and linked reports that are
        /// neither hidden themselves nor under a hidden folder. Returns null when the service call
        /// fails.
        /// </summary>
        public List<CatalogItem> GetAllReports(string directory, bool recursive)
        {
            List<CatalogItem> allReports = new List<CatalogItem>();            
            CatalogItem[] catalogItems = null;

            try
            {
                catalogItems = m_ReportService.ListChildren(directory, recursive);
            }
            catch (SoapException exc)
            {
                MessageBoxShow(exc, "GetAllReports");
                return null;
            }
            catch (Exception e)
            {
                MessageBoxShow(e, "GetAllReports");
                return null;
            }

            // The items come in the order ListChildren returns them. A hidden folder hides the
            // reports beneath it, at any depth.
            bool hiddenFolder = false;
            bool hiddenReport = false;

            // Hidden folders are collected in a separate first pass, so a folder is recognised
            // even when ListChildren returns it after its reports.
            List<string> hiddenFolderPaths = new List<string>();
            foreach (CatalogItem folder in catalogItems)
            {
                // Adding the trailing slash makes the prefix match whole path segments: "/A/Old/"
                // hides "/A/Old/R" but not "/A/Older/R".
                if (folder.Type == ItemTypeEnum.Folder && folder.Hidden && folder.Path != null)
                    hiddenFolderPaths.Add(folder.Path.TrimEnd('/') + "/");
            }

            foreach (CatalogItem ci in catalogItems)
            {
                switch (ci.Type)
                {
                    case (ItemTypeEnum.Report):
                    case (ItemTypeEnum.LinkedReport):

                        hiddenReport = ci.Hidden;
                        hiddenFolder = IsInHiddenFolder(ci.Path, hiddenFolderPaths);

                        if (hiddenFolder || hiddenReport)
                        {
                            // Inside the switch, continue moves the foreach to the next item, so
                            // the report is never added.
                            continue;
                        }
                        allReports.Add(ci);
                        break;
                    
                    default:
                        //Do nothing
                        break;
                }
            }
            return allReports;
        }

        public CatalogItem[] GetAllChildren(bool recursive)
        {
            return GetAllChildren(HomeDirectory, recursive);
        }

        /// <summary>
        /// Returns the raw items directly under directory, folders included, or null when the
        /// service call fails.
        /// </summary>
        public CatalogItem[] GetAllChildren(string directory, bool recursive)
        {            
            CatalogItem[] CIs = null;

            try
            {
                CIs = m_ReportService.ListChildren(directory, false);
            }
            catch (SoapException exc)
            {
                MessageBoxShow(exc, "GetAllChildren");
                return null;
            }
            catch (Exception e)
            {
                MessageBoxShow(e, "GetAllChildren");
                return null;
            }

            return CIs;
        }

        /// <summary>
        /// Builds a ReportsMediatorItem for catalogItem that carries its parameter definitions and
        /// property values. Returns null if either service call fails.
        /// </summary>
        public ReportsMediatorItem GetReportParametersValues(CatalogItem catalogItem)
        {         
            bool forRendering = false;
            string historyID = null;
            DataSourceCredentials[] credentials = null;
            ParameterValue[] values = null;

            ReportsMediatorItem report = new ReportsMediatorItem(catalogItem);

            try
            {
                report.ReportParameters = m_ReportService.GetReportParameters(catalogItem.Path, historyID, forRendering, values, credentials);
                // Whatever property array the ReportsMediatorItem constructor left in
                // ReportProperties names the properties to request. That array is then replaced by
                // the returned values.
                report.ReportProperties = m_ReportService.GetProperties(catalogItem.Path, report.ReportProperties);
            }
            catch (SoapException exc)
            {
                MessageBoxShow(exc, "GetReportParametersValues");
                return null;
            }
            catch (Exception e)
            {
                MessageBoxShow(e, "GetReportParametersValues");
                return null;
            }

            return report;
        }

       /// <summary>
       /// Compares case-insensitively against folder prefixes that already end in '/'. A null path
       /// counts as not hidden.
       /// </summary>
       private static bool IsInHiddenFolder(string path, List<string> hiddenFolderPaths)
       {
           if (path == null)
               return false;
           foreach (string folderPath in hiddenFolderPaths)
           {
               if (path.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
                   return true;
           }
           return false;
       }

       /// <summary>
       /// Shows a modal box titled with the localized "Error" string. The text names the failing
       /// method, then gives the exception's Source and Message on separate lines.
       /// </summary>
       internal void MessageBoxShow(Exception exception, string function)
       {
           MessageBox.Show("ReportServerService." + function + " failed!" + "\n" + "\n" + exception.Source + "\n" + exception.Message, strTable.GetString("Error"));
       }
    }
}
