/*
 * Mutable holder for one progress report: a percent figure, a status text and the IDs of the
 * results finished so far. Each value is kept in a backing field and returned exactly as it was
 * set.
 */
using System.Collections.Generic;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;

namespace XEP_SDFCalculationProvider.Report
{
    public class XEP_ProgressData : IXEP_ProgressData
    {
        #region private
        private int m_percentStatus;
        private string m_status;
        private List<IXEP_SDFResultID> m_actuallyCompletedResults;
        #endregion
        
        #region interface members
        /// <summary>
        /// No range check is made, so values outside 0 to 100 are kept as given.
        /// </summary>
        public int PercentStatus { 
            
            get
            {
                return m_percentStatus;
            }
            set
            {
                m_percentStatus = value;
            }
        }
        public string Status {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }
        /// <summary>
        /// The same list instance is stored and returned, so later changes made by the sender are
        /// visible to readers.
        /// </summary>
        public List<IXEP_SDFResultID> ActuallyCompletedResults { 
            
            get
            {
                return m_actuallyCompletedResults;
            }
            set
            {
                m_actuallyCompletedResults = value;
            }
        }
        #endregion interface members

    }
}
