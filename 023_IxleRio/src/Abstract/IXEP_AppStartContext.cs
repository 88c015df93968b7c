using PrideLor.Info;
using PrideLor.Services;

namespace IxleRio.Abstract
{
    /// <summary>
    /// Bundles the dialog service and application info handed back once start-up has finished, so
    /// callers need not resolve them from the container.
    /// </summary>
    public interface IXEP_AppStartContext
    {
        /// <summary>
        /// Wert des Property DialogService
        /// </summary>
        IXEP_DialogService DialogService { get; }

        /// <summary>
        /// Wert des Property AppInfo
        /// </summary>
        IXEP_AplicationInfo AppInfo { get; }
    }
}
