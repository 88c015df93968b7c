/*
 * Lists the longitudinal reinforcement layouts that match the active layout's key and tracks which
 * one is selected. UpdateViewModel runs at construction and on every reload-all-views event,
 * rebuilding the list ordered by ID. It picks the entry whose model name equals the key's
 * LongitudinalLayoutName. Choosing an item through the SelectedItem setter publishes a layout
 * change event carrying that item's model. A selection made during a reload is written to the
 * field directly and publishes nothing.
 */
namespace ZalraVan.UI.ViewModels.ReinforcementProperties
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using ZalraVan.UI.Events.Internal;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.Shared;
    using Microsoft.Practices.Prism.Commands;
    using XEP_Prism.Extension;
    using XEP_Prism.Interfaces;
    using Shared;
    using PrideLor.Info;
    using PrideLor.Services;
    public class OBVOLOR_LongitudinalReinforcementLayoutsViewModel : XEP_BaseViewModel
    {
        #region Private Fields
        private const string c_pnLayouts = "Layouts";
        private const string c_pnSelectedItem = "SelectedItem";

        private readonly ObservableCollection<XEP_LongReinfLayoutViewModel> m_layouts;
        private XEP_LongReinfLayoutViewModel m_selectedItem;
        
        private readonly IZalraVanPropertiesManager m_cssManager;
        private readonly XEP_ConSecPropReinfLayoutChangeInternalEvent m_pubLayoutChange;
        #endregion Private Fields

        public OBVOLOR_LongitudinalReinforcementLayoutsViewModel(
            IXEP_AplicationInfo appInfo,
            IXEP_EventResolver<XEP_ConSecPropReinfLayoutChangeInternalEvent> resEvent,
            IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll,
            IZalraVanPropertiesManager manager,
            IXEP_DialogService diaSer)
            : base(resEventAll, appInfo, manager.LayoutManager, diaSer)
        {
            try
            {
                //init
                this.m_layouts = new ObservableCollection<XEP_LongReinfLayoutViewModel>();
                // The layout change publisher is resolved once here and used by
                // SubscribeSelectedItemChanged for every selection.
                this.m_pubLayoutChange = resEvent.Resolve();
                this.m_cssManager = manager;
                //initial things
                this.Reload();

                //subscribe ReloadAllViews event
                this.m_eventReloadAllViews.Subscribe4Action(this.UpdateViewModel, this.m_aplicationInfo);
            }
            catch (Exception e)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = e;
                this.m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #region Public Properties
        /// <summary>
        /// Gets the existing layouts for this member
        /// </summary>
        public ObservableCollection<XEP_LongReinfLayoutViewModel> Layouts
        {
            get { return this.m_layouts; }
        }
        /// <summary>
        /// Gets or sets the <see cref="IXEP_LongitudinalLayoutData"/> as <see cref="OBVOLOR_LongReinfLayoutViewModel"/>
        /// </summary>
        public XEP_LongReinfLayoutViewModel SelectedItem
        {
            get { return this.m_selectedItem; }
            set
            {
                // The third argument compares the new item with the current one, and the callback
                // publishes the newly chosen layout's model.
                this.SetMember(ref value, ref this.m_selectedItem,
                    this.m_selectedItem == value,
                    null,
                    () => { this.SubscribeSelectedItemChanged(); },
                    c_pnSelectedItem);
            }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Updates this view model on changes
        /// </summary>
        public void UpdateViewModel()
        {
            // The same collection instance is cleared and refilled, so the Layouts binding keeps
            // referring to one object.
            this.m_layouts.Clear();

            // Any missing piece empties the list and clears the selection. The active layout needs
            // at least one of LongData4Layout or LongData4Free to go on.
            if (null == this.m_manager.LongLayoutData
                || null == this.m_manager.LongLayoutData.Layouts
                || null == this.m_manager.ActiveLayout
                || (null == this.m_manager.ActiveLayout.LongData4Layout
                   && null == this.m_manager.ActiveLayout.LongData4Free))
            {
                this.m_selectedItem = null;
                this.RaisePropertyChanged(c_pnLayouts);
                this.RaisePropertyChanged(c_pnSelectedItem);
                return;
            }

            // Layouts are ordered by ID; for example IDs 3, 1, 2 are listed as 1, 2, 3.
            var newItems = this.m_manager.LongLayoutData.Layouts.FindLayouts(this.m_manager.ActiveLayout.Key).OrderBy(item => item.ID);
            foreach (var item in newItems)
            {
                this.m_layouts.Add(new XEP_LongReinfLayoutViewModel(this.m_dialogService, this.m_cssManager, item));
            }

            // FirstOrDefault leaves the selection null when no layout name matches. Assigning the
            // field instead of SelectedItem keeps a reload from publishing a layout change.
            this.m_selectedItem = this.m_layouts.Where(item => item.Model.Name == this.m_manager.ActiveLayout.Key.LongitudinalLayoutName).FirstOrDefault();

            this.RaisePropertyChanged(c_pnLayouts);
            this.RaisePropertyChanged(c_pnSelectedItem);
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Do reloading
        /// </summary>
        private void Reload()
        {
            this.UpdateViewModel();
        }
        /// <summary>
        /// Subscribes the changes of SelectedItem
        /// </summary>
        private void SubscribeSelectedItemChanged()
        {
            try
            {
                // With no selection there is no model to send, so clearing the selection publishes
                // nothing.
                if (this.m_selectedItem == null)
                    return;
                this.m_pubLayoutChange.Publish(new XEP_ConSecPropReinfLayoutChangeInternalEventPayload() { LongitudinalModel = this.m_selectedItem.Model });
            }
            catch (Exception ex)
            {
                // A failure while publishing is shown as text in an error dialog instead of
                // propagating out of the SelectedItem setter.
                this.m_dialogService.ShowException(ex.ToString(), OBVOLOR_eDialogImage.Error);
            }
        }
        #endregion Private Methods
    }
}
