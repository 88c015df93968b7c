/*
 * Holds one report catalog entry together with its parameters and properties, and finds three
 * named parameters on demand. Each lookup scans ReportParameters for the first parameter with that
 * name and caches it. Setting ReportParameters clears those caches, so the lookups follow the new
 * array.
 */
namespace Dormebex.Talrinix.Reports
{
    using ReportService;

    public class ReportsMediatorItem
    {
        /// <summary>
        /// Read directly by ReportsMediator when it lists catalog items and filters reports.
        /// </summary>
        public CatalogItem m_CatalogItem;
        private ReportParameter[] m_ReportParameter;
        private Property[] m_ReportProperty;
        private ReportParameter m_PreCreateEvent;
        private ReportParameter m_ReportLocking;
        private ReportParameter m_PhaseTypeID;

        /// <summary>
        /// Only the catalog entry comes from the caller; ReportParameters must be assigned before
        /// any of the three lookups is read, because they iterate the array without a null check
        /// and would throw on null.
        /// </summary>
        public ReportsMediatorItem(CatalogItem ctalogItem)
        {
            this.m_CatalogItem = ctalogItem;
            this.m_ReportParameter = null;
            this.m_ReportProperty = null;
            this.m_PreCreateEvent = null;
        }

        public ReportParameter[] ReportParameters
        {
            get
            {
                return this.m_ReportParameter;
            }
            set
            {
                this.m_ReportParameter = value;
                // Clears the cached lookups so the next reads search the new array.
                this.m_PreCreateEvent = null;
                this.m_ReportLocking = null;
                this.m_PhaseTypeID = null;
            }
        }

        public Property[] ReportProperties
        {
            get
            {
                return this.m_ReportProperty;
            }
            set
            {
                this.m_ReportProperty = value;
            }
        }

        public ReportParameter PreCreateEvent
        {
            get
            {
                // A missing parameter leaves the cache null, so every later read scans the array
                // again and returns null; with duplicate names the first one wins.
                if (this.m_PreCreateEvent == null)
                {
                    foreach (ReportParameter rp in this.m_ReportParameter)
                    {
                        if (rp.Name == "PreCreateEvent")
                        {
                            this.m_PreCreateEvent = rp;
                            break;
                        }
                    }
                }

                return this.m_PreCreateEvent;
            }
        }

        public ReportParameter ReportLocking
        {
            get
            {
                // Same cached search as PreCreateEvent, for the parameter named "ReportLocking".
                if (this.m_ReportLocking == null)
                {
                    foreach (ReportParameter rp in this.m_ReportParameter)
                    {
                        if (rp.Name == "ReportLocking")
                        {
                            this.m_ReportLocking = rp;
                            break;
                        }
                    }
                }

                return this.m_ReportLocking;
            }
        }

        public ReportParameter PhaseTypeID
        {
            get
            {
                // Same cached search, for the parameter named "PhaseTypeID".
                if (this.m_PhaseTypeID == null)
                {
                    foreach (ReportParameter rp in this.m_ReportParameter)
                    {
                        if (rp.Name == "PhaseTypeID")
                        {
                            this.m_PhaseTypeID = rp;
                            break;
                        }
                    }
                }

                return this.m_PhaseTypeID;
            }
        }
    } // class ReportsMediatorItem


} // Dormebex.Talrinix.Reports;
