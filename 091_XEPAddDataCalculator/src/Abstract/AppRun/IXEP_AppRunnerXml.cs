/*
 * Marker contract for the XML runner; adds nothing to IXEP_AppRunnerBase.
 */
namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_AppRunnerXml : IXEP_AppRunnerBase
    {
    }
}
