using System.Diagnostics;
using System.IO;

namespace XEP_Common
{
    /// <summary>
    /// Where the host application keeps its files and settings. Its programs are installed in the
    /// host's directory and carry the host's version, so both are read off this assembly.
    /// </summary>
    public static class ESADependencies
    {
        /// <summary>
        /// Root key of the host under HKEY_CURRENT_USER, with one subkey per display version.
        /// </summary>
        public const string c_esaRegKey = @"Software\ESA\";

        public static string GetCurrentExecutingDirectory()
        {
            return Path.GetDirectoryName(typeof(ESADependencies).Assembly.Location);
        }

        public static string GetEsaVersionFull()
        {
            return FileVersionInfo.GetVersionInfo(typeof(ESADependencies).Assembly.Location).FileVersion;
        }

        /// <summary>
        /// Major and minor version, e.g. "16.1".
        /// </summary>
        public static string GetEsaDisplayVersion()
        {
            var info = FileVersionInfo.GetVersionInfo(typeof(ESADependencies).Assembly.Location);
            return info.FileMajorPart + "." + info.FileMinorPart;
        }

        /// <summary>
        /// Ends with a backslash.
        /// </summary>
        public static string GetEsaRegKey()
        {
            return c_esaRegKey;
        }

        /// <summary>
        /// Key of the running version; ends with a backslash.
        /// </summary>
        public static string GetEsaRegKeyCurrentVersion()
        {
            return GetEsaRegKey() + GetEsaDisplayVersion() + @"\";
        }
    }
}
