/*
 * Prism module that registers the communication types in the Unity container. It registers the
 * helper, activity watcher and message handling context implementations first, then the two
 * message communicators and the publisher. Last comes the top-level communicator as a singleton,
 * so every resolve returns the instance the host attaches the window to and calls WindowLoaded on.
 * Initialize only performs this registration.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_Prism.Implementation;
using NorsaRio.Abstract.Activity;
using NorsaRio.Abstract.Communication;
using NorsaRio.Concrete.Activity;
using NorsaRio.Concrete.Communication;
using XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication;
using XEP_SectionCheckEsaCommunication.Abstract.PostMessageEsa;
using XEP_SectionCheckEsaCommunication.Concrete.EsaCommunication;
using XEP_SectionCheckEsaCommunication.Concrete.PostMessageEsa;

namespace XEP_SectionCheckEsaCommunication.Module
{
    [Module(ModuleName = "XEP_SectionCheckEsaCommunicationModule")]
    public class XEP_SectionCheckEsaCommunicationModule : XEP_Module
    {
        #region Public Constructors

        public XEP_SectionCheckEsaCommunicationModule(IUnityContainer container) : base(container)
        {
           
        }

        #endregion Public Constructors

        #region Public Methods

        public override void InitializeOnlyTypes()
        {
            RegisterType <IXEP_CommunicatorHelp, OBVOLOR_CommunicatorHelp>();
            RegisterType<IXEP_ProcessActivityWatcher, OBVOLOR_ProcessActivityWatcher>();
            RegisterType<IXEP_MessageHandlingContext, OBVOLOR_MessageHandlingContext>();

            RegisterType<IXEP_SectionCheckEsaWindowMessageCommunicator, XEP_SectionCheckEsaWindowMessageCommunicator>();
            RegisterType<IXEP_SectionCheckEsaPureMessageCommunicator, XEP_SectionCheckEsaPureMessageCommunicator>();
            RegisterType<IXEP_Message2EsaPublisher, XEP_Message2EsaPublisher>();

            // As a singleton, the application has one top-level communicator holding one window
            // communicator and one pure communicator. Handlers set through it therefore act on the
            // same communicators that WindowLoaded hooks.
            RegisterSingleton<IXEP_SectionCheckEsaCommunicator, XEP_SectionCheckEsaCommunicator>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }

        #endregion Public Methods
    }
}
