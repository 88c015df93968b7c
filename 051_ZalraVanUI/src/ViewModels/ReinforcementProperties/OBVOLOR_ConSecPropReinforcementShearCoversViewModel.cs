/*
 * Presents the cover values of the active layout's shear reinforcement for editing and writes
 * accepted edits back into that layout's data. The outer view model rebuilds its collection on
 * construction and on every reload-all-views event. Each rebuild holds at most one inner cover
 * view model, made from ShearData4Layout, and sets two visibility flags from the stirrup count and
 * the cross-section type. Each inner view model copies the model's four edge covers into its
 * fields and checks them with four range validators, both in the setters and in the IDataErrorInfo
 * indexer. On an accepted change it copies all fields back to the model and publishes a model
 * change event. Its focus commands record in the model which cover is being edited and publish a
 * focus change event with the same cover type.
 */
namespace ZalraVan.UI.ViewModels.ReinforcementProperties
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using ZalraVan.Model.Infrastructure;
    using ZalraVan.UI.Events.Internal;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.Shared;
    using ZalraVanProperties.Model.Extensions;
    using Microsoft.Practices.Prism.Commands;
    using XEP_Prism.Extension;
    using XEP_Prism.Infrastructure;
    using XEP_Prism.Interfaces;
    using Shared;
    using PrideLor.Exceptions;
    using PrideLor.Info;
    using PrideLor.Math;
    using PrideLor.Services;
    using PrideLor.SharedInterface;
    using PrideLor.Validation;

    public class OBVOLOR_ShearReinfCoversViewModel : XEP_BaseViewModel
    {
        #region Private Fields
        /// <summary>
        /// These names go to RaisePropertyChanged and must match the public property names exactly,
        /// or bindings on Covers and the two flags will not refresh.
        /// </summary>
        private const string c_pnCovers = "Covers";
        private const string c_pnIsReleatedStirrupNameVisible = "IsReleatedStirrupNameVisible";
        private const string c_pnIsUniformCoverEdgeVisible = "IsUniformCoverEdgeVisible";

        /// <summary>
        /// This resolver is passed on to each cover view model, which calls Resolve on it once for
        /// each of its four validators.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ShowValidationErrorRange> m_resValidation;

        private readonly IXEP_EventResolver<XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent> m_resFocus;
        /// <summary>
        /// Created once and never replaced; UpdateViewModel clears and refills this same instance,
        /// so the Covers property always returns one object to its bindings.
        /// </summary>
        private readonly ObservableCollection<OBVOLOR_ShearReinfCoverViewModel> m_covers;
        private readonly IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> m_resModelChange;
        private bool m_isReleatedStirrupNameVisible;
        private bool m_isUniformCoverEdgeVisible;
        #endregion Private Fields

        public OBVOLOR_ShearReinfCoversViewModel(
            IXEP_AplicationInfo appInfo,
            IXEP_Resolver<IXEP_ShowValidationErrorRange> resValidation,
            IXEP_EventResolver<XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent> resFocus,
            IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEvent,
            IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll,
            IZalraVanPropertiesManager manager,
            PrideLor.Services.IXEP_DialogService diaSer)
            : base(resEventAll, appInfo, manager.LayoutManager, diaSer)
        {
            try
            {
                this.m_resValidation = resValidation;
                this.m_resFocus = resFocus;
                this.m_resModelChange = resEvent;
                this.m_covers = new ObservableCollection<OBVOLOR_ShearReinfCoverViewModel>();
                // Starting values only; Reload overwrites both when the active layout has shear
                // data, and otherwise they stand.
                this.m_isReleatedStirrupNameVisible = true;
                this.m_isUniformCoverEdgeVisible = false;
                // Reload runs before the subscription, so the collection is filled from the
                // current layout even if no reload event is ever published.
                this.Reload();

                //subscribe ReloadAllViews event
                this.m_eventReloadAllViews.Subscribe4Action(this.UpdateViewModel, this.m_aplicationInfo);
            }
            catch (Exception e)
            {
                // On failure the exception is stored in the application properties under a fixed
                // key and shown in a dialog, instead of being rethrown from the constructor.
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;
                this.m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #region Public Properties
        /// <summary>
        /// Gets the covers of the active layout
        /// </summary>
        public ObservableCollection<OBVOLOR_ShearReinfCoverViewModel> Covers
        {
            get { return this.m_covers; }
        }
        /// <summary>
        /// Gets flag if stirrup name is visible
        /// </summary>
        public bool IsReleatedStirrupNameVisible
        {
            get { return this.m_isReleatedStirrupNameVisible; }
        }
        /// <summary>
        /// Gets flag if uniform cover is visible
        /// </summary>
        public bool IsUniformCoverEdgeVisible
        {
            get { return this.m_isUniformCoverEdgeVisible; }
        }
        #endregion Public Properties

        #region Private Methods
        /// <summary>
        /// Updates this view model on changes
        /// </summary>
        private void UpdateViewModel()
        {
            // Clearing first means each call replaces the previous cover view model rather than
            // adding a second one.
            this.m_covers.Clear();

            // With no active layout or no shear data, Covers stays empty and both flags keep their
            // last values; the notifications still fire so the view re-reads the empty list.
            if (this.m_manager.ActiveLayout == null
                   || null == this.m_manager.ActiveLayout.ShearData4Layout)
            {
                this.RaisePropertyChanged(c_pnCovers);
                this.RaisePropertyChanged(c_pnIsReleatedStirrupNameVisible);
                this.RaisePropertyChanged(c_pnIsUniformCoverEdgeVisible);
                return;
            }

            // The new cover view model reads its values from ShearData4Layout in its own
            // constructor and later writes edits straight back to that same object.
            this.m_covers.Add(new OBVOLOR_ShearReinfCoverViewModel
                (this.m_aplicationInfo,
                this.m_dialogService,
                this.m_resValidation, 
                this.m_resFocus,
                this.m_resModelChange,
                this.m_manager.ActiveLayout.ShearData4Layout));

            // True only when the layout has at least one stirrup; for example 0 stirrups gives
            // false and 2 stirrups gives true.
            this.m_isReleatedStirrupNameVisible = (this.m_manager.ActiveLayout.ShearData4Layout.Stirrups.Items.Count() > 0);
            // Only a tube cross-section makes the uniform cover visible; every other cross-section
            // type gives false.
            this.m_isUniformCoverEdgeVisible = m_manager.ActiveLayout.Key.CrossSectionType == XEP_SectionCheckInterfaces.Infrastructure.XEP_eCrossSectionType.eTube;

            // The notifications go out only after the collection and both flags are updated, so
            // bindings re-read a consistent set of values.
            this.RaisePropertyChanged(c_pnCovers);
            this.RaisePropertyChanged(c_pnIsReleatedStirrupNameVisible);
            this.RaisePropertyChanged(c_pnIsUniformCoverEdgeVisible);
        }
        /// <summary>
        /// Do reloading
        /// </summary>
        private void Reload()
        {
            this.UpdateViewModel();
        }
        #endregion Private Methods
    }

    /// <summary>
    /// Edits the four edge covers of one shear reinforcement layout and reports range errors
    /// through IDataErrorInfo, so bindings can show validator messages per property.
    /// </summary>
    public class OBVOLOR_ShearReinfCoverViewModel : XEP_Prism.Infrastructure.XEP_ObservableObject, IDataErrorInfo
    {
        #region Private Fields
        private readonly IXEP_AplicationInfo m_aplicationInfo;
        private readonly IXEP_DialogService m_dialogService;
        /// <summary>
        /// The shear layout data read by UpdateViewModel and written by UpdateModel; its Cover
        /// object also receives the focused cover type from the focus commands.
        /// </summary>
        private readonly IXEP_ShearReinforcementLayoutData m_model;
        
        private string m_nameID;
        private string m_releatedStirrupName;
        /// <summary>
        /// Local copies of the model's covers. The setters change these first, and UpdateModel then
        /// copies them back to the model.
        /// </summary>
        private double m_coverBottom;
        private double m_coverTop;
        private double m_coverSide;
        private double m_coverUniform;

        /// <summary>
        /// There is one validator per cover, all prepared in the constructor. Both the setters and
        /// the indexer call Validate on them, so they must exist before either is used.
        /// </summary>
        private readonly IXEP_ShowValidationErrorRange m_bottomValidator;
        private readonly IXEP_ShowValidationErrorRange m_topValidator;
        private readonly IXEP_ShowValidationErrorRange m_sideValidator;
        private readonly IXEP_ShowValidationErrorRange m_uniformValidator;
        
        private readonly XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent m_pubFocusChange;
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChange;
        #endregion Private Fields

        #region Property Names
        /// <summary>
        /// Property name for NameID 
        /// </summary>
        private const string c_pnNameID = "NameID";
        /// <summary>
        /// Property name for StirrupName 
        /// </summary>
        private const string c_pnStirrupName = "ReleatedStirrupName";
        /// <summary>
        /// Property name for CoverBottom 
        /// </summary>
        private const string c_pnCoverBottom = "CoverBottom";
        /// <summary>
        /// Property name for CoverTop 
        /// </summary>
        private const string c_pnCoverTop = "CoverTop";
        /// <summary>
        /// Property name for CoverSide 
        /// </summary>
        private const string c_pnCoverSide = "CoverSide";
        /// <summary>
        /// Property name for CoverUniform 
        /// </summary>
        private const string c_pnCoverUniform = "CoverUniform";

        #endregion Property Names

        public OBVOLOR_ShearReinfCoverViewModel(
              IXEP_AplicationInfo appInfo,
            IXEP_DialogService diaSer,
            IXEP_Resolver<IXEP_ShowValidationErrorRange> resValidation,
            IXEP_EventResolver<XEP_ConSecPropTextBoxCoverFocusChangeInternalEvent> resFocus,
            IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEvent,
            IXEP_ShearReinforcementLayoutData model)
        {
            try
            {
                //Init
                this.m_aplicationInfo = appInfo;
                // The dialog service is assigned before the null check, so the catch block can
                // show the ArgumentException that CheckNull raises for a null model.
                this.m_dialogService = diaSer;

                //check
                XEP_Exceptions.CheckNull<System.ArgumentException>(ResTrans.Language.SHEAR_REINF_COVER_VM_MODEL_NULL, model);

                //init
                // The model is stored only after CheckNull has passed, so a null model ends in the
                // catch block with every validator left unset.
                this.m_model = model;
                // Neutral defaults that ReloadViewModel at the end of the constructor replaces
                // with the model's values.
                this.m_nameID = "";
                this.m_releatedStirrupName = "";
                this.m_coverBottom = 0;
                this.m_coverTop = 0;
                this.m_coverSide = 0;
                this.m_coverUniform = 0;

                //get the publisher
                this.m_pubModelChange = resEvent.Resolve();
                this.m_pubFocusChange = resFocus.Resolve();

                //get validator
                this.m_bottomValidator = resValidation.Resolve().PrepareValidator
                    (ResTrans.Language.INVALID_PROPERTY_SET,
                    ResTrans.Language.BOTTOM,
                    0,
                    50,
                    null);

                // The top, side and uniform validators repeat the bottom one with the same bounds
                // 0 and 50 and differ only in the label text passed in.
                this.m_topValidator = resValidation.Resolve().PrepareValidator
                    (ResTrans.Language.INVALID_PROPERTY_SET,
                    ResTrans.Language.TOP,
                    0,
                    50,
                    null);

                this.m_sideValidator = resValidation.Resolve().PrepareValidator
                    (ResTrans.Language.INVALID_PROPERTY_SET,
                    ResTrans.Language.SIDE,
                    0,
                    50,
                    null);

                this.m_uniformValidator = resValidation.Resolve().PrepareValidator
                    (ResTrans.Language.INVALID_PROPERTY_SET,
                    ResTrans.Language.UNIFORM,
                    0,
                    50,
                    null);

                //initial things
                this.ReloadViewModel();
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;
                this.m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #region Public Properties
        /// <summary>
        /// Gets Error Message, because of interface definition, otherwise it will not be used
        /// </summary>
        public string Error
        {
            // The object-level error is always empty; errors are reported per property through the
            // indexer below.
            get { return String.Empty; }
        }
        /// <summary>
        /// Validate on every change
        /// </summary>
        /// <param name="columnName">ColumnName which has changed</param>
        /// <returns>Error message, empty on success</returns>
        public string this[string columnName]
        {
            get
            {
                // Names not handled by the switch, such as NameID or ReleatedStirrupName, fall
                // through and return this empty string, so they never show an error.
                string result = String.Empty;

                switch (columnName)
                {
                    case c_pnCoverBottom:

                        // The check runs on the currently stored value; when Validate rejects it,
                        // the text from the validator's Show becomes the error message for the
                        // binding.
                        if (!this.m_bottomValidator.Validate(this.CoverBottom))
                            result = this.m_bottomValidator.Show();

                        break;

                    case c_pnCoverTop:

                        if (!this.m_topValidator.Validate(this.CoverTop))
                            result = this.m_topValidator.Show();

                        break;

                    case c_pnCoverSide:

                        if (!this.m_sideValidator.Validate(this.CoverSide))
                            result = this.m_sideValidator.Show();

                        break;

                    case c_pnCoverUniform:

                        if (!this.m_uniformValidator.Validate(this.CoverUniform))
                            result = this.m_uniformValidator.Show();

                        break;
                }
                return result;
            }
        }
        /// <summary>
        /// Gets name of stirrup with his cuts type.
        /// </summary>
        public string ReleatedStirrupName
        {
            get { return this.m_releatedStirrupName; }
        }
        /// <summary>
        /// Gets name ID of cover
        /// </summary>
        public string NameID
        {
            get { return this.m_nameID; }
        }
        /// <summary>
        /// Gets command <see cref="DelegateCommand"/>: Event if textBox got focus
        /// </summary>
        public ICommand TextBoxGotFocusCommand
        {
            get
            {
                // A new command object is built on every read of this property; its parameter is a
                // nullable cover type supplied by the view.
                return new DelegateCommand<XEP_eCoverValueType?>
                    (this.TextBoxGotFocusExecute,
                    this.CanTextBoxGotFocusExecute);
            }
        }
        /// <summary>
        /// Gets command <see cref="DelegateCommand"/>: Event if textBox lost focus
        /// </summary>
        public ICommand TextBoxLostFocusCommand
        {
            get
            {
                // The lost-focus command takes no parameter, because it always clears the focused
                // cover type.
                return new DelegateCommand(
                    this.TextBoxLostFocusExecute,
                    this.CanTextBoxLostFocusExecute);
            }
        }

        /// <summary>
        /// Get and set BottomEdgeCover
        /// </summary>
        public double CoverBottom
        {
            get { return this.m_coverBottom; }
            set
            {
                // doStuff is true only when the value differs from the stored one and the bottom
                // validator accepts it; setting the same value again gives false.
                bool doStuff = (this.m_coverBottom != value) && this.m_bottomValidator.Validate(value);

                // SetMemberAllways receives that flag together with SetPropertyCallBack, which
                // writes all covers to the model and publishes the model change.
                this.SetMemberAllways(ref value, ref this.m_coverBottom, doStuff,
                    null,
                    this.SetPropertyCallBack,
                    c_pnCoverBottom);
            }
        }
        /// <summary>
        /// Get and set TopEdgeCover
        /// </summary>
        public double CoverTop
        {
            get { return this.m_coverTop; }
            set
            {
                // Same rule as CoverBottom, checked against the top validator.
                bool doStuff = (this.m_coverTop != value) && this.m_topValidator.Validate(value);

                this.SetMemberAllways(ref value, ref this.m_coverTop, doStuff,
                    null,
                    this.SetPropertyCallBack,
                    c_pnCoverTop);
            }
        }
        /// <summary>
        /// Get and set SideEdgeCover
        /// </summary>
        public double CoverSide
        {
            get { return this.m_coverSide; }
            set
            {
                // Same rule as CoverBottom, checked against the side validator.
                bool doStuff = (this.m_coverSide != value) && this.m_sideValidator.Validate(value);

                this.SetMemberAllways(ref value, ref this.m_coverSide, doStuff,
                    null,
                    this.SetPropertyCallBack,
                    c_pnCoverSide);
            }
        }
        /// <summary>
        /// Get and set UniformEdgeCover
        /// </summary>
        public double CoverUniform
        {
            get { return this.m_coverUniform; }
            set
            {
                // Same rule as CoverBottom, checked against the uniform validator.
                bool doStuff = (this.m_coverUniform != value) && this.m_uniformValidator.Validate(value);

                this.SetMemberAllways(ref value, ref this.m_coverUniform, doStuff,
                    null,
                    this.SetPropertyCallBack,
                    c_pnCoverUniform);
            }
        }
        #endregion Public Properties

        #region Private Methods
        /// <summary>
        /// Updates this view model on changes
        /// </summary>
        private void UpdateViewModel()
        {
            // Values are copied into the fields directly, not through the setters, so loading
            // neither validates nor calls SetPropertyCallBack.
            this.m_nameID = m_model.Cover.NameID;
            // With no stirrups the related name keeps its previous value, which is empty on first
            // load. Otherwise it is the first stirrup's name and its cuts type joined by a space.
            if (m_model.Stirrups.Items.Count() > 0)
            {
                this.m_releatedStirrupName = m_model.Stirrups.Items.First().Value.Name + " " +
                    m_model.Stirrups.Items.First().Value.CutsType.AsDisplayString();
            }
            // Negative model values are shown as 0. The model keeps its own value until the next
            // UpdateModel writes the field back.
            this.m_coverBottom = this.CheckCoverValue(m_model.Cover.BottomEdgeCover); ;
            this.m_coverTop = this.CheckCoverValue(m_model.Cover.TopEdgeCover); ;
            this.m_coverSide = this.CheckCoverValue(m_model.Cover.SideEdgeCover); ;
            this.m_coverUniform = this.CheckCoverValue(m_model.Cover.UniformEdgeCover); ;

            this.RaisePropertyChanged(c_pnNameID);
            this.RaisePropertyChanged(c_pnStirrupName);
            this.RaisePropertyChanged(c_pnCoverBottom);
            this.RaisePropertyChanged(c_pnCoverTop);
            this.RaisePropertyChanged(c_pnCoverSide);
            this.RaisePropertyChanged(c_pnCoverUniform);
        }
        /// <summary>
        /// Setter call back, updates model on change
        /// </summary>
        private void SetPropertyCallBack()
        {
            // The model is updated before the event is published, so listeners that redraw or
            // recalculate positions read the new covers.
            this.UpdateModel();
            // The payload asks for a redraw, a position recalculation and an EMD write, with
            // ReloadAllViews set to false.
            m_pubModelChange.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload() { Redraw = true, RecalculatePositions = true, WriteEmd = true, ReloadAllViews = false });
        }
        /// <summary>
        /// Updates model in respect to viewModel
        /// </summary>
        private void UpdateModel()
        {
            // All five values are written on every call, not only the one that changed, so any
            // clamped zero from CheckCoverValue also reaches the model here.
            m_model.Cover.NameID = this.m_nameID;
            m_model.Cover.BottomEdgeCover = this.m_coverBottom;
            m_model.Cover.TopEdgeCover = this.m_coverTop;
            m_model.Cover.SideEdgeCover = this.m_coverSide;
            m_model.Cover.UniformEdgeCover = this.m_coverUniform;
        }
        /// <summary>
        /// Reload cover view model in respect to model
        /// </summary>
        private void ReloadViewModel()
        {
            this.UpdateViewModel();
        }
        /// <summary>
        /// Checks if cover is smaller than 0. 
        /// </summary>
        /// <param name="cover">Cover which should be checked.</param>
        /// <returns>0 if cover is below 0 otherwise cover.</returns>
        private double CheckCoverValue(double cover)
        {
            // IsLessThan is called with a tolerance of 1e-06; for example -3 returns 0 and 12.5 is
            // returned unchanged.
            if(XEP_MathUtils.IsLessThan(cover,0, 1e-06))
            {
                return 0;
            }

            return cover;
        }
        /// <summary>
        /// Gets called if cover TextBox gets focus. 
        /// Used when mouse moves over drawing.
        /// </summary>
        /// <param name="type">Cover which is changing</param>
        private void TextBoxGotFocusExecute(XEP_eCoverValueType? type)
        {
            //update model
            if(this.m_model != null)
            {
                // The model records which cover has focus before the event is published, so a
                // listener reading the model sees the same type as the payload.
                this.m_model.Cover.FocusType = type;
            }
            //publish
            this.m_pubFocusChange.Publish(new XEP_ConSecPropTextBoxCoverFocusChangeInternalEventPayload() { IsGotFocus = true, CoverValueType = type });
        }
        /// <summary>
        /// Gets called if cover TextBox loses focus. 
        /// Used when mouse moves over drawing.
        /// </summary>
        private void TextBoxLostFocusExecute()
        {
            //update model
            if (this.m_model != null)
            {
                // Setting null marks that no cover is focused, matching the null CoverValueType in
                // the payload.
                this.m_model.Cover.FocusType = null;
            }
            //publish
            this.m_pubFocusChange.Publish(new XEP_ConSecPropTextBoxCoverFocusChangeInternalEventPayload() { IsLostFocus = true, CoverValueType = null });
        }
        /// <summary>
        /// Defines if textBox focus can execute
        /// </summary>
        /// <param name="type">Cover which was changed</param>
        /// <returns></returns>
        private bool CanTextBoxGotFocusExecute(XEP_eCoverValueType? type)
        {
            // A call without a cover type cannot execute. Neither focus command executes while the
            // application is busy.
            if (!type.HasValue)
                return false;

            return !this.m_aplicationInfo.IsBusy;
        }
        /// <summary>
        /// Defines if textBox lostFocus can execute
        /// </summary>
        /// <returns></returns>
        private bool CanTextBoxLostFocusExecute()
        {
            return !this.m_aplicationInfo.IsBusy;
        }
        #endregion Private Methods
    }
}
