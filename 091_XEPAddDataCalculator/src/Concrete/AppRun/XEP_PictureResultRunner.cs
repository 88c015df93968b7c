/*
 * Calculation runner for picture output. The base class picks the output type from the command,
 * and this class passes it to the output-type selector. It then runs the picture check engine on
 * the context, writes the results to the configured results file and returns the engine's command
 * result.
 */
using XEP_AddDataCalculator.Abstract.AppRun;
using XEP_AddDataCalculator.Abstract.CheckEngine;
using XEP_AddDataCalculator.Abstract.Sdf;
using GalnoNo.Abstract.Input;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace XEP_AddDataCalculator.Concrete.AppRun
{
    public class XEP_PictureResultRunner : XEP_RunnerBase, IXEP_AppRunnerPicture
    {
        #region Private Fields

        private readonly IXEP_AddDataPictureCheckEngine m_checkEngine;
        private readonly IXEP_OutPutTypeSelector m_outPutSelector;

        #endregion Private Fields

        #region Public Constructors

        public XEP_PictureResultRunner(
            IGalnoNo inputService,
            IXEP_AddDataPictureCheckEngine checkEngine,
            IXEP_OutPutTypeSelector outPutSelector):base(inputService)
        {
            m_outPutSelector = outPutSelector;
            m_checkEngine = checkEngine;
        }

        #endregion Public Constructors

        #region Protected Methods

        protected override XEP_eAppCommandResults Calculate(XEP_eOutPutType outType, IXEP_AppCommandContext context)
        {
            // The selector is set before the engine runs, so the run sees the requested Brief,
            // Standard or Detailed type.
            m_outPutSelector.Select(outType);
            var res = m_checkEngine.Run(context);
            res.Write(m_inputService.AddDataRepositorySetting.ResultsFilePath);
            return res.CommandResult;
        }

        #endregion Protected Methods
    }
}
