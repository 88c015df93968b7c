using System;

namespace IxleRio.Abstract
{
    /// <summary>
    /// Hilfs Methoden für Booststrapper welche EMD realoden müssen
    /// </summary>
    public interface IXEP_BootstrapperReloadHelp:IXEP_BootstrapperBase
    {
        /// <summary>
        /// ReloadEMD
        /// </summary>
        void ReloadEmd(Action reloadEvent);
    }
}
