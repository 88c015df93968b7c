/*
 * Loads every report from the report server named in the session and keeps them two ways: a flat
 * list in load order and a Hashtable grouping them by the folder that holds each report. The other
 * members only query these two collections, so the data reflects the server at construction time.
 * Clear empties both, and Dispose also drops them.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;

    using Dormebex.Talrinix.Reports;
    using ReportService;

    /// <summary>
    /// Summary description for ReportsMediator.
    /// </summary>
    public class ReportsMediator
    : IDisposable
    {
        private List<ReportsMediatorItem> m_List = new List<ReportsMediatorItem>();
        private Hashtable m_Galleries = new Hashtable();

        public ReportsMediator(CDatabase Database)
        {
            // With no report server address the mediator stays empty, and a null report list from
            // the service has the same effect.
            if (Database.Session.URLForReportServer.CompareTo(string.Empty) == 0) return;

            ReportServerService service = new ReportServerService();
            service.Init(Database.Session.URLForReportServer);
            List<CatalogItem> items = service.GetAllReports(true);

            if (items == null) return;

            foreach (CatalogItem item in items)
            {
                ReportsMediatorItem reportsMediatorItem = service.GetReportParametersValues(item);
                this.m_List.Add(reportsMediatorItem);

                // The folder key is the path without "/Name" and without its first character: Path
                // "/Sales/Monthly" with Name "Monthly" gives "/Sales", then "Sales", while a
                // report at "/Monthly" gets the key "" because the removal leaves an empty string.
                string path = item.Path.Remove(item.Path.Length - item.Name.Length - 1);
                if (path != string.Empty) path = path.Remove(0, 1);

                // Each folder gets its own list the first time it appears, so reports in the same
                // folder share one entry in load order.
                if (!this.m_Galleries.Contains(path))
                {
                    this.m_Galleries.Add(path, new List<ReportsMediatorItem>());
                }
                List<ReportsMediatorItem> reports = (List<ReportsMediatorItem>)this.m_Galleries[path];
                reports.Add(reportsMediatorItem);

            }
        }

        public void Clear()
        {
            this.m_List.Clear();
            this.m_Galleries.Clear();
        }

        #region IDisposable Members

        /// <summary>
        /// After Dispose both collections are null, so any later call to a member of this instance
        /// throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.Clear();
            this.m_List = null;
            this.m_Galleries = null;
        }

        #endregion

        public int Count
        {
            get { return this.m_List.Count; }
        }

        public List<ReportsMediatorItem> ReportsMediatorItems
        {
            get { return this.m_List; }
        }

        public List<CatalogItem> ReportItems
        {
            get
            {
                // A new list is built on each read, so changing it does not affect the mediator;
                // ReportsMediatorItems, by contrast, returns the internal list itself.
                List<CatalogItem> list = new List<CatalogItem>();
                foreach (ReportsMediatorItem item in this.m_List)
                {
                    list.Add(item.m_CatalogItem);
                }


                return list;
            }
        }

        public ICollection Galleries
        {
            get
            {
                // The Hashtable's own key collection is returned, and its order has no defined
                // relation to load order.
                return this.m_Galleries.Keys;
            }
        }

        public List<ReportsMediatorItem> GalleryItems(string key)
        {
            // An unknown folder key gives null, since the Hashtable indexer returns null for a
            // missing key.
            return (List<ReportsMediatorItem>)this.m_Galleries[key];
        }

        public List<CatalogItem> ReportItemsWithParameter(string parameterName)
        {
            List<CatalogItem> list = new List<CatalogItem>();
            foreach (ReportsMediatorItem item in this.m_List)
            {
                if (item.ReportParameters != null)
                {
                    foreach (ReportParameter par in item.ReportParameters)
                    {
                        // Stopping at the first match adds each report at most once.
                        if (par.Name == parameterName)
                        {
                            list.Add(item.m_CatalogItem);
                            break;
                        }
                    }
                }
            }

            return list;
        }

        public List<ReportsMediatorItem> ReportItemsForModul(Guid ModulID)
        {
            List<ReportsMediatorItem> list = new List<ReportsMediatorItem>();
            foreach (ReportsMediatorItem item in this.m_List)
            {
                if (item.ReportParameters != null)
                {
                    // A report is listed for the module when any default value of its
                    // "AllowInModule" parameter parses as that Guid; reports without the parameter
                    // are skipped, and a default value that is not a Guid string makes new Guid
                    // throw FormatException, ending the whole search.
                    ReportParameter reportParameter = this.HaveReportParameter(item.ReportParameters, "AllowInModule");
                    if (reportParameter != null)
                    {
                        foreach (string s in reportParameter.DefaultValues)
                        {
                            if (new Guid(s) == ModulID)
                            {
                                list.Add(item);
                                break;
                            }

                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the first parameter with the given name, or null when none matches; a null array
        /// throws.
        /// </summary>
        public ReportParameter HaveReportParameter(ReportParameter[] ReportParameters, string parameterName)
        {
            foreach (ReportParameter item in ReportParameters)
            {
                if (item.Name == parameterName)
                {
                    return item;
                }
            }

            return null;

        }

        /// <summary>
        /// Returns the first of the four ID parameters with the characters 'I' and 'D' trimmed from
        /// both ends, so "CasterID" gives "Caster" and "ProjectID" gives "Project"; returns null
        /// when none is present.
        /// </summary>
        public string HaveReportParameter(ReportParameter[] ReportParameters)
        {
            foreach (ReportParameter item in ReportParameters)
            {
                if (item.Name == "CasterID" || item.Name == "StackID" || item.Name == "ElementID" || item.Name == "ProjectID")
                {
                    string forTrim = "ID";
                    return item.Name.Trim(forTrim.ToCharArray());
                }
            }

            return null;

        }
    } // class ReportsMediator


} // Dormebex.Talrinix.Logistics.DbCore
