/*
 * Runs the check calculation once for each add-data item of a command context and gathers one
 * result per item into a result repository. For each item it reads input, adjusts the EMD and
 * triggers the calculation service. It then builds a result through the result creator, hands the
 * item to any registered picture callbacks, publishes a clear-results event and reports progress.
 * A user-stop event sets a flag that is read at the top of each iteration and also sends a cancel
 * to the calculation service. The calculation start and end callbacks share a
 * ManualResetEventSlim, and a one-check-end subscription passes finished checks to the check
 * result manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using XEP_AddDataCalculator.Concrete.Events;
using GalnoNo.Abstract.Repository;
using GalnoNo.Abstract.Results;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.PipeInfo;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Info;
using PrideLor.Services;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Extensions;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;

namespace XEP_AddDataCalculator.Concrete.CheckEngine
{
    /// <summary>
    /// XEP_AddDataCheckEngineWorker
    /// </summary>
    public class XEP_AddDataCheckEngineWorker : IXEP_AddDataCheckEngineWorker, IDisposable
    {
        #region Fieds

        /// <summary>
        /// Set by the user-stop handler on a background thread and reset at the start of each Run.
        /// Run reads it only before starting an item, so the item in progress is stopped through
        /// the cancel command instead.
        /// </summary>
        private bool m_isCalculationCanceledByUser;
        private readonly string m_name = "XEP_AddDataCheckEngineWorker";

        /// <summary>
        /// substription one check end.
        /// </summary>
        private readonly XEP_OneCheckEndEvent m_subOneCheckEnd;

        /// <summary>
        /// token for sub one check end.
        /// </summary>
        private readonly SubscriptionToken m_subOneCheckEndToken;

        /// <summary>
        /// subscription 
        /// </summary>
        private readonly XEP_CalculationStoppedByUserEvent m_calculationStopedByUserEventSubscriber;

        /// <summary>
        /// token XEP_CalculationStoppedByUserEvent
        /// </summary>
        private readonly SubscriptionToken m_calculationStopedByUserEventSubscriberToken;

        /// <summary>
        /// pub clear results
        /// </summary>
        private readonly XEP_DoClearResults m_pubClearResults;

        /// <summary>
        /// The setting service.
        /// </summary>
        private readonly IXEP_SDFCalcCheckSettings m_settingService;

        /// <summary>
        /// The logger.
        /// </summary>
        private readonly ILoggerFacade m_logger;

        /// <summary>
        /// The check em engine emd modifier.
        /// </summary>
        private readonly IXEP_CheckEngineEmdModifier m_checkEngineEmdModifier;

        /// <summary>
        /// The input reader.
        /// </summary>
        private readonly IXEP_CheckEngineInputReader m_inputReader;

        /// <summary>
        /// The check engine ad data result creator.
        /// </summary>
        private readonly IXEP_CheckEngineAddDataResultCreator m_checkEngineAddDataResultCreator;

        private readonly IXEP_AplicationInfo m_aplicationInfo;
        private readonly IXEP_DialogService m_dialogService;
        private readonly IXEP_CalculationService m_calServi;
        /// <summary>
        /// Replaced by a fresh unsignaled instance in the start callback, which then waits on it.
        /// The end callback sets whichever instance is current, which releases that wait.
        /// </summary>
        private ManualResetEventSlim m_manualResetEvent;
        private readonly IXEP_CheckResultManager m_manager;
        private readonly IXEP_Resolver<IXEP_AddDataResultRepository> m_addDataResultRepository;
        private readonly IXEP_Resolver<IXEP_AddDataResults> m_addDataResultsRes;
        private readonly IXEP_Resolver<IXEP_CommandProgress> m_resCommandProgress;
        private readonly IXEP_Resolver<IXEP_BasePipeInfo> m_resBasePipeInfo;
        /// <summary>
        /// Created fresh from its resolver at the start of each Run, filled with one result per
        /// finished item, then attached to the returned repository.
        /// </summary>
        private IXEP_AddDataResults m_results;
        /// <summary>
        /// Callbacks invoked with each item after its result is stored. SetRunPicturesCallBacks
        /// replaces the whole list, and it is empty until then.
        /// </summary>
        private readonly ICollection<Action<IXEP_RepoAddDataItem>> m_runPictureCallback;

        #endregion

        #region Constructors & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_AddDataCheckEngineWorker"/> class.
        /// </summary>
        public XEP_AddDataCheckEngineWorker(
            IXEP_SDFCalcCheckSettings settingService,
            IXEP_AplicationInfo appInfo,
            ILoggerFacade logger,
            IXEP_DialogService dialogService,
            IXEP_CheckEngineInputReader inputReader,
            IXEP_CheckEngineEmdModifier checkEngineEmdModifier,
            IXEP_CheckEngineAddDataResultCreator checkEngineAddDataResultCreator,
            IXEP_CalculationService calServi,
            IXEP_CheckResultManager manager,
            IXEP_Resolver<IXEP_AddDataResultRepository> addDataResultRepository,
            IXEP_Resolver<IXEP_AddDataResults> addDataResultsRes,
            IXEP_Resolver<IXEP_CommandProgress> resCommandProgress,
            IXEP_Resolver<IXEP_BasePipeInfo> resBasePipeInfo,
            IXEP_EventResolver<XEP_CalculationStoppedByUserEvent> resolverCalculationStopedByUserEvent,
            IXEP_EventResolver<XEP_DoClearResults> resolverClear,
            IXEP_EventResolver<XEP_OneCheckEndEvent> resolverEnd)
        {
            m_settingService = settingService;
            m_logger = logger;
            m_checkEngineAddDataResultCreator = checkEngineAddDataResultCreator;
            m_checkEngineEmdModifier = checkEngineEmdModifier;
            m_inputReader = inputReader;
            m_resBasePipeInfo = resBasePipeInfo;
            m_resCommandProgress = resCommandProgress;
            m_runPictureCallback = new List<Action<IXEP_RepoAddDataItem>>();
            m_addDataResultRepository = addDataResultRepository;
            m_addDataResultsRes = addDataResultsRes;
            m_aplicationInfo = appInfo;
            m_dialogService = dialogService;
            m_calServi = calServi;
            m_manager = manager;
            m_isCalculationCanceledByUser = false;
            m_manualResetEvent = new ManualResetEventSlim();
            m_pubClearResults = resolverClear.Resolve();
            m_subOneCheckEnd = resolverEnd.Resolve();
            m_calculationStopedByUserEventSubscriber = resolverCalculationStopedByUserEvent.Resolve();
            // Finished-check results are routed through SubcscribeOneCheckEnd to the check result
            // manager, using the application info supplied here.
            m_subOneCheckEndToken = m_subOneCheckEnd.Subscribe4Action(SubcscribeOneCheckEnd, appInfo);
            // The stop event is handled on a background thread, so it can set the cancel flag
            // while Run is busy inside its loop.
            m_calculationStopedByUserEventSubscriberToken = m_calculationStopedByUserEventSubscriber.Subscribe4ActionBackgroundThread(this.SubcscribeCalculationStopedByUser);
            // The start callback blocks the thread that raises it until the matching end callback
            // signals the event. Because a new instance is created on every start, a Set left over
            // from an earlier end cannot release this wait.
            this.m_calServi.RegistrCalculationStartCallBacks(payload =>
                {
                    this.m_logger.Log(this.m_name, "CALLBACK START");
                    this.m_manualResetEvent = new ManualResetEventSlim();
                    this.m_manualResetEvent.Wait();
                });
            this.m_calServi.RegistrCalculationEndCallBacks(payload =>
            {
                this.m_logger.Log(this.m_name, "CALLBACK END");
                // Releases the wait begun in the start callback.
                this.m_manualResetEvent.Set();
            });
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // Removes both event subscriptions taken in the constructor, so the event aggregator
            // no longer calls into this instance.
            m_subOneCheckEnd.Unsubscribe(m_subOneCheckEndToken);
            m_calculationStopedByUserEventSubscriber.Unsubscribe(m_calculationStopedByUserEventSubscriberToken);
        }
        #endregion

        #region Publics

        /// <summary>
        /// The run.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <returns>
        /// <see cref="IXEP_AddDataResultRepository"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public IXEP_AddDataResultRepository Run(IXEP_AppCommandContext context)
        {
            // Cleared first so that a stop received during an earlier run does not cancel this
            // one.
            this.m_isCalculationCanceledByUser = false;
            XEP_Exceptions.CheckNull<ArgumentNullException>(context);
            this.m_results = this.m_addDataResultsRes.Resolve();
            // i counts finished items and is incremented only after an item completes, so i == 0
            // also marks the first iteration for the start message.
            var i = 0;
            // The item count is taken once and serves both as the progress denominator and to
            // detect an empty repository after the loop.
            var count = context.AddDataRepository.AddDataItems.Items.Count;
            var result = this.m_addDataResultRepository.Resolve();
            this.m_logger.Log(
                this.m_name, 
                string.Format("calculation started add data count -> {0}", context.AddDataRepository.AddDataItems.Items.Count));
            foreach (var addDataItem in context.AddDataRepository.AddDataItems.Items)
            {
                // Checked only between items. On cancel the loop stops before touching this item,
                // so the results hold only the items finished before the stop.
                if (this.m_isCalculationCanceledByUser)
                {
                    var cancelResult = this.m_resCommandProgress.Resolve();
                    cancelResult.ProgressPercentage = this.CalculatePrecentage(1, 1);
                    cancelResult.CommandType = context.CommandType;
                    cancelResult.Message = "Operation Canceled !";
                    // Setting OperationCanceled keeps the Ok branch after the loop from turning
                    // the outcome into success or writing the end message.
                    result.CommandResult = XEP_eAppCommandResults.OperationCanceled;
                    this.m_logger.Log(
                        this.m_name, 
                        string.Format("calculation canceled AddData ID -> {0}", addDataItem.AddDataID));
                    break;
                }

                // Order matters: the item's input is read, its selection flags are repaired and
                // its EMD is modified, all before the calculate command is executed.
                this.m_inputReader.ReadInput(addDataItem);
                this.m_checkEngineEmdModifier.RepairIsSelected(addDataItem);
                this.m_checkEngineEmdModifier.ModifyEmd(addDataItem);
                // The start message is written once, on the first item, after that item's input is
                // prepared but before its calculation.
                if (context.ProgressWriter != null && i == 0)
                {
                    var progressBegin = this.m_resBasePipeInfo.Resolve();
                    progressBegin.CommandType = context.CommandType;
                    progressBegin.Message = "CalculationStarted";
                    context.ProgressWriter.Write(progressBegin);
                }

                this.m_logger.Log(
                    this.m_name,
                    string.Format("calculation AddData ID: {0} DIR:{1} CalcType:{2} -> {0} started !", addDataItem.AddDataID, addDataItem.AddDataDir, addDataItem.AddDataCalculationType.ToString()));
                // Executes the calculation service's calculate command for the prepared item; the
                // item's result is built right after it returns.
                this.m_calServi.CalculateCommand.ExecuteMe(null);
                this.m_logger.Log(
                    this.m_name, 
                    string.Format("calculation one AddData ID -> {0} ended !", addDataItem.AddDataID));
                // The result is created and stored before the clear-results event below is
                // published.
                this.m_results.Items.Add(this.m_checkEngineAddDataResultCreator.CreateAddDataResult(addDataItem));

                // Picture callbacks run after the result is stored. After a null registration the
                // list is empty and nothing runs.
                this.m_runPictureCallback.Run(addDataItem);

                // Published once per item, after that item's result and pictures have been taken.
                this.m_pubClearResults.Publish(new XEP_DoClearResultsPayload());
                var progress = this.m_resCommandProgress.Resolve();
                // Pre-increment gives the number of finished items. For example, the 3rd of 8
                // items gives 3/8 = 0.375, which becomes 37 percent, and the last item always
                // gives 100.
                progress.ProgressPercentage = this.CalculatePrecentage(++i, count);
                progress.CommandType = context.CommandType;
                progress.Message = "Progress";

                if (context.ProgressWriter != null)
                {
                    context.ProgressWriter.Write(progress);
                }
            }

            // With no items the loop never runs, and the outcome is NoDataFound whatever default
            // the resolved repository carried.
            if (count == 0)
            {
                result.CommandResult = XEP_eAppCommandResults.NoDataFound;
            }
            else if (result.CommandResult == XEP_eAppCommandResults.Ok)
            {
                // Reached only if the outcome is still Ok after the loop, so a canceled run keeps
                // OperationCanceled and writes no end message.
                result.CommandResult = XEP_eAppCommandResults.OperationSuccessfullyFinished;

                if (context.ProgressWriter != null)
                {
                    var progressEnd = this.m_resBasePipeInfo.Resolve();
                    progressEnd.CommandType = context.CommandType;
                    progressEnd.Message = "CalculationEnded";
                    context.ProgressWriter.Write(progressEnd);
                }
            }

            // The gathered results are attached in every outcome: a canceled run gets its partial
            // list and an empty run gets an empty list.
            result.AddDataResults = this.m_results;
            this.m_logger.Log(this.m_name, string.Format("calculation ended Result -> {0} !", result.CommandResult.ToString()));
            return result;
        }

        /// <summary>
        /// Register one call back for run picture.
        /// </summary>
        /// <param name="callBacks">
        /// The call backs.
        /// </param>
        public void SetRunPicturesCallBacks(params Action<IXEP_RepoAddDataItem>[] callBacks)
        {
            // Any earlier registration is discarded first. Passing null therefore leaves no
            // callbacks, and the next Run creates no pictures.
            this.m_runPictureCallback.Clear();
            if (callBacks != null)
            {
                this.m_runPictureCallback.Add(callBacks);
            }
        }
        #endregion

        #region Subscription

        /// <summary>
        /// Subscribe Calculation Stop By User event.
        /// </summary>
        private void SubcscribeCalculationStopedByUser()
        {
            // The flag stops Run before its next item, while the cancel command targets the
            // calculation currently in progress.
            this.m_isCalculationCanceledByUser = true;
            this.m_calServi.CancelCommand.ExecuteMe(null);
        }
        #endregion

        /// <summary>
        /// Calculate precentage.
        /// </summary>
        /// <param name="act">
        /// The actual.
        /// </param>
        /// <param name="count">
        /// The count.
        /// </param>
        /// <returns>
        /// Progress.
        /// </returns>
        private int CalculatePrecentage(int act, int count)
        {
            // Dividing as doubles before scaling avoids integer division to zero, and the final
            // cast truncates, so 2 of 3 gives 66. Run never passes a count of zero, because its
            // loop does not run then.
            var i = (double)act / (double)count;
            return (int)(i * 100);
        }

        /// <summary>
        /// Handles the one-check-end event by passing the results to their SubcscribeOneCheckEnd
        /// extension, together with the dialog service and the job below.
        /// </summary>
        private void SubcscribeOneCheckEnd(IXEP_SDFCalcResults results)
        {
            results.SubcscribeOneCheckEnd(this.m_dialogService, this.SubcscribeOneCheckEndJob);
        }

        private void SubcscribeOneCheckEndJob(IXEP_SDFCalcResults results)
        {
            // Hands the finished results to the check result manager with the check keys
            // configured for calculation. The result creator uses the same keys to pick the
            // extreme check.
            this.m_manager.SubcscribeOneCheckEnd(results, this.m_settingService.GetChecksKeyInfo4Calculation().ToArray<int>());
        }
    }
}
