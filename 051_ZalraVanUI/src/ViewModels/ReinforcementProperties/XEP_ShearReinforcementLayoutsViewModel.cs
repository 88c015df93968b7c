/*
 * Builds the list of shear reinforcement layout view models that match the active layout's key,
 * ordered by ID, and selects the one whose name equals the key's shear layout name. The
 * constructor fills the list once and then subscribes UpdateViewModel to the reload-all event so
 * that the list is rebuilt on each reload. Setting SelectedItem publishes a layout-change event
 * that carries the chosen layout's model. m_manager is the base layout manager, built from
 * manager.LayoutManager, while the whole properties manager is kept in m_cssManager and passed to
 * each child.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ZalraVan.UI.Events.Internal;
using XEP_Prism.Extension;
using ZalraVan.UI.ViewModels.Shared;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Shared;
using PrideLor.Info;
using PrideLor.Services;
using XEP_Prism.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties
{
    /// <summary>
    /// 
    /// </summary>
    public class XEP_ShearReinforcementLayoutsViewModel : XEP_BaseViewModel
    {
        #region Fields
        /// <summary>
        /// 
        /// </summary>
        readonly ObservableCollection<XEP_ShearReinfLayoutViewModel> m_layouts;

        /// <summary>
        /// 
        /// </summary>
        XEP_ShearReinfLayoutViewModel m_selectedItem;

        /// <summary>
        /// 
        /// </summary>
        readonly IZalraVanPropertiesManager m_cssManager;

        /// <summary>
        /// 
        /// </summary>
        readonly XEP_ConSecPropReinfLayoutChangeInternalEvent m_pubLayoutChange;

        /// <summary>
        /// 
        /// </summary>
        private const string c_pnLayouts = "Layouts";

        
        /// <summary>
        /// 
        /// </summary>
        private const string c_pnSelectedItem = "SelectedItem";
        #endregion

        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        public XEP_ShearReinforcementLayoutsViewModel(IXEP_AplicationInfo appInfo,
            IXEP_EventResolver<XEP_ConSecPropReinfLayoutChangeInternalEvent> resEvent,
            IXEP_EventResolver<XEP_ConSecPropReloadAllViewsInternalEvent> resEventAll,
            IZalraVanPropertiesManager manager,
            IXEP_DialogService diaSer) :
            base(resEventAll, appInfo, manager.LayoutManager, diaSer)
        {
            // Setup failures are stored under "AplicationStartException" only when the key is
            // absent, so the first recorded exception is kept; the error is then shown in a full
            // dialog and not rethrown.
            try
            {
                // The collection is created once; UpdateViewModel clears and refills this same
                // instance, so the Layouts property always returns one object.
                m_layouts = new ObservableCollection<XEP_ShearReinfLayoutViewModel>();
                m_pubLayoutChange = resEvent.Resolve();
                m_cssManager = manager;

                Reload();

                m_eventReloadAllViews.Subscribe4Action(UpdateViewModel, m_aplicationInfo);
            }
            catch (Exception e)
            {
                /* když vznikla chyba v builderu tak nejsou dostupné LanguageManagery */
                /* moc si nedovedu představit obecně jak na takovéto problémy reagovat, nicméně důležité je aby se uživatel 
                 * o chybě dozvěděl a poslal ho ideálně rovnou pryč z programu na nějaké převodní okno. Pokud by ty controly nebyly 
                 * tak by různé rozhraní hlásilo chybu v každém controlu + akorát timeout
                */
                if (!Application.Current.Properties.Contains("AplicationStartException"))
                {
                    Application.Current.Properties.Add("AplicationStartException", e);
                }

                m_dialogService.ShowException(e, PrideLor.Exceptions.OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// 
        /// </summary>
        public ObservableCollection<XEP_ShearReinfLayoutViewModel> Layouts { get { return m_layouts; } }

        /// <summary>
        /// 
        /// </summary>
        public XEP_ShearReinfLayoutViewModel SelectedItem
        {
            get
            {
                return m_selectedItem;
            }
            set
            {
                // The reference equality test and a callback are passed to the base SetMember; the
                // callback publishes the new selection.
                SetMember(ref value, ref m_selectedItem, m_selectedItem == value, null,
                    () =>
                    {
                        SubscribeSelectedItemChanged();
                    }, c_pnSelectedItem);
            }
        }


        /// <summary>
        /// 
        /// </summary>
        public void UpdateViewModel()
        {
            m_layouts.Clear();
            // The list stays empty when there is no shear layout data, no layout collection, no
            // active layout, or an active layout with neither ShearData4Layout nor ShearData4Free;
            // either kind of shear data is enough.
            if (m_manager.ShearLayoutData == null || m_manager.ShearLayoutData.Layouts == null ||
                m_manager.ActiveLayout == null || (m_manager.ActiveLayout.ShearData4Layout == null && m_manager.ActiveLayout.ShearData4Free == null))
            {
                m_selectedItem = null;
                RaisePropertyChanged(c_pnLayouts);
                RaisePropertyChanged(c_pnSelectedItem);
            }
            else
            {
                // Sorting by ID fixes the row order whatever order FindLayouts returns.
                var tmpLayouts = m_manager.ShearLayoutData.Layouts.FindLayouts(m_manager.ActiveLayout.Key).
                    OrderBy(item => item.ID);
                
                foreach (var item in tmpLayouts)
                {
                    // Each child reads the active layout in its constructor to pick its icon, and
                    // reports its own failures there.
                    m_layouts.Add(new XEP_ShearReinfLayoutViewModel(m_dialogService, m_cssManager, item));
                }
                // The field is written directly, so a rebuild publishes no layout change; if no
                // name matches, the selection is null. For example, with layouts named A and B and
                // a key whose name is B, row B is selected.
                m_selectedItem = m_layouts.Where(item => item.Model.Name == m_manager.ActiveLayout.Key.ShearLayoutName).
                    FirstOrDefault();

                RaisePropertyChanged(c_pnLayouts);
                RaisePropertyChanged(c_pnSelectedItem);
            }
        }

        #endregion

        #region private methods
        /// <summary>
        /// 
        /// </summary>
        private void Reload()
        {
            UpdateViewModel();
        }

        /// <summary>
        /// zobrazíme v tabulce dat vybranou skladbu
        /// </summary>
        private void SubscribeSelectedItemChanged()
        {
            try
            {
                if (m_selectedItem == null)
                {
                    // A null selection publishes nothing.
                    return;
                }
                m_pubLayoutChange.Publish(new XEP_ConSecPropReinfLayoutChangeInternalEventPayload() { ShearModel = m_selectedItem.Model });
            }
            catch (Exception e)
            {
                // A failed publish is shown as an information dialog with the exception text and
                // is not rethrown.
                m_dialogService.ShowException(e.ToString(), PrideLor.Services.OBVOLOR_eDialogImage.Information);
            }
        }
        #endregion
    }
}
