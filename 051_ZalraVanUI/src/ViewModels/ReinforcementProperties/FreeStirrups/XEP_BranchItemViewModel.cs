/*
 * Represents one corner point of a stirrup branch polygon as an editable row, identified by its
 * index in the polygon. It wraps a placeholder XEP_NotNeededModel and writes nothing to any model
 * itself. The owner fills it through PrepareData and receives each position edit through the
 * callback given there, which gets the whole row and applies the change to the branch.
 */
using System;
using PrideLor.Exceptions;
using PrideLor.Services;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups
{
    public class XEP_BranchItemViewModel : XEP_CollectionItemViewModel<XEP_NotNeededModel>
    {
        #region Fields

        private int m_ID;
        private string m_nameID;
        private double m_positionY;
        private double m_positionZ;
        private Action<XEP_BranchItemViewModel> m_pointPositionChangeCallBack;

        private const string c_pnNameID = nameof(NameID);
        private const string c_pnPositionY = nameof(PositionY);
        private const string c_pnPositionZ = nameof(PositionZ);

        #endregion Fields

        #region Constructors

        public XEP_BranchItemViewModel(IXEP_DialogService diaSer) : base("AplicationStartException", new XEP_NotNeededModel(), diaSer)
        {
            try
            {
                // ID stays -1 until PrepareData assigns the point index.
                m_ID = -1;
                m_nameID = "";
                m_positionY = 0;
                m_positionZ = 0;
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                return;
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The fields are set directly, so loading values does not trigger the position callback.
        /// ReloadItem comes last, once the values it shows are in place.
        /// </summary>
        public void PrepareData(int index, string nameID, double posY, double posZ,
            Action<XEP_BranchItemViewModel> posChangeCallBack)
        {
            m_ID = index;
            m_nameID = nameID;
            m_positionY = posY;
            m_positionZ = posZ;
            m_pointPositionChangeCallBack = posChangeCallBack;

            ReloadItem();
        }

        #endregion Methods

        #region Properties

        public int ID => m_ID;

        public string NameID => m_nameID;

        public double PositionY
        {
            get { return m_positionY; }
            set
            {
                SetMember(ref value, ref m_positionY, m_positionY == value, null, SetPropertyCallBack, c_pnPositionY);
            }
        }

        public double PositionZ
        {
            get { return m_positionZ; }
            set
            {
                SetMember(ref value, ref m_positionZ, m_positionZ == value, null, SetPropertyCallBack, c_pnPositionZ);
            }
        }

        #endregion Properties

        #region Overrides

        /// <summary>
        /// The values live only in the fields, so refreshing means raising the notifications again.
        /// ID gets no notification because only PrepareData changes it.
        /// </summary>
        public override void UpdateViewModelItem()
        {
            RaisePropertyChanged(c_pnNameID);
            RaisePropertyChanged(c_pnPositionY);
            RaisePropertyChanged(c_pnPositionZ);
        }

        #endregion Overrides

        /// <summary>
        /// The row itself is passed so the owner can read ID and the new positions. Without a
        /// callback, nothing outside this row learns of the edit.
        /// </summary>
        private void SetPropertyCallBack()
        {
            if (m_pointPositionChangeCallBack != null)
                m_pointPositionChangeCallBack(this);
        }
    }
}
