/*
 * Keeps the most recent section-check result and tells registered listeners when it changes. The
 * constructor subscribes five handlers. Clearing results, reloading EMD data, calculation start
 * and calculation end all reset the stored result to null. The refresh-finished event is the only
 * path that stores a result. SetLastResult is the single writer of LastResults and runs the change
 * callbacks only when the stored reference changes. After a non-null refresh, the service calls an
 * optional document-export callback with the picture directory and add-data id saved at
 * registration, then runs the after-refresh callbacks. DisposeEvents unsubscribes handlers using
 * the saved tokens.
 */
namespace XEP_SectionCheckServices.Concrete
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Microsoft.Practices.Prism.Events;
    using PrideLor.Events;
    using PrideLor.Extensions;
    using PrideLor.Info;
    using PrideLor.Services;
    using XEP_Prism.Extension;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheckInterfaces.Events;
    using XEP_SectionCheckInterfaces.Events.Sdf;
    using XEP_SectionCheckInterfaces.Extensions;
    using XEP_SectionCheckInterfaces.Sdf.Results;
    using XEP_SectionCheckInterfaces.Service;
    using XEP_SectionCheckInterfaces.Service.Calculation;

    public class XEP_LastResultsService : IXEP_LastResultsService, IXEP_DisposeEvents
    {
        #region Private Fields
        private readonly IXEP_DialogService                                     m_dialogService;
        private readonly IXEP_AplicationInfo                                    m_aplicationInfo;
        /// <summary>
        /// Callbacks run by SetLastResult whenever the stored result reference changes; this class
        /// offers no way to remove them.
        /// </summary>
        private readonly ICollection<Action>                                    m_lastResultChangeCallBacks;
        /// <summary>
        /// Callbacks run after each non-null refresh, following the export callback; the collection
        /// is never cleared here.
        /// </summary>
        private readonly ICollection<Action>                                    m_afterSubscribeRefreshCallBacks;
        /// <summary>
        /// Null until RegistrAfterSubscribeRefreshCallBack supplies one; SubscribeRefresh skips the
        /// export while it is null.
        /// </summary>
        private Action<IXEP_SDFCalcResults, string, int> 		                m_documentExportCallBack;

        /// <summary>
        /// Both values are passed unchanged to the export callback and stay empty and -1 until a
        /// registration sets them.
        /// </summary>
        private string                                                          m_pictureRootDirectory;
        private int                                                             m_addDataID;

        private readonly XEP_StartSdfCalculationtEvent 					        m_subStartCalculation;
        /// <summary>
        /// Each subscription keeps the token returned by Subscribe4Action so DisposeEvents can hand
        /// it back when unsubscribing.
        /// </summary>
        private readonly SubscriptionToken								        m_subStartCalculationToken;

        private readonly XEP_EndSdfCalculationEvent 					        m_subEndSdfCalculation;
        private readonly SubscriptionToken								        m_subEndSdfCalculationToken;

        private readonly XEP_EndResultRefreshedEvent 					        m_subEndResultsRefresh;
        private readonly SubscriptionToken									    m_subEndResultsRefreshToken;


        private readonly XEP_ReloadedEmdDataEvent 				                m_subRealoadedEmd;
        private readonly SubscriptionToken									    m_subRealoadedEmdToken;

        private readonly XEP_DoClearResults 				                    m_subClearResults;
        private readonly SubscriptionToken									    m_subClearResultsToken;
        #endregion

        #region Constructors
        public XEP_LastResultsService(IXEP_AplicationInfo appInfo,
                                      IXEP_DialogService diaSer,
                                      IXEP_EventResolver<XEP_StartSdfCalculationtEvent> resolverSdfCalc,
                                      IXEP_EventResolver<XEP_EndSdfCalculationEvent> resolverCalcEnd,
                                      IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd,
                                      IXEP_EventResolver<XEP_DoClearResults> resolverClear,
                                      IXEP_EventResolver<XEP_EndResultRefreshedEvent> resolverRefreshed)
        {
            // Fields are assigned inside the try, so a failing resolver or subscription is
            // reported here instead of escaping; fields after the failing step stay unassigned.
            try
            {
                m_dialogService                                     = diaSer;
                m_aplicationInfo                                    = appInfo;

                m_subStartCalculation                               = resolverSdfCalc.Resolve();
                m_subEndSdfCalculation                              = resolverCalcEnd.Resolve();
                m_subEndResultsRefresh                              = resolverRefreshed.Resolve();
                m_subClearResults                                   = resolverClear.Resolve();
                m_subRealoadedEmd                                   = resolverReloadEmd.Resolve();

                m_lastResultChangeCallBacks                         = new List<Action>();
                m_afterSubscribeRefreshCallBacks                    = new List<Action>();

                m_pictureRootDirectory                              = string.Empty;
                m_addDataID                                         = -1;

                // Each handler is subscribed together with the application info through the
                // Subscribe4Action extension.
                m_subStartCalculationToken                          =  m_subStartCalculation    .Subscribe4Action  (SubscribeCalculationStart, m_aplicationInfo);
                m_subEndSdfCalculationToken                         =  m_subEndSdfCalculation   .Subscribe4Action  (SubSdfCalcEnded, m_aplicationInfo);
                m_subEndResultsRefreshToken                         =  m_subEndResultsRefresh   .Subscribe4Action  (SubscribeRefresh, m_aplicationInfo);
                m_subClearResultsToken                              =  m_subClearResults        .Subscribe4Action  (SubscribeClearResults, m_aplicationInfo);
                m_subRealoadedEmdToken                              =  m_subRealoadedEmd        .Subscribe4Action  (SubscribeReload, m_aplicationInfo);
            }
            catch (Exception oExc)
            {
                // The exception is stored in the application properties under
                // AplicationStartException before the dialog is shown, where other code reading
                // Application.Current.Properties can find it.
                Application.Current.Properties["AplicationStartException"] = oExc;
                m_dialogService.ShowException(oExc, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }     
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Null means no result is available; it only gets a value from SubscribeRefresh with a
        /// non-null payload, and always through SetLastResult.
        /// </summary>
        public IXEP_SDFResult LastResults
        {
            get;
            private set;
        }

        public void DisposeEvents()
        {
            m_subStartCalculation.Unsubscribe(m_subStartCalculationToken);
            m_subClearResults   .Unsubscribe(m_subEndSdfCalculationToken);
            m_subEndSdfCalculation.Unsubscribe(m_subEndSdfCalculationToken);
            m_subEndResultsRefresh.Unsubscribe(m_subEndResultsRefreshToken);
            m_subRealoadedEmd.Unsubscribe(m_subRealoadedEmdToken);
            m_subClearResults.Unsubscribe(m_subClearResultsToken);
        }

        public bool IsLastResult()
        {
            return LastResults != null;
        }

        public void RegistrLastResultChangeCallBacks(params Action[] callBacks)
        {
            // The given actions go into the collection that SetLastResult runs on every change.
            m_lastResultChangeCallBacks.Add(callBacks);
        }

        public void RegistrAfterSubscribeRefreshCallBack(string pictureRootDirectory, int addDataID, Action<IXEP_SDFCalcResults,string, int> documentExport, params Action[] callBacks)
        {
            // Directory, add-data id and export callback are overwritten on every call, so the
            // last registration wins for them, while the actions are added to the existing
            // after-refresh collection.
            m_pictureRootDirectory = pictureRootDirectory;
            m_addDataID = addDataID;
            m_documentExportCallBack = documentExport;
            m_afterSubscribeRefreshCallBacks.Add(callBacks);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Clearing, reloading, calculation start and calculation end all discard the stored
        /// result; a new one only arrives with the refresh event.
        /// </summary>
        private void SubscribeClearResults()
        {
            SetLastResult(null);
        }

        private void SubscribeReload()
        {
            SetLastResult(null);
        }

        private void SubscribeCalculationStart(IXEP_SDFCalculationContext payLoad)
        {
            SetLastResult(null);
        }

        /// <summary>
        /// The end of a calculation also resets to null; the result appears only when the refresh
        /// event follows with a payload.
        /// </summary>
        private void SubSdfCalcEnded(XEP_EndSdfCalculationEventPayload payLoad)
        {
            SetLastResult(null);
        }

        private void SubscribeRefresh(IXEP_SDFCalcResults payLoad)
        {
            // A null payload is handled as a clear.
            if (payLoad == null)
                SetLastResult(null);
            else
            {
                // The result is stored first, so the change callbacks, the export callback and the
                // after-refresh callbacks all see the new LastResults; change callbacks run before
                // the export.
                SetLastResult(payLoad.GetResult4Calc());

                if (m_documentExportCallBack != null)
                    m_documentExportCallBack(payLoad,m_pictureRootDirectory,m_addDataID);
                m_afterSubscribeRefreshCallBacks.Run();
            }
        }

        private void SetLastResult(IXEP_SDFResult lastResult)
        {
            // Compares references, not content. For example, a clear while LastResults is already
            // null gives changeResult false and runs no callbacks, while a new result object with
            // equal data still counts as a change.
            var changeResult = !ReferenceEquals(LastResults, lastResult);
            LastResults = lastResult;
            if(changeResult)
                m_lastResultChangeCallBacks.Run();
        }
        #endregion
    }
}
