/*
 * Applies a language id stored in the registry to the current thread and to WPF. The id becomes a
 * specific culture whose tag sets the thread's culture and UI culture and the default Language of
 * every FrameworkElement. A failed conversion falls back to a fixed default name.
 * GetCurrentCultureInfo resolves the same id without applying it.
 */
using System.Windows;
using System.Windows.Markup;
using System.Threading;
using XEP_Common;
using System.Globalization;

namespace XEP_LanguageInitializer
{
	public class LanguageInitializer
	{
        private static int DEFAULT_LANGUAGE_NUMBER = 9;
        private static string DEFAULT_LANGUAGE_NAME = "en-US";

        public static int GetLanguageNumber(int defaultLang)
        {
            // defaultLang is passed through to the registry helper as its fallback value.
            return EsaRegistryHelper.GetRegistryInt("Settings", "Language", "Actual", defaultLang);
        }

		public static bool SetLanguage(string languageName)
		{
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(languageName);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageName);
                // WPF allows this metadata override only once per type, so a second call throws;
                // the thread cultures above are already changed when false is returned.
                FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            }
            catch
            {
                return false;
            }
			return true;
		}

         public static bool InitLanguage()
         {
            int languageNumber = GetLanguageNumber(DEFAULT_LANGUAGE_NUMBER);
            return SetLanguage(languageNumber);
         }

        public static bool SetLanguage(int languageNumber)
        {
            try
            {
                // A neutral id gives a neutral culture, and CreateSpecificCulture turns it into a
                // region-specific one before it is applied.
                CultureInfo culture = new CultureInfo(languageNumber);
                CultureInfo info = CultureInfo.CreateSpecificCulture(culture.IetfLanguageTag);
                return SetLanguage(info.IetfLanguageTag);
            }
            catch
            {
                // Any failure while resolving the id retries with the default name, and that
                // call's result is returned.
                return SetLanguage(DEFAULT_LANGUAGE_NAME);
            }
        }

        public static CultureInfo GetCurrentCultureInfo()
         {
            try
            {
                int languageNumber = GetLanguageNumber(DEFAULT_LANGUAGE_NUMBER);
                CultureInfo culture = new CultureInfo(languageNumber);
                CultureInfo info = CultureInfo.CreateSpecificCulture(culture.IetfLanguageTag);
                return info;
            }
            catch
            {
                // On failure the thread's existing culture is returned unchanged.
                return Thread.CurrentThread.CurrentCulture;
            }
         }

    }
}
