/*
 * Maps a numeric locale id to short upper-case language codes. A small static table gives fixed
 * codes for a few ids, and any id not in it falls back to the upper-cased CultureInfo name, or to
 * an empty string when the id can't be resolved. The what's-new lookup skips the table: it builds
 * a resource key from the culture name and scans the current UI culture's resource set for it,
 * falling back to "EN".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Resources;

namespace XEP_LanguageInitializer
{
    public class LanguageDefinitions
    {

        /// <summary>
        /// One table entry; RcNexCode repeats EsaCode unless a third argument was given, so only
        /// entries whose codes differ need it.
        /// </summary>
        private class Language
        {
            public Language(int lcid, string esaCode, string rcNexCode = "")
            {
                LCID = lcid;
                EsaCode = esaCode;
                RcNexCode = rcNexCode;
            }

            public int LCID { get; private set; }
            public string EsaCode { get; private set; }
            private string m_RcNexCode = String.Empty;
            public string RcNexCode
            {
                // An empty stored value means "same as EsaCode": (0x05, "CZ") yields "CZ" for both
                // codes, while (0x09, "UK", "US") yields "US".
                get { return String.Empty == m_RcNexCode ? EsaCode : m_RcNexCode; }
                private set { m_RcNexCode = value; }
            }
        }

        const string c_DefaultCodeName = "EN";

        /// <summary>
        /// Both lookups take the first entry with a matching id, so a duplicate id would never be
        /// reached.
        /// </summary>
        private static readonly List<Language> s_Languages = new List<Language>()
        {
            new Language(0x02, "BL"),
            new Language(0x05, "CZ"),
            new Language(0x07, "GR"),
            new Language(0x09, "UK", "US"),
            new Language(0x16, "PR"),
            new Language(0x1a, "CR"),
        };

        public static String GetEsaCodeName(int lcid)
        {
            Language found = s_Languages.FirstOrDefault(q => q.LCID == lcid);
            if (found != null)
            {
                return found.EsaCode;
            }

            // Ids outside the table get the full upper-cased culture name, which can carry a
            // hyphenated region part rather than a two-letter code.
            return GetCodeName(lcid);
        }

        public static String GetCodeName(int lcid)
        {
            CultureInfo info;
            // The CultureInfo constructor throws for unknown or unsupported ids, and the catch
            // turns any such failure into an empty string.
            try
            {
                info = new CultureInfo(lcid);
                if (info == null)
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
            // The invariant culture's name is empty, so it also yields an empty string.
            return info.Name.ToUpper();
        }

        public static string GetCodeNameForWhatsNew(int lcid)
        {
            // The culture name is used here, not the table code, so the resource keys must use
            // culture names.
            String lang = GetCodeName(lcid);
            if (String.IsNullOrEmpty(lang))
            {
                lang = c_DefaultCodeName;
            }
            // The last argument lets the lookup fall back to parent cultures when the UI culture
            // has no resources of its own.
            ResourceSet resources = Resource.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
            String key = Resource.LangWhatsNew_MainString + lang;
            var enumerator = resources.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Entries come back boxed as objects, so anything that isn't a DictionaryEntry is
                // skipped rather than cast.
                var current = enumerator.Current as System.Collections.DictionaryEntry?;
                if (current.HasValue)
                {
                    if (current.Value.Key.ToString() == key)
                    {
                        return current.Value.Value.ToString();
                    }
                }
            }
            // With no matching key, the default code is returned instead of the culture name.
            return c_DefaultCodeName;
        }

        public static string GetRcNexCodeName(int lcid)
        {
            Language found = s_Languages.FirstOrDefault(q => q.LCID == lcid);
            if (found != null)
            {
                return found.RcNexCode;
            }

            return GetCodeName(lcid);
        }
    }
}
