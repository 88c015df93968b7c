/*
 * Holds the main window's state: whether the EMD manipulating region is shown, which happens only
 * in debug runs, and the add-data name read from the input service. The name is read at
 * construction and again on every non-null reload event, after which a reloaded event is published
 * so later listeners know the refresh is done.
 */
namespace XEP_SectionCheck.Views.MainView
{
    using System.Diagnostics;
    using PrideLor.Info;
    using XEP_Prism.Infrastructure;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheck.Events;
    using XEP_SectionCheckInterfaces.Events;
    using XEP_SectionCheckInterfaces.Input;

    /// <summary>
    /// MainView view model class
    /// </summary>
    public class XEP_MainViewModel : XEP_ObservableObject
    {
        #region PrivateProp

        private readonly IXEP_AplicationInfo m_aplicationInfo;

        /// <summary>
        /// Fixed at construction from IsDebugRun; the property has no setter and never raises a
        /// change notification.
        /// </summary>
        private readonly bool m_isEmdManipulatingRegionVisible;
        private string m_addDataName;

        // inputs
        private readonly IMelveLor m_inputService;

        // subscribe
        private readonly XEP_ReloadEmdDataEvent m_subReloadEmd;

        // publish
        private readonly XEP_ReloadedEmdDataEvent m_pubRealoadedEmd;

        #endregion

        #region PubProp

        public bool IsEmdManipulatingRegionVisible { get { return m_isEmdManipulatingRegionVisible; } }

        public string AddDataName
        {
            get { return m_addDataName; }
            set
            {
                // Uses a literal property name rather than the expression helper used elsewhere,
                // so renaming the property means updating this string.
                SetMember(ref value, ref m_addDataName, m_addDataName == value, "AddDataName");
            }
        }
        #endregion

        #region Constructor

        public XEP_MainViewModel(IXEP_AplicationInfo appInfo, IMelveLor inputService, IXEP_EventResolver<XEP_ReloadEmdDataEvent> resolverReloadEmd, IXEP_EventResolver<XEP_ReloadedEmdDataEvent> resolverReloadedEmd)
        {
            m_inputService = inputService;
            m_aplicationInfo = appInfo;
            m_isEmdManipulatingRegionVisible = this.m_aplicationInfo.IsDebugRun;

            m_subReloadEmd = resolverReloadEmd.Resolve();
            m_pubRealoadedEmd = resolverReloadedEmd.Resolve();

            m_addDataName = string.Empty;

            // Runs before the subscription so the name is filled even if no reload event ever
            // arrives.
            ReloadEmd();

            m_subReloadEmd.Subscribe((payLoad) =>
            {
                Trace.WriteLine("Emd reload message subscribed !");
                // A null payload is only traced; neither a reload nor the reloaded event follows.
                if (payLoad != null)
                {
                    ReloadEmd();

                    m_pubRealoadedEmd.Publish(new XEP_ReloadedEmdDataPayLoad());
                }
            });
        }

        #endregion

        #region PrivateMethod

        private void ReloadEmd()
        {
            AddDataName = m_inputService.AddDataSetting.AddDataName;
        }

        #endregion
    }
}
