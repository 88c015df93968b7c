/*
 * Reads a string value from the current-user or local-machine registry hive.
 */
using Microsoft.Win32;
using System;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils.WindowsRegistry
{
    public sealed class WindowsRegistryService : IWindowsRegistryService
    {
        public string? GetStringValue(WindowsRegistryStore store, string path, string key)
        {
            var windowsKey = GetRootKeyForStore(store);
            // OpenSubKey with one argument opens the subkey read-only; a missing subkey yields
            // null rather than an error.
            var localKey = windowsKey.OpenSubKey(path);
            if (localKey == null)
            {
                return null;
            }

            var value = localKey.GetValue(key);
            // Missing values and values of non-string kinds both give null.
            return value as string is not null ? (string)value : null;
        }

        private RegistryKey GetRootKeyForStore(WindowsRegistryStore store)
        {
            switch (store)
            {
                case WindowsRegistryStore.CurrentUser:
                    return Registry.CurrentUser;
                case WindowsRegistryStore.LocalMachine:
                    return Registry.LocalMachine;
                default:
                    // Any other store value is refused with NotSupportedException.
                    throw new NotSupportedException($"The requested registry store '{store}' is not supported at this time.");
            }
        }
    }
}
