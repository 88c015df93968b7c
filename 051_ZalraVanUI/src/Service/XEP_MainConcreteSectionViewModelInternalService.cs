/*
 * Turns internal change events from the section-properties views into model updates and follow-up
 * events for the concrete section screen. The constructor resolves every event it publishes or
 * listens to, runs one reload of the view model, and only then subscribes seven handlers, keeping
 * each subscription token so Dispose can release it. Selection, clear-selection and cover-focus
 * handlers update the model and redraw directly. Layout, cross-section-type and model-change
 * handlers route through FinishSubcribe, which runs a fixed sequence of steps chosen by payload
 * flags. That sequence ends by refilling model data and usually redrawing all layers.
 */
namespace ZalraVan.UI.Service
{
    using System;
    using System.Windows;
    using Microsoft.Practices.Prism.Events;
    using PrideLor.Exceptions;
    using PrideLor.Info;
    using PrideLor.Services;
    using ZalraVan.Model.Abstract.Selection;
    using ZalraVan.UI.Events.Internal;
    using ZalraVan.UI.Events.Managers;
    using ZalraVan.UI.ViewModels.Shared;
    using ZalraVanProperties.Model.Abstract.AppReload;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using ZalraVanProperties.Model.Abstract.ModelSetter;
    using ZalraVanProperties.Model.Abstract.Shared;
    using RalviFen.Section.Events.Public;
    using XEP_Prism.Extension;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheckInterfaces.Events;
    using XEP_SectionCheckInterfaces.Events.AutoRefresh;
    using XEP_SectionCheckInterfaces.Events.Sdf;
    using XEP_SectionCheckInterfaces.Input;

    /// <summary>
    /// Holds live event subscriptions from construction onward, so an instance must be disposed to
    /// detach its handlers; m_aplicationInfo, m_dialogService and m_eventReloadAllViews come from
    /// the base class.
    /// </summary>
    internal class XEP_MainConcreteSectionViewModelInternalService : XEP_BaseViewModel, IXEP_MainConcreteSectionViewModelInternalService, IDisposable
    {
        #region private fields
        private readonly IXEP_ReloadHelper m_reloadHelper;
        private readonly IMelveLor m_inputService;
        private readonly IZalraVanModelSetter m_modelSetter;
        private readonly IXEP_EmdDataSetter m_emdSetter;
        private readonly IZalraVanPropertiesManager m_propertiesModelManager;
        private readonly IXEP_CrossSectionTypeChangeProvider m_crossSectionTypeChangeProvide;
        private readonly IXEP_LayoutTypeChangeProvider m_layoutTypeChangeProvider;
        private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;
        /// <summary>
        /// Published at the end of nearly every handler so all drawing layers are rebuilt from the
        /// updated model.
        /// </summary>
        private readonly RalviFenEventCallRedraw m_pubRedraw;
        private readonly XEP_DoClearResults m_pubClearResults;
        /// <summary>
        /// Published once per non-null payload in FinishSubcribe, after all of the flagged steps
        /// have run.
        /// </summary>
        private readonly XEP_StartRecalculationEvent m_pubStartRecalculation;
        /// <summary>
        /// Each m_sub event below is paired with the token its Subscribe4Action call returned, and
        /// Dispose hands that token back to the same event.
        /// </summary>
        private readonly XEP_ConSecPropReinfLayoutChangeInternalEvent m_subLayoutChange;
        private readonly SubscriptionToken m_subLayoutChangeToken;
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_subModelChange;
        private readonly SubscriptionToken m_subModelChangeToken;
        private readonly XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent m_subFocusChange;
        private readonly SubscriptionToken m_subFocusChangeToken;
        private readonly XEP_ConSecPropCrossSectionTypeChangeInternalEvent m_subCrossSectionTypeChanged;
        private readonly SubscriptionToken m_subCrossSectionTypeChangedToken;
        private readonly XEP_ConSecPropSelection4DrawChangeInternalEvent m_subSelection4DrawChange;
        private readonly SubscriptionToken m_subSelection4DrawChangeToken;
        private readonly XEP_ClearDrawSelectionEvent m_subClearSelection4Draw;
        private readonly SubscriptionToken m_subClearSelection4DrawToken;
        private readonly XEP_ReloadedEmdDataEvent m_subReloadedEmd;
        private readonly SubscriptionToken m_subReloadedEmdToken;
        #endregion

