/*
 * Forwards existence checks and subdirectory listing straight to System.IO.Directory behind
 * IDirectoryService, adding no logic of its own.
 */
using System.IO;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class DirectoryService : IDirectoryService
    {
        public bool Exists(string path)
        {
            return Directory.Exists(path);
        }

        public string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }
    }
}
