using Microsoft.Win32;
using System;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.WindowsRegistry
{
    /// <summary>
    /// The contract of <see cref="WindowsRegistryService"/>.
    /// </summary>
    public interface IWindowsRegistryService
    {
        string? GetStringValue(WindowsRegistryStore store, string path, string key);
    }
}