        #region constructor and destructor
        /// <summary>
        /// Most events arrive as resolvers and are resolved here, but the selection-for-draw event
        /// comes from the resolver carried inside needs; resEventAll is passed to the base class,
        /// which resolves it into m_eventReloadAllViews.
        /// </summary>
        public XEP_MainConcreteSectionViewModelInternalService(
            IXEP_ViewModelNeeds needs,
            IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadEmd,
            IXEP_EventResolver<XEP_ConSecPropCrossSectionTypeChangeInternalEvent> resCrossSectionType,
            IXEP_EventResolver<XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent> resFocus,
            IXEP_EventResolver<RalviFenEventCallRedraw> resRedraw,
            IXEP_EventResolver<XEP_DoClearResults> resEventClear,
            IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEventModelChange,
            IXEP_EventResolver<XEP_ConSecPropReinfLayoutChangeInternalEvent> resEvent,
            IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll,
            IXEP_EventResolver<XEP_ClearDrawSelectionEvent> resolverClearSelection4Draw,
            IXEP_EventResolver<XEP_StartRecalculationEvent> resModelChangeStart,
            IXEP_SelectionChangeInternalEventManager selectionChangeEventManager,
            IZalraVanModelSetter modelSetter,
            IXEP_CrossSectionTypeChangeProvider crossSectionTypeChangeProvide,
            IXEP_LayoutTypeChangeProvider layoutTypeChangeProvider,
            IXEP_EmdDataSetter emdSetter,
            IMelveLor inputService,
            IXEP_ReloadHelper reloadHelper)
            : base(resEventAll, needs.AplicationInfo, needs.Manager.LayoutManager, needs.DialogService)
        {
            // If anything throws, the exception is stored and shown and the constructor still
            // returns, leaving every field not yet assigned at that point null.
            try
            {
                this.m_reloadHelper = reloadHelper;
                this.m_inputService = inputService;
                this.m_selectionChangeEventManager = selectionChangeEventManager;

                // Resolve injection
                this.m_subSelection4DrawChange = needs.ResSelection4DrawChange.Resolve();
                this.m_subFocusChange = resFocus.Resolve();

                // Resolve injection
                this.m_propertiesModelManager = needs.Manager;
                this.m_emdSetter = emdSetter;
                this.m_crossSectionTypeChangeProvide = crossSectionTypeChangeProvide;
                this.m_modelSetter = modelSetter;
                this.m_layoutTypeChangeProvider = layoutTypeChangeProvider;

                // Resolve injection
                this.m_subCrossSectionTypeChanged = resCrossSectionType.Resolve();
                this.m_subLayoutChange = resEvent.Resolve();
                this.m_subModelChange = resEventModelChange.Resolve();
                this.m_pubClearResults = resEventClear.Resolve();
                this.m_pubRedraw = resRedraw.Resolve();
                this.m_subClearSelection4Draw = resolverClearSelection4Draw.Resolve();
                this.m_subReloadedEmd = resolverReloadEmd.Resolve();
                this.m_pubStartRecalculation = resModelChangeStart.Resolve();

                // Runs after the input service, reload helper and redraw event are assigned, which
                // it needs, and before any subscription, so none of this instance's handlers can
                // run during the initial load.
                this.ReLoadViewModel();

                // Subscribe injection
                this.m_subLayoutChangeToken = this.m_subLayoutChange.Subscribe4Action(this.SubscribeLayoutChange, this.m_aplicationInfo);
                this.m_subModelChangeToken = this.m_subModelChange.Subscribe4Action(this.SubscribeModelChange, this.m_aplicationInfo);
                this.m_subFocusChangeToken = this.m_subFocusChange.Subscribe4Action(this.SubscribeCoverTextBoxFocusChange, this.m_aplicationInfo);
                this.m_subCrossSectionTypeChangedToken = this.m_subCrossSectionTypeChanged.Subscribe4Action(this.SubCrossSectionTypeChange, this.m_aplicationInfo);
                this.m_subSelection4DrawChangeToken = this.m_subSelection4DrawChange.Subscribe4Action(this.SubSelection4DrawChange, this.m_aplicationInfo);
                this.m_subClearSelection4DrawToken = this.m_subClearSelection4Draw.Subscribe4Action(this.SubClearSelection4Draw, this.m_aplicationInfo);
                this.m_subReloadedEmdToken = this.m_subReloadedEmd.Subscribe4Action(this.SubscribeEmdReload, this.m_aplicationInfo);
            }
            catch (Exception e)
            {
                // Stores the exception in the WPF application-wide property bag under this key
                // before showing it to the user.
                Application.Current.Properties["AplicationStartException"] = e;
                this.m_dialogService.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
            }
        }
        #endregion

