using System;
using XEP_SectionCheckInterfaces.Input;

namespace IxleRio.Abstract
{
    /// <summary>
    /// Hilfsmethoden für die Booststrapper
    /// </summary>
    public interface IXEP_BootstrapperHelp : IXEP_BootstrapperBase
    {
        /// <summary>
        /// Create Shell with PRISM
        /// </summary>
        void CreateShell(Action<IMelveLor> runSplashScreen);
    }
}
