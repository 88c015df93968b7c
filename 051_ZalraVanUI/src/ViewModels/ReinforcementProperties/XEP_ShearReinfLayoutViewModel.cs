using System;
using System.Linq;
using System.Windows;
using PrideLor.Services;
using ZalraVan.UI.ResTrans;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Shared;
using PrideLor.Exceptions;
using XEP_Prism.Infrastructure;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties
{
    /// <summary>
    /// 
    /// </summary>
    public class XEP_ShearReinfLayoutViewModel : XEP_ObservableObject
    {
        #region Fields

        /// <summary>
        /// 
        /// </summary>
        private readonly IXEP_DialogService m_dialogService;

        /// <summary>
        /// 
        /// </summary>
        private readonly IZalraVanPropertiesManager m_csPropManager;

        /// <summary>
        /// 
        /// </summary>
        private string m_picturename;

        /// <summary>
        /// 
        /// </summary>
        private const string c_pnPictureName = "PictureName";

        #endregion


        #region Constructors

        /// <summary>
        /// 
        /// </summary>
        public XEP_ShearReinfLayoutViewModel(IXEP_DialogService diaSer, IZalraVanPropertiesManager csPropManager,
            IXEP_ShearReinforcementLayoutData model)
        {
            // Errors are caught and shown as fatal, and the constructor still returns, so callers
            // can receive an instance whose fields were never set.
            try
            {
                // The dialog service is stored before the null check, so the catch block can
                // report a null model.
                m_dialogService = diaSer;
                XEP_Exceptions.CheckNull<ArgumentException>(Language.SHEAR_REINF_LAYOUT_VM_MODEL_NULL, model);
                Model = model;
                m_picturename = string.Empty;
                // The manager must be stored before ReloadViewModel, which reads its
                // LayoutManager.
                m_csPropManager = csPropManager;
                
                // Takes the picture from the currently active layout, not from any layout tied to
                // this model.
                ReloadViewModel();
            }
            catch (Exception e)
            {
                /* když vznikla chyba v builderu tak nejsou dostupné LanguageManagery */
                /* moc si nedovedu představit obecně jak na takovéto problémy reagovat, nicméně důležité je aby se uživatel 
                 * o chybě dozvěděl a poslal ho ideálně rovnou pryč z programu na nějaké převodní okno. Pokud by ty controly nebyly 
                 * tak by různé rozhraní hlásilo chybu v každém controlu + akorát timeout
                */
                Application.Current.Properties["AplicationStartException"] = e;

                // Depends on diaSer being non-null; otherwise the handler itself throws.
                m_dialogService.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public IXEP_ShearReinforcementLayoutData Model { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string PictureName { get { return m_picturename; } }

        #endregion


        #region Methods
        private void UpdateViewModel()
        {
            var layout = m_csPropManager.LayoutManager.ActiveLayout;
            if (layout == null)
            {
                // No notification is raised here, so a bound view keeps whatever picture it showed
                // before.
                m_picturename = string.Empty;
            }
            else
            {
                var iconData = FindIconData(layout.Key);
                // An empty string, not null, means there is no icon for this key.
                m_picturename = iconData == null ? 
                        string.Empty : iconData.IconPath;
                // Raised on every update that has an active layout, even when the value stays the
                // same.
                RaisePropertyChanged(c_pnPictureName);
            }
        }

        /// <summary>
        /// metoda najde položku v Model.IconsData  jejíž klíč odpovídá argumentu key předaného metodě.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private IXEP_IconData FindIconData(IXEP_LayoutKey key)
        {
            // The first icon matching member type and orientation is used; any later duplicates
            // are never reached.
            return Model.IconsData.Items.Values.Where(
                i => i.MemberType == key.MemberType && i.Orientation.IsSame(key.CssOrientation)).FirstOrDefault();
        }

        #endregion

        #region private methods

        /// <summary>
        /// po založení modelu v kontruktoru načteme data do VM
        /// </summary>
        private void ReloadViewModel()
        {
            UpdateViewModel();
        }
        #endregion
    }
}