        #region IDisposable region
        /// <summary>
        /// Releases exactly the seven subscriptions made in the constructor; the injected services
        /// are left alone.
        /// </summary>
        public void Dispose()
        {
            this.m_subCrossSectionTypeChanged.Unsubscribe(this.m_subCrossSectionTypeChangedToken);
            this.m_subLayoutChange.Unsubscribe(this.m_subLayoutChangeToken);
            this.m_subModelChange.Unsubscribe(this.m_subModelChangeToken);
            this.m_subClearSelection4Draw.Unsubscribe(this.m_subClearSelection4DrawToken);
            this.m_subSelection4DrawChange.Unsubscribe(this.m_subSelection4DrawChangeToken);
            this.m_subFocusChange.Unsubscribe(this.m_subFocusChangeToken);
            this.m_subReloadedEmd.Unsubscribe(this.m_subReloadedEmdToken);
        }
        #endregion

        #region IXEP_MainConcreteSectionViewModelInternalService Data Subscribe region
        /// <summary>
        /// Does nothing while the application is in its pre-start phase; otherwise it reloads from
        /// the calculation type, the reinforcement-layout file path and the beam path, then
        /// redraws.
        /// </summary>
        private void ReLoadViewModel()
        {
            if (this.m_inputService.ApplicationSetting.IsApplicationPreStart == false)
            {
                this.m_reloadHelper.ReLoad(
                        this.m_inputService.AddDataSetting.AddDataCalculationType,
                        this.m_inputService.AddDataSetting.ReinfLayoutSerializationFilePath,
                        this.m_inputService.EmdInputSetting.BeamPath);

                // Redraw all layers
                this.m_pubRedraw.Publish(new RalviFenEventCallRedrawPayload());
            }
        }

        /// <summary>
        /// Layouts are read before the reload so the reload works on the freshly read layouts; the
        /// reload-all-views publish comes last, after the model is up to date.
        /// </summary>
        private void SubscribeEmdReload()
        {
            // Read layouts
            this.m_propertiesModelManager.LayoutManager.ReadLayouts();

            // Reload View Model
            this.ReLoadViewModel();

            // Hack reload all views to get current emd loaded layout
            this.m_eventReloadAllViews.Publish(new XEP_ConSecPropReloadAllViewsInternalEventPayload());
        }

        /// <summary>
        /// Clears the table selection with an empty string, passes null for all four selection
        /// kinds to the model, then redraws.
        /// </summary>
        private void SubClearSelection4Draw()
        {
            this.m_selectionChangeEventManager.PublishClearSelectionInTables(string.Empty);
            this.m_modelSetter.FillSelection(null, null, null, null);
            this.m_pubRedraw.Publish(new RalviFenEventCallRedrawPayload());
        }

        /// <summary>
        /// Hands the four selection sets from the payload to the model unchanged.
        /// </summary>
        private void SubSelection4DrawChange(XEP_ConSecPropSelection4DrawChangeInternalEventPayload payload)
        {
            // Fill model data
            this.m_modelSetter.FillSelection(payload.PointSelection, payload.FreeStirrupSelection, payload.LayerSelection, payload.LayoutStirrupSelection);

            // Redraw all layers
            this.m_pubRedraw.Publish(new RalviFenEventCallRedrawPayload());
        }

        /// <summary>
        /// Applies the new cross-section type to the properties manager, then requests the full
        /// sequence: all four flags are true, so positions are recalculated, the EMD is written,
        /// all views reload and the layers redraw.
        /// </summary>
        private void SubCrossSectionTypeChange(XEP_ConSecPropCrossSectionTypeChangeInternalEventPayload payload)
        {
            // Fill model data
            this.m_crossSectionTypeChangeProvide.Run(this.m_propertiesModelManager, payload.CrosssectionType);

            // Recalculate and write emd
            this.FinishSubcribe(new ZalraVanPropertiesModelChangeInternalEventPayload()
            {
                ReloadAllViews = true,
                RecalculatePositions = true,
                WriteEmd = true,
                Redraw = true
            });
        }

