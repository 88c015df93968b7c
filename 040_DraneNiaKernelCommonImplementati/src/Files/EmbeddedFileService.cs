/*
 * Derived classes supply a source stream through CreateStream. CreateFile copies that stream to a
 * file at the given path, creating the directory first and overwriting any existing file, then
 * returns the path exactly as passed in.
 */
#region

using System.IO;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.Common.Contracts.Integration;

#endregion

namespace DraneNia.Kernel.Common.Implementation.Files
{
    public abstract class EmbeddedFileService : IEmbeddedFileService, INoIocResolve
    {
        public abstract Stream CreateStream();
        public string CreateFile(string path)
        {
            Guard.IsNotNullOrWhiteSpace(path, nameof(path));
            FileInfo fileInfo = new FileInfo(path);
            CheckDirectory(fileInfo);
            using (FileStream result = new FileStream(fileInfo.FullName, FileMode.Create, FileAccess.Write))
            {
                // FileMode.Create truncates an existing file, so old content never survives past
                // the copied length.
                CreateStream().CopyTo(result);
                return path;
            }
        }

        private static void CheckDirectory(FileInfo fileInfo)
        {
            // Creates the parent directory when it is missing.
            if (!Directory.Exists(fileInfo.DirectoryName)) Directory.CreateDirectory(fileInfo.DirectoryName);
        }
    }
}
