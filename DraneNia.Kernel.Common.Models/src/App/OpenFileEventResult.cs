/*
 * Handler result fixed at construction; IsValid is computed and is false for a null, empty or
 * whitespace-only path.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class OpenFileEventResult : ApplicationCallBackResult
    {
        public OpenFileEventResult(string fileFullPath)
        {
            FileFullPath = fileFullPath;
        }

        public string FileFullPath { get; }

        public bool IsValid => !string.IsNullOrWhiteSpace(FileFullPath);
    }
}
