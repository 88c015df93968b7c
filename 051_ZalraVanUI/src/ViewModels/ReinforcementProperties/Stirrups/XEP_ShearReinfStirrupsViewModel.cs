/*
 * Keeps a list of child stirrup view models built from the active layout's shear data. It also
 * holds three flags for the view: whether branch distance is shown, whether the mandrel is shown,
 * and whether a spacing warning is up. The constructor loads the list through ReloadCollection and
 * then subscribes to the reload-all, clear-selection and model-change events.
 * UpdateViewModelCollection rebuilds the rows and flags from the active layout, and each row
 * reports edits back through DataChangeCallBack. Selecting a row tells every other table to clear
 * its selection and then publishes the stirrup layout selection.
 */
using System;
using System.Linq;
using System.Windows;
using ZalraVan.UI.Events.Internal;
using XEP_Prism.Extension;
using ZalraVan.UI.Events.Managers;
using PrideLor.SharedInterface;
using PrideLor.Utility;
using PrideLor.Services;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Shared;
using XEP_Prism.Interfaces;
using ZalraVan.UI.ResTrans;
using XEP_Prism.ViewModelHelp;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.Stirrups
{
    /// <summary>
    /// 
    /// </summary>
    public class XEP_ShearReinfStirrupsViewModel : XEP_CollectionViewModel<OBVOLOR_ShearReinfStirrupViewModel,
        IXEP_StirrupData>
    {
        #region Fields

        /// <summary>
        /// 
        /// </summary>
        private bool m_isSpacingWarning;

        /// <summary>
        /// 
        /// </summary>
        private bool m_isBranchDistanceVisible;

        /// <summary>
        /// 
        /// </summary>
        private bool m_isMandrelVisible;

        /// <summary>
        /// 
        /// </summary>
        private readonly IXEP_ViewModelNeeds m_needs;

        /// <summary>
        /// 
        /// </summary>
        private readonly IXEP_SelectionChangeInternalEventManager m_selectionChangeEventManager;

        /// <summary>
        /// 
        /// </summary>
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_pubModelChanged;

        /// <summary>
        /// 
        /// </summary>
        private readonly ZalraVanPropertiesModelChangeInternalEvent m_subModelChanged;

        /// <summary>
        /// 
        /// </summary>
        private const string c_pnIsBranchDistanceVisible = "IsBranchDistanceVisible";

        /// <summary>
        /// 
        /// </summary>
        private const string c_pnIsMandrelVisible = "IsMandrelVisible";

        /// <summary>
        /// 
        /// </summary>
        private const string c_pnIsSpacingWarning = "IsSpacingWarning";
        #endregion

        #region Constructor

        /// <summary>
        /// 
        /// </summary>
        public XEP_ShearReinfStirrupsViewModel(IXEP_ViewModelNeeds needs,
            IXEP_Resolver<OBVOLOR_ShearReinfStirrupViewModel> resViewModel, IXEP_SelectionChangeInternalEventManager selectionChangeEventManager,
            IXEP_EventResolver<ZalraVanPropertiesModelChangeInternalEvent> resEvent) :
        base("ZalraVan.UI_shearReinforcementStirrupsViewRegionName",
            "AplicationStartException", resViewModel, needs.AplicationInfo, needs.DialogService)
        {
            // Any failure during setup is stored in the application properties under
            // "AplicationStartException" and shown in a full exception dialog instead of being
            // rethrown, so the object may exist with only some fields set.
            try
            {
                m_selectionChangeEventManager = selectionChangeEventManager;
                m_needs = needs;
                // The event is resolved twice: one handle is used for publishing in
                // DataChangeCallBack and the other for the UpdateSpacingWarning subscription.
                m_pubModelChanged = resEvent.Resolve();
                m_subModelChanged = resEvent.Resolve();
                m_isBranchDistanceVisible = false;
                m_isMandrelVisible = false;
                // The warning starts as true and keeps that value until UpdateViewModelCollection
                // or UpdateSpacingWarning replaces it with a value taken from the stirrup data.
                m_isSpacingWarning = true;

                // The collection is loaded before any subscription is made, so the first fill does
                // not wait for an event.
                ReloadCollection();

                // m_aplicationInfo is the base field, filled by the base constructor from
                // needs.AplicationInfo.
                m_needs.EventReloadAllViews.Subscribe4Action(UpdateViewModelCollection, m_aplicationInfo);
                m_selectionChangeEventManager.ClearSelectionInTables.Subscribe4Action(SubClearSelection,
                    m_aplicationInfo);
                m_subModelChanged.Subscribe4Action(UpdateSpacingWarning, m_aplicationInfo);
            }
            catch (Exception e)
            {
                /* když vznikla chyba v builderu tak nejsou dostupné LanguageManagery */
                /* moc si nedovedu představit obecně jak na takovéto problémy reagovat, nicméně důležité je aby se uživatel 
                 * o chybě dozvěděl a poslal ho ideálně rovnou pryč z programu na nějaké převodní okno. Pokud by ty controly nebyly 
                 * tak by různé rozhraní hlásilo chybu v každém controlu + akorát timeout
                */
                Application.Current.Properties["AplicationStartException"] = e;

                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public bool IsBranchDistanceVisible { get { return m_isBranchDistanceVisible; } }

        /// <summary>
        /// 
        /// </summary>
        public bool IsMandrelVisible { get { return m_isMandrelVisible; } }

        /// <summary>
        /// 
        /// </summary>
        public bool IsSpacingWarning { get { return m_isSpacingWarning; } }
        #endregion

        #region Privade methods

        /// <summary>
        /// 
        /// </summary>
        /// <param name="payload"></param>
        private void SubClearSelection(XEP_ConSecPropClearSelectionInTablesInternalEventPayload payload)
        {
            // Views named in NotClearedViews keep their selection; SubscribeSelectedItemChanged
            // names this view, so the view's own publish does not clear its own row.
            if (!payload.NotClearedViews.Contains(m_viewName))
            {
                // Only the field is written and only the property change is raised, so no
                // selection events are published from here.
                m_selectedItem = null;

                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void SubscribeSelectedItemChanged()
        {
            // A null selection, for example after clearing, publishes nothing.
            if (m_selectedItem != null)
            {
                // The clear request comes first and exempts this view; the stirrup layout
                // selection with the row's model ID follows.
                m_selectionChangeEventManager.PublishClearSelectionInTables(new string[] { m_viewName });

                m_selectionChangeEventManager.PublishStirrupLayoutSelection(m_viewName, m_selectedItem.Model.ID);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// 
        /// </summary>
        public override void UpdateViewModelCollection()
        {
            foreach (var item in m_items)
            {
                // Each old row is flagged Disconect before the list is emptied.
                item.Disconect = true;
            }
            m_items.Clear();

            var layout = m_needs.Manager.LayoutManager.ActiveLayout;
            // With no active layout or no shear data, the list stays empty, the selection is null
            // and only the base properties are raised; the three flags keep their earlier values.
            if (layout == null || layout.ShearData4Layout == null)
            {
                m_selectedItem = null;

                RaisePropertyChangedBase();
            }
            else
            {
                // One row is made per entry of the Stirrups Items values, in the dictionary's
                // order, and each row gets DataChangeCallBack so that its edits come back here.
                foreach (var stirrupItem in layout.ShearData4Layout.Stirrups.Items.Values)
                {
                    var model = m_resViewModel.Resolve();
                    model.PrepareData(stirrupItem, DataChangeCallBack);
                    m_items.Add(model);
                }

                m_selectedItem = null;
                m_isBranchDistanceVisible = layout.ShearData4Layout.Stirrups.IsFourLedge();
                // The warning is the inverse of uniform spacing: uniform stirrups give false,
                // non-uniform give true.
                m_isSpacingWarning = !(layout.ShearData4Layout.Stirrups.IsUniformSpacing());
                m_isMandrelVisible = true;
                // The mandrel is shown by default and hidden only for the eGeneral cross-section
                // type; this line reads ActiveLayout again instead of using the local layout.
                if (m_needs.Manager.LayoutManager.ActiveLayout.Key.CrossSectionType == XEP_eCrossSectionType.eGeneral) m_isMandrelVisible = false;
                // These three fields were written directly, so each change is raised by name
                // before the base properties.
                RaisePropertyChanged(c_pnIsBranchDistanceVisible);
                RaisePropertyChanged(c_pnIsMandrelVisible);
                RaisePropertyChanged(c_pnIsSpacingWarning);

                RaisePropertyChangedBase();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="model"></param>
        private void DataChangeCallBack(IXEP_StirrupData model)
        {
            // A null model publishes nothing and selects nothing.
            if (model == null)
            {
                return;
            }
            // The payload asks for the model to be written, positions recalculated and all views
            // reloaded, but no redraw.
            m_pubModelChanged.Publish(new ZalraVanPropertiesModelChangeInternalEventPayload()
            {
                WriteEmd = true,
                Redraw = false,
                RecalculatePositions = true,
                ReloadAllViews = true
            });
            // These are the same two selection steps as in SubscribeSelectedItemChanged, but they
            // use the ID of the edited model rather than the selected row.
            m_selectionChangeEventManager.PublishClearSelectionInTables(new string[] { m_viewName });
            m_selectionChangeEventManager.PublishStirrupLayoutSelection(m_viewName, model.ID);
        }

        /// <summary>
        /// kontroluje interval úseků
        /// </summary>
        private void UpdateSpacingWarning()
        {
            var layout = m_needs.Manager.LayoutManager.ActiveLayout;
            // Unlike UpdateViewModelCollection, this method also checks Stirrups for null; any
            // missing level turns the warning off.
            if (layout == null || layout.ShearData4Layout == null || layout.ShearData4Layout.Stirrups == null)
            {
                m_isSpacingWarning = false; //neni zadna vrstva nastavime varovani na false

                RaisePropertyChanged(c_pnIsSpacingWarning);
            }
            else if (!(layout.ShearData4Layout.Stirrups.IsUniformSpacing()))
            {
                // Non-uniform spacing is switched to uniform in the model itself and the warning
                // is set to true; when the spacing is already uniform, nothing changes and the
                // flag keeps its value.
                layout.ShearData4Layout.Stirrups.SetUniformSpacingOn();

                m_isSpacingWarning = true;

                RaisePropertyChanged(c_pnIsSpacingWarning);
            }
        }
        #endregion
    }
}