        /// <summary>
        /// Applies the longitudinal and then the shear model to the active layout, then checks the
        /// active layout against both layout lists before running the full FinishSubcribe sequence.
        /// </summary>
        private void SubscribeLayoutChange(XEP_ConSecPropReinfLayoutChangeInternalEventPayload payload)
        {
            // Fill model data
            this.m_layoutTypeChangeProvider.ChangeLongitudinal(this.m_propertiesModelManager.LayoutManager.ActiveLayout, payload.LongitudinalModel);
            this.m_layoutTypeChangeProvider.ChangeShear(this.m_propertiesModelManager.LayoutManager.ActiveLayout, payload.ShearModel);
            this.m_layoutTypeChangeProvider.CheckChange(
                this.m_propertiesModelManager.LayoutManager.ActiveLayout,
                this.m_propertiesModelManager.LayoutManager.LongLayoutData.Layouts,
                this.m_propertiesModelManager.LayoutManager.ShearLayoutData.Layouts);

            // Recalculate and write emd
            this.FinishSubcribe(new ZalraVanPropertiesModelChangeInternalEventPayload()
            {
                ReloadAllViews = true,
                RecalculatePositions = true,
                WriteEmd = true,
                Redraw = true
            });
        }

        /// <summary>
        /// The publisher's payload flags decide which steps run; a null payload is accepted and
        /// handled in FinishSubcribe.
        /// </summary>
        private void SubscribeModelChange(ZalraVanPropertiesModelChangeInternalEventPayload payload)
        {
            this.FinishSubcribe(payload);
        }

        /// <summary>
        /// The payload's contents are not read; the focus change only triggers a refill of model
        /// data from the manager and a redraw.
        /// </summary>
        private void SubscribeCoverTextBoxFocusChange(XEP_ConSecPropTextBoxCoverFocusChangeInternalEventPayload payload)
        {
            this.m_modelSetter.FillModelData(this.m_propertiesModelManager);
            this.m_pubRedraw.Publish(new RalviFenEventCallRedrawPayload());
        }

        /// <summary>
        /// Steps run in this order: recalculate positions, write the EMD, clear results, reload all
        /// views, publish the recalculation start, refill model data, redraw. For example, a
        /// payload with only WriteEmd set writes the EMD and publishes a start payload with
        /// Recalculate true, DisableSave true and IsModelChanged false, unless ClearResults()
        /// returns true, in which case results are cleared and IsModelChanged becomes true.
        /// </summary>
        private void FinishSubcribe(ZalraVanPropertiesModelChangeInternalEventPayload payload)
        {
            if (payload != null)
            {
                // Starts as "recalculate, model not changed"; the write-EMD and clear-results
                // steps below can set DisableSave and IsModelChanged.
                var startPayloadModelChange = new XEP_StartRecalculationEventPayLoad()
                {
                    Recalculate = true,
                    IsModelChanged = false
                };

                if (payload.RecalculatePositions)
                {
                    // Runs before the EMD write and the model-data refill below, so both see the
                    // recalculated positions.
                    this.m_propertiesModelManager.RecalculatePositions();
                }

                if (payload.WriteEmd)
                {
                    // A start payload that follows an EMD write always carries DisableSave.
                    startPayloadModelChange.DisableSave = true;
                    this.m_emdSetter.FillModelData(this.m_propertiesModelManager.LayoutManager.ActiveLayout, this.m_inputService.EmdInputSetting.BeamPath);
                }

                // This is the only step that marks the start payload as a model change.
                if (payload.ClearResults())
                {
                    startPayloadModelChange.IsModelChanged = true;
                    this.m_pubClearResults.Publish(new XEP_DoClearResultsPayload());
                }

                if (payload.ReloadAllViews)
                {
                    this.m_eventReloadAllViews.Publish(new XEP_ConSecPropReloadAllViewsInternalEventPayload());
                }

                // Publish, that model changed
                this.m_pubStartRecalculation.Publish(startPayloadModelChange);
            }

            // always fill
            this.m_modelSetter.FillModelData(this.m_propertiesModelManager);

            // Redraw all layers
            if (payload == null || payload.Redraw)
            {
                this.m_pubRedraw.Publish(new RalviFenEventCallRedrawPayload());
            }
        }
        #endregion
    }
}
