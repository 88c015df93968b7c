using System;
using System.Linq;
using System.Windows;
using PrideLor.Services;
using ZalraVan.UI.ResTrans;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Shared;
using PrideLor.Exceptions;
using XEP_Prism.Infrastructure;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties
{
    /// <summary>
    /// 
    /// </summary>
    public class XEP_LongReinfLayoutViewModel : XEP_ObservableObject
    {
        #region Fields

        /// <summary>
        /// 
        /// </summary>
        private readonly IXEP_DialogService m_dialogService;

        /// <summary>
        /// 
        /// </summary>
        private readonly IZalraVanPropertiesManager m_manager;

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
        public XEP_LongReinfLayoutViewModel(IXEP_DialogService diaSer, IZalraVanPropertiesManager manager,
            IXEP_LongitudinalLayoutData model)
        {
            // Any failure here, including a null model, is caught below and reported as fatal
            // instead of being thrown to the caller, so the object can survive with unset fields.
            try
            {
                // The dialog service is stored before the null check, so the catch block can
                // report a null model; the manager is not stored then.
                m_dialogService = diaSer;
                XEP_Exceptions.CheckNull<ArgumentException>(Language.LONG_REINF_LAYOUT_VM_MODEL_NULL, model);
                Model = model;
                // Starts empty so PictureName is never null, even if no matching icon is found
                // later.
                m_picturename = string.Empty;
                m_manager = manager;

                // Must run after Model and m_manager are set, because the lookup reads both.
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

                // If diaSer was null, this call throws from inside the catch block.
                m_dialogService.ShowException(e, OBVOLOR_eExceptionDegree.eFull);
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public IXEP_LongitudinalLayoutData Model { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public string PictureName { get { return m_picturename; } }

        #endregion


        #region Methods

        /// <summary>
        /// 
        /// </summary>
        private void UpdateViewModel()
        {
            // Only the active layout decides the picture, so the same icon is shown for every
            // model that shares its key.
            var layout = m_manager.LayoutManager.ActiveLayout;
            if (layout == null)
            {
                // No change notification is raised on this path, so a view that already shows an
                // earlier picture keeps it until another update.
                m_picturename = string.Empty;
            }
            else
            {
                // The match uses the member type and orientation of the key and nothing else;
                // other parts of the key are ignored.
                var iconData = FindIconData(layout.Key);
                m_picturename = iconData == null ?
                        string.Empty : iconData.IconPath;
                // Raised even when the path has not changed, so bindings always refresh after an
                // update with an active layout.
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
            // When several icons match, the first in the dictionary's enumeration order wins, and
            // that order is not guaranteed to be stable.
            return Model.IconsData.Items.Values.Where(i => i.MemberType == key.MemberType && i.Orientation.IsSame(key.CssOrientation)).FirstOrDefault();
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
