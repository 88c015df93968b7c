using System;
using System.Reflection;

namespace GarveNor.IOC
{
    /// <summary>
    /// Holds the bootstrapper found in each scanned assembly.
    /// </summary>
    public interface IBootstrapperOrchestrator : IDisposable
    {
        IBootstrapper GetBootstrapper(Assembly asm);

        IBootstrapper GetBootstrapper(string assemblyName);
    }
}
