/*
 * Calculation runner for XML output: it runs the XML check engine on the context, writes the
 * returned results to the configured results file and returns the engine's command result.
 */
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using GalnoNo.Abstract.Input;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Concrete.AppRun
{
    public class XEP_XmlResultRunner : XEP_RunnerBase, IXEP_AppRunnerXml
    {
        #region Private Fields

        private readonly IXEP_AddDataXmlCheckEngine m_checkEngine;

        #endregion Private Fields

        #region Public Constructors

        public XEP_XmlResultRunner(
            IXEP_AddDataXmlCheckEngine checkEngine,
            IGalnoNo inputService
            ):base(inputService)
        {
            m_checkEngine = checkEngine;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override XEP_eAppCommandResults Calculate(XEP_eOutPutType outType, IXEP_AppCommandContext context)
        {
            var res = m_checkEngine.Run(context);
            // The results file is written before the command result is handed back to the caller.
            res.Write(m_inputService.AddDataRepositorySetting.ResultsFilePath);
            return res.CommandResult;
        }

        #endregion Protected Methods
    }
}
