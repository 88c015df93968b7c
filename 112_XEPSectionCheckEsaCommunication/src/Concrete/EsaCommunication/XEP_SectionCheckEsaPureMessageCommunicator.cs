/*
 * Handles pure messages, which are identified by a fixed list of names rather than by a system
 * message. The constructor registers a context for each name in s_PureMessageHandlers with no
 * handler. SetPureMessageHandler later supplies the Action for one of those names. Window
 * procedure calls reach the helper through the inherited WndProcBase.
 */
using System;
using System.Linq;
using PrideLor.Exceptions;
using PrideLor.ResTrans;
using NorsaRio.Abstract.Communication;
using NorsaRio.Concrete.Communication;
using XEP_Prism.Extension;
using XEP_Prism.Interfaces;
using XEP_SectionCheckEsaCommunication.Abstract.EsaCommunication;
using XEP_SectionCheckEsaCommunication.Infrastructure;
using XEP_SectionCheckEsaCommunication.ResTrans;
using Microsoft.Practices.Prism.Logging;

namespace XEP_SectionCheckEsaCommunication.Concrete.EsaCommunication
{
    /// <summary>
    /// For MFC communication, all non-windows messages would be pure messages.
    /// https://docs.microsoft.com/en-us/windows/desktop/WinMsg/about-messages-and-message-queues#system-defined-messages
    /// </summary>
    public class XEP_SectionCheckEsaPureMessageCommunicator : XEP_SectionCheckEsaCommunicatorBase, IXEP_SectionCheckEsaPureMessageCommunicator
    {
        #region Public Constructors

        public XEP_SectionCheckEsaPureMessageCommunicator(ILoggerFacade logger,
            IXEP_Resolver<IXEP_MessageHandlingContext> contextRes,
            IXEP_Resolver<IXEP_CommunicatorHelp> communicatorRes)
            : base(logger, contextRes, communicatorRes)
        {
            // Every listed name is registered up front, so only names in the list at construction
            // can later get a handler. The first null leaves the context without a window-message
            // handler, unlike the change-owner registration, which passes one.
            foreach (var handlerName in XEP_SectionCheckEsaPureMessageHandlerNames.s_PureMessageHandlers)
            {
                m_communicator.AddMessageHandlingContext(handlerName, null, null);
            }
        }
        #endregion Public Constructors

        #region Public Methods

        public void SetPureMessageHandler(string handlerName, Action handler)
        {
            // Throws ArgumentException for a null handler, then for a name outside
            // s_PureMessageHandlers. For example, c_reloadEmd passes, while any unlisted string is
            // rejected before it reaches the helper.
            XEP_Exceptions.CheckNull<ArgumentException>(PrideLor.ResTrans.Language.ARGUMENT_IS_NULL, handler);
            XEP_Exceptions.CheckBool<ArgumentException>(XEP_SectionCheckEsaCommunication.ResTrans.Language.INVALID_PURE_MESSAGE_HANDLER_NAME,
                !XEP_SectionCheckEsaPureMessageHandlerNames.s_PureMessageHandlers.Contains(handlerName));

            m_communicator.SetPureMessageHandler(handlerName, handler);
        }
        #endregion Public Methods
    }
}
