namespace DraneNia.ThirdParty.SDK.Models.Configuration
{
    /// <summary>
    /// The folders of one link, as seen by its client side (it reads ReadFolder and writes WriteFolder; the
    /// serving side swaps them), and the process id of the side that serves it.
    /// </summary>
    public sealed class ApiCommunicatorSettings
    {
        public ApiCommunicatorSettings(string readFolder, string writeFolder, string tempFolder, int communicatorProcessId)
        {
            ReadFolder = readFolder;
            WriteFolder = writeFolder;
            TempFolder = tempFolder;
            CommunicatorProcessId = communicatorProcessId;
        }

        public string ReadFolder { get; }

        public string WriteFolder { get; }

        public string TempFolder { get; }

        public int CommunicatorProcessId { get; }
    }
}
