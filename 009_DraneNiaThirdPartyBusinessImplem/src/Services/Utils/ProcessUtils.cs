/*
 * Reports whether a Process is still running and kills it only if so. Null, exited, or unqueryable
 * processes all count as not running.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System;
    using System.Diagnostics;

    [Obsolete("Merged with IProcessService")]
    internal sealed class ProcessUtils : IProcessUtils
    {
        public bool IsExecutingProcessWorking(Process thirdPartyProcess)
        {
            try
            {
                // HasExited throws InvalidOperationException when no process is associated with
                // the object. The catch below turns that case into false as well.
                if (thirdPartyProcess == null || thirdPartyProcess.HasExited)
                {
                    return false;
                }

                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        public void KillWorkingProcess(Process thirdPartyProcess)
        {
            if (this.IsExecutingProcessWorking(thirdPartyProcess))
            {
                // Kill is reached only after the running check succeeds, so a null or exited
                // process is left alone.
                thirdPartyProcess?.Kill();
            }
        }
    }
}
