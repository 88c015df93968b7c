/*
 * Handler result whose IsValid is stored as set, not derived from the path as in
 * OpenFileEventResult.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    public class SaveFileEventResult : ApplicationCallBackResult
    {
        public string FileFullPath { get; set; }

        public bool IsValid { get; set; }
    }
}
