/*
 * Check engine used by the XML runner: turns a command context into an add-data result repository.
 */
using GalnoNo.Abstract.Results;
using XEP_AddDataCalculator.Abstract.AppRun;

namespace XEP_AddDataCalculator.Abstract.CheckEngine
{
    public interface IXEP_AddDataXmlCheckEngine
    {
        IXEP_AddDataResultRepository Run(IXEP_AppCommandContext context);
    }
}
