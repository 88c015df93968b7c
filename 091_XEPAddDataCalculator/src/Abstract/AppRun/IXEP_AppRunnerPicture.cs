/*
 * Marker contract for the picture runner; adds nothing to IXEP_AppRunnerBase.
 */
namespace XEP_AddDataCalculator.Abstract.AppRun
{
    public interface IXEP_AppRunnerPicture : IXEP_AppRunnerBase
    {
    }
}
