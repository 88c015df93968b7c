/*
 * State a child reports to its host. Each enum starts at its first member: Unknown, Unknown and
 * NotInitilized. ProcessId starts at zero and IsModelOk at false, while the text fields begin as
 * empty strings rather than null.
 */
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Models.AppInOut
{
    /// <summary>
    /// output json that a child application writes for its host
    /// </summary>
    public class ApplicationOutputJsonBase
    {
        public int ProcessId { get; set; }

        public ApplicationState ApplicationState { get; set; }

        public ApplicationViewState ApplicationViewState { get; set; }

        public ApplicationFrameWork ApplicationFrameWork { get; set; }

        public string Info { get; set; } = string.Empty;

        public string WorkingDirectory { get; set; } = string.Empty;

        public string ModelFullPath { get; set; } = string.Empty;

        public bool IsModelOk { get; set; }
    }
}
