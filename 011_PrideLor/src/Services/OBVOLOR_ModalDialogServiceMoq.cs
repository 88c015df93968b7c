using System;
using System.Collections.Generic;
using System.Text;
using PrideLor.Exceptions;

namespace PrideLor.Services
{
    /// <summary>
    /// Only for testing. It does not show anything. It just collects messages and errors
    /// </summary>
    public class OBVOLOR_ModalDialogServiceMoq : OBVOLOR_ModalDialogService
    {
        #region Fields
        /// <summary>
        /// Entries are never removed. Erros and Messages return these live lists, so tests see
        /// every call made on this instance.
        /// </summary>
        readonly List<string> m_erros = new List<string>();
        readonly List<string> m_messages = new List<string>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// Messages collector
        /// </summary>
        public List<string> Messages { get { return m_messages; } }

        /// <summary>
        /// Errors collector
        /// </summary>
        public List<string> Erros { get { return m_erros; } }
        #endregion Properties

        #region Methods

        #region Construction
        /// <summary>
        /// Only for testing. It does not show anything. It just collects messages and errors
        /// </summary>
        public OBVOLOR_ModalDialogServiceMoq() { }
        #endregion Construction

        /// <summary>
        /// The message is stored verbatim, and the image is ignored.
        /// </summary>
        public override XEP_eDialogResponse ShowException(string message, OBVOLOR_eDialogImage image = OBVOLOR_eDialogImage.Error)
        {
            m_erros.Add(message);

            return XEP_eDialogResponse.OK;
        }

        /// <summary>
        /// The default here is eBrief, but calls through the base type or an interface bind that
        /// type's default instead.
        /// </summary>
        public override XEP_eDialogResponse ShowException(Exception ex, OBVOLOR_eExceptionDegree degree = OBVOLOR_eExceptionDegree.eBrief)
        {
            StringBuilder builder = PrepareBuilder(ex, degree);

            m_erros.Add(builder.ToString());

            return XEP_eDialogResponse.OK;
        }

        /// <summary>
        /// Always answers OK whatever buttons are requested. In tests, code that branches on Yes,
        /// No or Cancel only ever sees OK.
        /// </summary>
        public override XEP_eDialogResponse ShowMessage(string message, string caption, OBVOLOR_eDialogButton button, OBVOLOR_eDialogImage image)
        {
            m_messages.Add(message);

            return XEP_eDialogResponse.OK;
        }
        #endregion Methods
    }
}
