using System.IO;

namespace DraneNia.ThirdParty.SDK.Models.Communication
{
    /// <summary>
    /// The folder to watch and the name start and extension of the files to read from it.
    /// </summary>
    public sealed class FolderMonitorSettings
    {
        public FolderMonitorSettings(DirectoryInfo directoryInfo, string prefix, string extension)
        {
            DirectoryInfo = directoryInfo;
            Prefix = prefix;
            Extension = extension;
        }

        public DirectoryInfo DirectoryInfo { get; }

        public string Prefix { get; }

        public string Extension { get; }
    }
}
