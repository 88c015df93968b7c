namespace ZalraVan.UI.ViewModels.ReinforcementProperties
{
    using System;
    using ZalraVan.UI.Events.Internal;
    using ZalraVanProperties.Model.Abstract.Shared;
    using Microsoft.Practices.Prism.Events;
    using Shared;
    using PrideLor.Info;
    using PrideLor.Services;
    using XEP_Prism.Extension;
    using XEP_Prism.Interfaces;

    /// <summary>
    /// View model base for reinforcement properties of all <see langword="Members"/> with access to reinforcement data
    /// </summary>
    public class OBVOLOR_ConSecPropReinforcementViewModel : XEP_BaseViewModel, IDisposable
    {
        #region Private Fields
        private bool m_isFreeLayoutVisible;
        private bool m_isShearReinforcementVisisbleVisible;
        private readonly SubscriptionToken m_eventReloadAllViewsToken;
        #endregion Private Fields

        #region Public Fields
        /// <summary>
        /// Property name for IsFreeLayoutVisible
        /// </summary>
        public const string c_pnIsFreeLayoutVisible = "IsFreeLayoutVisible";

        /// <summary>
        /// Property name for IsShearReinforcementVisisbleVisible
        /// </summary>
        public const string c_pnIsShearReinforcementVisisbleVisible = "IsShearReinforcementVisisbleVisible";
        
        #endregion Public Fields

        /// <summary>
        /// Default Ctor
        /// </summary>
        /// <param name="appInfo">Parameter for <see cref="PrideLor.Info.IXEP_AplicationInfo" /></param>
        /// <param name="resEventAll">The module event aggregator <see cref="IXEP_EventResolver{T}" /> for <see cref="OBVOLOR_ConSecPropReloadAllViewsInternalEvent" /></param>
        /// <param name="manager">Parameter for <see cref="IZalraVanPropertiesManager" /></param>
        /// <param name="diaSer">Parameter for <see cref="IXEP_DialogService" /></param>
        public OBVOLOR_ConSecPropReinforcementViewModel(
            IXEP_AplicationInfo appInfo,
            IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll,
            IZalraVanPropertiesManager manager,
            IXEP_DialogService diaSer)
            : base(resEventAll, appInfo, manager.LayoutManager, diaSer)
        {
            // Any exception thrown while building is stored in the application properties under
            // "AplicationStartException" and shown as fatal, so the view model can still exist
            // half-initialized.
            try
            {
                //Init
                this.m_isFreeLayoutVisible = false;
                // Shear reinforcement starts visible and free layout hidden; these are the values
                // kept whenever there is no active layout.
                this.m_isShearReinforcementVisisbleVisible = true;

                //initial things
                this.Reload();

                //subscribe ReloadAllViews event
                this.m_eventReloadAllViewsToken = this.m_eventReloadAllViews.Subscribe4Action(this.UpdateViewModel, this.m_aplicationInfo);
            }
            catch (Exception e)
            {
                // The indexer replaces an exception that an earlier failing view model stored.
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;
                this.m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }
        /// <summary>
        /// <see cref="IDisposable.Dispose"/>
        /// </summary>
        public void Dispose()
        {
            // Only the token saved in the constructor is removed; if the constructor failed before
            // subscribing, the token is null.
            this.m_eventReloadAllViews.Unsubscribe(this.m_eventReloadAllViewsToken);
        }

        #region Public Properties
        /// <summary>
        /// Gets flag if free layout is visible
        /// </summary>
        public bool IsFreeLayoutVisible
        {
            get { return this.m_isFreeLayoutVisible; }
        }
        /// <summary>
        /// Gets flag if shear reinforcement is visible
        /// </summary>
        public bool IsShearReinforcementVisisbleVisible
        {
            get { return this.m_isShearReinforcementVisisbleVisible; }
        }
        #endregion Public Properties

        #region Private Methods
        /// <summary>
        /// Updates this view model on changes
        /// </summary>
        private void UpdateViewModel()
        {
            //non default init
            this.m_isFreeLayoutVisible = false;
            // Both flags are reset first, so values left over from a previous layout never survive
            // a reload.
            this.m_isShearReinforcementVisisbleVisible = true;

            // With no active layout the default flags are still published, which keeps the bound
            // panels in step with the cleared state.
            if (null == this.m_manager.ActiveLayout)
            {
                this.RaisePropertyChanged(c_pnIsFreeLayoutVisible);
                this.RaisePropertyChanged(c_pnIsShearReinforcementVisisbleVisible);
                return;
            }

            // In free layout mode the shear flag stays at its default of true; the member type
            // only matters for a non-free layout.
            this.m_isFreeLayoutVisible = this.m_manager.ActiveLayout.IsFreeLayoutActive;
            if (!this.m_isFreeLayoutVisible)
            {
                // Shear reinforcement is hidden only for tendon members.
                this.m_isShearReinforcementVisisbleVisible =
                    (this.m_manager.ActiveLayout.Key.MemberType != XEP_SectionCheckInterfaces.Infrastructure.XEP_eMemberType.eTendon);
            }

            this.RaisePropertyChanged(c_pnIsFreeLayoutVisible);
            this.RaisePropertyChanged(c_pnIsShearReinforcementVisisbleVisible);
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
}
