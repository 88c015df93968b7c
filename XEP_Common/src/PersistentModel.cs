using System.Globalization;
using XEP_Interfaces;

namespace XEP_Common
{
    /// <summary>
    /// A view model whose user values are kept in the user settings under its own class name.
    /// The constructor reads them through InitializeUserSettings, before the derived constructor runs.
    /// </summary>
    public abstract class PersistentModel : NotifyPropertyChangedImpl
    {
        private readonly XEP_IUserSettings m_userSettings;

        protected PersistentModel(XEP_IUserSettings userSettings)
        {
            m_userSettings = userSettings;
            if (m_userSettings != null)
            {
                m_userSettings.ClassName = GetType().Name;
            }
            InitializeUserSettings();
        }

        /// <summary>
        /// Reads the stored values; false when they could not be read.
        /// </summary>
        protected abstract bool InitializeUserSettings();

        protected string GetUserValue(string key, string defaultValue)
        {
            return m_userSettings == null ? defaultValue : m_userSettings.Get(key, defaultValue);
        }

        /// <summary>
        /// Stores the value as text in the current culture, the form GetUserValue's callers parse.
        /// </summary>
        protected bool SetUserValue(string key, object value)
        {
            return m_userSettings != null && m_userSettings.Add(key, System.Convert.ToString(value, CultureInfo.CurrentCulture));
        }
    }
}
