/*
 * Checks by path whether a file is locked, delegating to the FileInfo extension, which reports
 * missing files as unlocked.
 */
using System.IO;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.Common.Implementation.Extensions;

namespace DraneNia.Kernel.Common.Implementation.Files
{
    internal sealed class FileInfoService : IFileInfoService
    {
        public bool IsFileLocked(string fileFullPath)
        {
            var fileInfo = new FileInfo(fileFullPath);
            return fileInfo.IsFileLocked();
        }
    }
}
