/*
 * Declares a check of whether a file, given by full path, is locked.
 */
namespace DraneNia.Kernel.Common.Contracts.Files
{
    public interface IFileInfoService
    {
        bool IsFileLocked(string fileFullPath);
    }
}
