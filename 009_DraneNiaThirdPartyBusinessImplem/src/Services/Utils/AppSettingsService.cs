/*
 * Reads application settings through ConfigurationManager.AppSettings. GetKey returns null for a
 * missing key. IsEnabled turns a value into a flag and defaults to false.
 */
namespace DraneNia.ThirdParty.Business.Implementation.Services.Utils
{
    using System.Configuration;

    internal sealed class AppSettingsService : IAppSettingsService
    {
        /// <summary>
        /// Returns false for a missing, blank or unparsable value. bool.TryParse ignores case, so
        /// "TRUE" gives true, while "1" or "yes" give false.
        /// </summary>
        public bool IsEnabled(string key)
        {
            var value = this.GetKey(key);
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            if (bool.TryParse(value, out var result))
            {
                return result;
            }

            return false;
        }

        public bool HasKeys()
        {
            return ConfigurationManager.AppSettings.HasKeys();
        }
        /// <summary>
        /// A key that is present but has an empty value still counts as present, because only null
        /// is tested.
        /// </summary>
        public bool HasKey(string key)
        {
            return ConfigurationManager.AppSettings[key] != null;
        }

        public string GetKey(string key)
        {
            if (!this.HasKey(key))
            {
                return null;
            }

            return ConfigurationManager.AppSettings[key];
        }
    }
}
