using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Models.AppInOut
{
    /// <summary>
    /// input json that a host writes for a child application
    /// </summary>
    public class ApplicationInputJsonBase : ApplicationInputBase
    {
        public string ApplicationName { get; set; } = string.Empty;

        public string ApplicationDirectory { get; set; } = string.Empty;

        public string WorkingDirectoryShared { get; set; } = string.Empty;

        public string InputFileName { get; set; } = "input.json";

        public string OutputFileName { get; set; } = "output.json";

        public string ApplicationSharedDataFileName { get; set; } = "shared.json";

        public string ConnectionKey { get; set; } = string.Empty;

        /// <summary>
        /// a child started by a host connects to the host's pipe; without a ConnectionKey nothing connects
        /// </summary>
        public bool IsStartPipeClient { get; set; } = true;

        public int ParentProcessId { get; set; } = -1;

        public bool IsShowInTaskBar { get; set; } = true;

        public bool CanUserClose { get; set; } = true;

        public ApplicationIntegrationData Integration { get; set; } = new ApplicationIntegrationData();
    }
}
