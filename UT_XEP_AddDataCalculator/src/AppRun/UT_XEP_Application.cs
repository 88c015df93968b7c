using Microsoft.Practices.Prism.Logging;
using Moq;

namespace UT_XEP_AddDataCalculator.AppRun
{
    /// <summary>
    /// Shared pieces of the add-data calculator's unit and integration tests.
    /// </summary>
    public static class UT_XEP_Application
    {
        /// <summary>
        /// A logger that accepts and drops every message.
        /// </summary>
        public static Mock<ILoggerFacade> MockLogger()
        {
            return new Mock<ILoggerFacade>();
        }
    }
}
