using System;
using System.Linq;
using Microsoft.Win32;

namespace XEP_Common
{
    /// <summary>
    /// Reads one key under HKEY_CURRENT_USER; the key is closed on Dispose.
    /// </summary>
    public class RegistryHelper : IDisposable
    {
        private RegistryKey m_key;

        public bool OpenKey(string path)
        {
            Dispose();
            m_key = Registry.CurrentUser.OpenSubKey(EsaRegistryHelper.Combine(path));
            return m_key != null;
        }

        public object GetValue(string name, object defaultValue)
        {
            return m_key == null ? defaultValue : m_key.GetValue(name, defaultValue);
        }

        public string[] GetSubKeyNames()
        {
            return m_key?.GetSubKeyNames();
        }

        public void Dispose()
        {
            m_key?.Dispose();
            m_key = null;
        }
    }

    /// <summary>
    /// Values under the running host version's key in HKEY_CURRENT_USER, addressed as key,
    /// subkey and value name.
    /// </summary>
    public static class EsaRegistryHelper
    {
        public static string GetRegistryString(string key, string subKey, string valueName, string defaultValue)
        {
            using (var regKey = Registry.CurrentUser.OpenSubKey(VersionPath(key, subKey)))
            {
                return regKey?.GetValue(valueName) is object value ? value.ToString() : defaultValue;
            }
        }

        /// <summary>
        /// The value as an integer; the default when it is missing or not a number.
        /// </summary>
        public static int GetRegistryInt(string key, string subKey, string valueName, int defaultValue)
        {
            return int.TryParse(GetRegistryString(key, subKey, valueName, null), out int value) ? value : defaultValue;
        }

        public static bool SetRegistryString(string key, string subKey, string valueName, string value)
        {
            try
            {
                using (var regKey = Registry.CurrentUser.CreateSubKey(VersionPath(key, subKey)))
                {
                    regKey.SetValue(valueName, value);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the key with all below it; false when it does not exist or cannot be deleted.
        /// </summary>
        public static bool RemoveRegistryKey(string key)
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(VersionPath(key));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string VersionPath(params string[] parts)
        {
            return Combine(new[] { ESADependencies.GetEsaRegKeyCurrentVersion() }.Concat(parts).ToArray());
        }

        /// <summary>
        /// Joins the parts with single backslashes, so "A\" + "B" and "A" + "\B" name the same key.
        /// </summary>
        internal static string Combine(params string[] parts)
        {
            return string.Join(@"\", parts.SelectMany(p => (p ?? string.Empty).Split('\\')).Where(p => p.Length > 0));
        }
    }
}
