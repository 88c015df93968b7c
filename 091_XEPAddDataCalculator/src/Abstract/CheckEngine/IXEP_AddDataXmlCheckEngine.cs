using GalnoNo.Abstract.Results;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_AddDataXmlCheckEngine
    {
        /// <summary>
        /// Runs the XML checks for the command context.
        /// </summary>
        IXEP_AddDataResultRepository Run(XEP_AddDataCalculator.Abstract.AppRun.IXEP_AppCommandContext context);
    }
}
