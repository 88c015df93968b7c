namespace DraneNia.Kernel.Common.Models.App
{
    public class ApplicationUserAlertEventPayload : ApplicationPayload
    {
        public string Header { get; set; }

        public string Content { get; set; }

        /// <summary>
        /// text telling the user that a file is locked by another program
        /// </summary>
        public static string PrepareContentFileLock(string fileFullPath)
        {
            return $"File {fileFullPath} is used by another process. Close it and try again.";
        }
    }
}
