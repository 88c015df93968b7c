/*
 * Holds one section's numeric ID as a bindable item; the EMD manipulating view model builds its
 * section list from these and matches the selection by comparing this ID with the input setting's
 * SectionID.
 */
namespace XEP_SectionCheck.ViewModel.Modification
{
    using PrideLor.PropertySupport;
    using XEP_Prism.Infrastructure;

    /// <summary>
    /// Emd section view model class
    /// </summary>
    public class XEP_EmdSectionViewModel : XEP_ObservableObject
    {
        #region PrivateProp

        private long m_ID;

        #endregion

        #region PubProp

        public long ID
        {
            get { return m_ID; }
            // Passes an empty change callback, so unlike SelectedItem in the manipulating view
            // model, changing the ID sets off no follow-up work.
            set { SetMember(ref value, ref m_ID, m_ID == value, null, () => { }, XEP_PropertySupport.ExtractPropertyName(() => ID)); }
        }

        #endregion

        #region Constructor

        public XEP_EmdSectionViewModel()
        {
            this.m_ID = 0;
        }

        #endregion
    }
}
