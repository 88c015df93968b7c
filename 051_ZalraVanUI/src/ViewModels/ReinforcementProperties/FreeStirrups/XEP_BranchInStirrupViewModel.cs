/*
 * Wraps one stirrup branch as a table row in which only the detailing flag can be edited.
 * UpdateViewModelItem copies Name and IsDetailing from the model, and the IsDetailing setter
 * writes the flag back through SetPropertyCallBack before passing the model to the owner's
 * callback.
 */
using System;
using PrideLor.Exceptions;
using PrideLor.Services;
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using XEP_Prism.ViewModelHelp;

namespace ZalraVan.UI.ViewModels.ReinforcementProperties.FreeStirrups
{
    public class XEP_BranchInStirrupViewModel : XEP_CollectionItemViewModel<IXEP_StirrupBranch>
    {
        #region Fields

        private string m_nameID;
        private bool m_isDetailing;

        private const string c_pnNameID = nameof(NameID);
        private const string c_pnIsDetailing = nameof(IsDetailing);

        #endregion Fields

        #region Constructors

        public XEP_BranchInStirrupViewModel(IXEP_StirrupBranch model, IXEP_DialogService diaSer) : base("AplicationStartException", model, diaSer)
        {
            try
            {
                // Diameter is a plain property set to 0.008 here. It is neither read from nor
                // written to the model, and it raises no change notification.
                Diameter = 0.008;
                m_nameID = "";
                m_isDetailing = false;

                // The defaults are set before ReloadItem so that nothing in this constructor
                // overwrites what the reload brings in.
                ReloadItem();
            }
            catch (Exception ex)
            {
                System.Windows.Application.Current.Properties["AplicationStartException"] = ex;
                m_dialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eFull);
                return;
            }
        }

        #endregion Constructors

        #region Properties

        public double Diameter { get; set; }

        public string NameID => m_nameID;

        public bool IsDetailing
        {
            get { return m_isDetailing; }
            set { SetMember(ref value, ref m_isDetailing, m_isDetailing == value, null, SetPropertyCallBack, c_pnIsDetailing); }
        }

        #endregion Properties

        #region Overrides

        public override void UpdateViewModelItem()
        {
            m_nameID = m_model.Name;
            m_isDetailing = m_model.IsDetailing;

            RaisePropertyChanged(c_pnNameID);
            RaisePropertyChanged(c_pnIsDetailing);
        }

        /// <summary>
        /// Only the detailing flag goes back to the model; the name stays read-only.
        /// </summary>
        protected override void UpdateModelItem()
        {
            m_model.IsDetailing = m_isDetailing;
        }

        /// <summary>
        /// The model is updated before the callback, so the owner receives the new flag.
        /// </summary>
        private void SetPropertyCallBack()
        {
            UpdateModelItem();
            if (m_dataChangeCallBack != null)
                m_dataChangeCallBack(m_model);
        }

        #endregion Overrides
    }
}
