/*
 * Base shared by the window and pure message communicators. It resolves an IXEP_CommunicatorHelp
 * and forwards window procedure calls to it. The helper receives a logging callback that routes
 * into this class's logger and a factory that resolves message handling contexts. Subclasses then
 * only add contexts and handlers to m_communicator.
 */
using System;
using NorsaRio.Abstract.Communication;
using NorsaRio.Concrete.Communication;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using Microsoft.Practices.Prism.Logging;
using Unity;
using Unity.Resolution;

namespace XEP_SectionCheckEsaCommunication.Concrete.EsaCommunication
{
    public class XEP_SectionCheckEsaCommunicatorBase
    {
        #region Public Fields

        /// <summary>
        /// These are parameter names for Unity's ParameterOverride. They must match the constructor
        /// parameter names of the resolved helper type, or the override does not take effect.
        /// </summary>
        public const string c_cpLogger = "logger";
        public const string c_cpCommunicatorRes = "communicatorRes";
        public const string c_cpContextRes = "contextRes";
        #endregion Public Fields

        #region Private Fields

        private readonly ILoggerFacade m_logger;

        #endregion Private Fields

        #region Protected Fields

        /// <summary>
        /// Holds the registered handling contexts and dispatches window messages. Subclasses add
        /// their contexts to it.
        /// </summary>
        protected readonly IXEP_CommunicatorHelp m_communicator;

        #endregion Protected Fields

        #region Public Constructors

        public XEP_SectionCheckEsaCommunicatorBase(ILoggerFacade logger,
            IXEP_Resolver<IXEP_MessageHandlingContext> contextRes,
            IXEP_Resolver<IXEP_CommunicatorHelp> communicatorRes)
        {
            m_logger = logger;
            // The lambda defers to WriteLog, so the helper's log lines go to the injected logger.
            // contextRes.Resolve is passed as the factory the helper calls to obtain contexts.
            m_communicator = communicatorRes
                .Resolve(new ParameterOverride(c_cpLogger, new OBVOLOR_CommunicatorHelp.Logger((item) => WriteLog(item)))
                       , new ParameterOverride(c_cpContextRes, new OBVOLOR_CommunicatorHelp.ContextMaker(contextRes.Resolve)) );
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Virtual so the window communicator can skip dispatch while no window is attached.
        /// Whether handled gets set is up to the helper.
        /// </summary>
        public virtual IntPtr WndProcBase(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return m_communicator.WndProcBase(hwnd, msg, wParam, lParam, ref handled);
        }

        #endregion Public Methods

        #region Protected Methods

        protected void WriteLog(string log)
        {
            m_logger.Log(log);
        }
        #endregion Protected Methods
    }
}
