/*
 * Names a shared file by working directory and file name; both start null.
 */
namespace DraneNia.Kernel.Common.Models.Communication
{
    public class FileShareCommunicationData
    {
        public string WorkingDirectoryFullPath { get; set; }

        public string FileName { get; set; }
    }
}
