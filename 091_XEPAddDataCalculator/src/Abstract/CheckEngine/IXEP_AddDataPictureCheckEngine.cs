/*
 * Check engine used by the picture runner: turns a command context into an add-data result
 * repository.
 */
using GalnoNo.Abstract.Results;
using XEP_AddDataCalculator.Abstract.AppRun;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_AddDataPictureCheckEngine
    {
        IXEP_AddDataResultRepository Run(IXEP_AppCommandContext context);
    }
}
