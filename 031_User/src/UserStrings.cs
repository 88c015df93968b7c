/*
 * Gives a default settings path and lookups for calculation names and localised messages,
 * returning null or a fixed text instead of throwing.
 */
using System;
using System.Text;
using Equations4;
using System.IO;

namespace User
{
    internal static class  SF      //Specific files and folders
    {
        public static string DefaultProjectSettingsFile = Constants.UserDataFolder + "DefaultProjectProperties.xml";

        public static string GetCalcName(string CLC, string LangCode)
        {
            try
            {
                if (File.Exists(CLC)) return (new Equations4.THeader(CLC)).GetCalcName(LangCode);
                else return null;
            }
            catch
            {
                return null;
            }
        }
    }

    public static class SM        //Specific strings
    {
        public static string Get(string Key) 
        {
            try
            {
                // GetString yields null for an unknown key, so Replace throws and the catch
                // returns NotFound; a literal backslash-n becomes a real newline.
                return Strings.Messages.ResourceManager.GetString(Key).Replace(@"\n", "\n");
            }
            catch
            {
                return NotFound;
            }
        }

        public static string NotFound = "Identifier not found";
    }
}
