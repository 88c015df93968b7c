/*
 * Shared entry point for result runners. RunCommand passes the context to CheckNull, maps the
 * three calculate commands to Brief, Standard or Detailed output and hands that type to the
 * subclass's Calculate. Any other command type is sent to XEP_Exceptions.Throw with an
 * ArgumentException.
 */
using XEP_AddDataCalculator.Abstract.AppRun;
using GalnoNo.Abstract.Input;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Exceptions;

namespace XEP_AddDataCalculator.Concrete.AppRun
{
    public abstract class XEP_RunnerBase : IXEP_AppRunnerXml, IXEP_AppRunnerBase
    {
        /// <summary>
        /// Available to subclasses for settings such as the results file path.
        /// </summary>
        protected readonly IGalnoNo m_inputService;

        public XEP_RunnerBase(IGalnoNo inputService)
        {
            XEP_Exceptions.CheckNull<System.ArgumentException>(inputService);
            m_inputService = inputService;
        }

        public XEP_eAppCommandResults RunCommand(IXEP_AppCommandContext context) 
        {
            XEP_Exceptions.CheckNull<System.ArgumentNullException>(context);

            switch (context.CommandType) 
            {
                case XEP_eAppCommands.e_CALCULATE_BRIEF:
                    return Calculate(XEP_eOutPutType.Brief, context);
                case XEP_eAppCommands.e_CALCULATE_STANDARD:
                    return Calculate(XEP_eOutPutType.Standard, context);
                case XEP_eAppCommands.e_CALCULATE_DETAILED:
                    return Calculate(XEP_eOutPutType.Detailed, context);
                // XEP_Application answers kill, report-info and invalid commands itself, so only
                // calculate commands reach this switch from there.
                default:
                    XEP_Exceptions.Throw<System.ArgumentException>(Language.INVALID_ARGUMENT);
                    return XEP_eAppCommandResults.E_GeneralError;
            }
        }

        protected abstract XEP_eAppCommandResults Calculate(XEP_eOutPutType outType, IXEP_AppCommandContext context);
    }
}
