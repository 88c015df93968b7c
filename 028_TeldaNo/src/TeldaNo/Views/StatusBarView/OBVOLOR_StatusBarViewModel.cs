using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Microsoft.Practices.Prism.Events;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using TeldaNo.ResTrans;

namespace TeldaNo.Views.StatusBarView
{
    /// <summary>
    /// Defines the <see cref="OBVOLOR_StatusBarViewModel"/>
    /// </summary>
    public class OBVOLOR_StatusBarViewModel : XEP_ObservableObject
    {
        /// <summary>
        /// Defines the c_statusName
        /// </summary>
        public const string c_statusName = "Status";

        /// <summary>
        /// Defines the c_percentStatusName
        /// </summary>
        public const string c_percentStatusName = "PercentStatus";

        /// <summary>
        /// Defines the m_subProgressEvent
        /// </summary>
        private readonly XEP_ReportProgressEvent m_subProgressEvent;

        /// <summary>
        /// Defines the m_timer
        /// </summary>
        private readonly Timer m_timer;

        /// <summary>
        /// Defines the m_setting
        /// </summary>
        private readonly IXEP_SDFCalcCheckSettings m_setting;

        /// <summary>
        /// Defines the c_cProgressBarResetMs
        /// </summary>
        private const int c_cProgressBarResetMs = 5000; //ms

        /// <summary>
        /// Defines the m_status
        /// </summary>
        private string m_status;

        /// <summary>
        /// Defines the m_percentStatus
        /// </summary>
        private int m_percentStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="OBVOLOR_StatusBarViewModel"/> class.
        /// </summary>
        /// <param name="resolver">The resolver<see cref="IXEP_EventResolver{TEvent}"/></param>
        /// <param name="sdfSet">The sdfSet<see cref="IXEP_SDFCalcCheckSettings"/></param>
        public OBVOLOR_StatusBarViewModel(IXEP_EventResolver<XEP_ReportProgressEvent> resolver, IXEP_SDFCalcCheckSettings sdfSet)
        {
            m_subProgressEvent = resolver.Resolve();
            // Handling on the UI thread lets the handler set bound properties directly. A null
            // payload is ignored.
            m_subProgressEvent.Subscribe(p =>
                                    {
                                        if (p == null)
                                            return;
                                        RefreshProgress(p);
                                    }, ThreadOption.UIThread);

            m_setting = sdfSet;

            // Five seconds after a report of exactly 100 percent, the timer resets the bar to
            // Ready and 0. System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI
            // thread.
            m_timer = new Timer(c_cProgressBarResetMs);
            m_timer.Elapsed += (s, e) =>
            {
                Status = Resources.Ready;
                PercentStatus = 0;
                // Stopping here makes the reset happen once per completed run. The next 100
                // percent report starts the timer again.
                m_timer.Stop();
            };
        }

        /// <summary>
        /// The RefreshProgress
        /// </summary>
        /// <param name="p">The p<see cref="IXEP_ProgressData"/></param>
        private void RefreshProgress(IXEP_ProgressData p)
        {
            PercentStatus = p.PercentStatus;
            Status = CreateStatusBarMessage(p.Status, p.ActuallyCompletedResults);
            if (PercentStatus == 100)
            {
                m_timer.Start();
            }
        }

        /// <summary>
        /// Gets or sets the Status
        /// </summary>
        public string Status
        {
            get
            {
                return m_status;
            }
            set
            {
                // The equality result and c_statusName go to SetMember together. The name must
                // match the property name for bindings to follow changes.
                SetMember(ref value, ref m_status, m_status == value, c_statusName);
            }
        }

        /// <summary>
        /// Gets or sets the PercentStatus
        /// </summary>
        public int PercentStatus
        {
            get
            {
                return m_percentStatus;
            }
            set
            {
                SetMember(ref value, ref m_percentStatus, m_percentStatus == value, c_percentStatusName);
            }
        }

        /// <summary>
        /// The CreateStatusBarMessage
        /// </summary>
        /// <param name="status">The status<see cref="string"/></param>
        /// <param name="resIDList">The resIDList<see cref="List{IXEP_SDFResultID}"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string CreateStatusBarMessage(string status, List<IXEP_SDFResultID> resIDList)
        {
            // Without completed results, only the status text is shown, with no check or
            // combination suffix.
            if (resIDList == null || resIDList.Count == 0)
            {
                return status;
            }

            return status + "   " + CreateActualCompletedResultsMessage(resIDList);
        }


        /// <summary>
        /// The CreateActualCompletedResultsMessage
        /// </summary>
        /// <param name="resIDList">The resIDList<see cref="List{IXEP_SDFResultID}"/></param>
        /// <returns>The <see cref="string"/></returns>
        private string CreateActualCompletedResultsMessage(List<IXEP_SDFResultID> resIDList)
        {
            try
            {
                // The combination is always taken from the first result. Several results give
                // "AllChecks CombiName <name>". A single result gives "CheckName <check> |
                // CombiName <name>".
                var combiID = resIDList.First().Context.CombiID;
                var combiName = m_setting.CombiInfo.Where(c => c.CombiID == combiID).First().Name;

                if (resIDList.Count > 1)
                    return Resources.AllChecks + " " + Resources.CombiName + " " + combiName;

                var clcID = resIDList.First().Context.ClcID;
                var clcActualList = m_setting.GetInfo4Calculation(c=>c.Key == clcID);
                var clcInfo = clcActualList.First().Value;
                return Resources.CheckName + " " +
                                    clcInfo.CheckName + " | " +
                            Resources.CombiName + " " +
                                    combiName;
            }
            catch (System.Exception)
            {
                // First throws when an id has no match, and any such failure gives an empty
                // suffix. The status bar then shows the status followed by three spaces.
                return string.Empty;
            }
        }                                
    }
}
