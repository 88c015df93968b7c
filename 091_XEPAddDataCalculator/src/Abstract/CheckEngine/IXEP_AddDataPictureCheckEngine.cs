using GalnoNo.Abstract.Results;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_AddDataPictureCheckEngine
    {
        /// <summary>
        /// Runs the picture checks for the command context.
        /// </summary>
        IXEP_AddDataResultRepository Run(XEP_AddDataCalculator.Abstract.AppRun.IXEP_AppCommandContext context);
    }
}
