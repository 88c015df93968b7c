/*
 * Carries the dialog service and application info passed to its constructor and exposes both
 * read-only, as the start context the container hands out for IXEP_AppStartContext.
 */
using PrideLor.Info;
using PrideLor.Services;
using IxleRio.Abstract;

namespace IxleRio.Concrete
{
    public class OBVOLOR_AppStartContext : IXEP_AppStartContext
    {
        public OBVOLOR_AppStartContext(IXEP_DialogService dialogService, IXEP_AplicationInfo appInfo)
        {
            DialogService = dialogService;
            AppInfo = appInfo;
        }

        #region IXEP_AppStartContext

        public IXEP_DialogService DialogService { get; private set; }

        public IXEP_AplicationInfo AppInfo { get; private set; }

        #endregion
    }
}
