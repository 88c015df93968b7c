/*
 * Probes whether a file is locked by opening it for read and write while sharing both; an
 * IOException means locked.
 */
using System.IO;
using GarveNor.CodeContracts;

namespace DraneNia.Kernel.Common.Implementation.Extensions
{
    public static class FileInfoExtensions
    {
        public static bool IsFileLocked(this FileInfo file)
        {
            Guard.IsNotNull(file, nameof(file));
            // A missing file reports unlocked rather than throwing.
            if (!file.Exists) return false;

            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            }
            catch (IOException)
            {
                // Only IOException counts as locked; other exceptions, such as
                // UnauthorizedAccessException, pass to the caller.
                return true;
            }
            finally
            {
                stream?.Close();
            }

            return false;
        }
    }
}
