using System;

namespace GarveNor.IOC
{
    /// <summary>
    /// Resolves services inside one container scope; disposing it ends the scope.
    /// </summary>
    public interface IScopedServiceProvider : IServiceProvider, IDisposable
    {
        T GetService<T>() where T : class;
    }
}
