/*
 * Plain settings object with no behaviour. A new instance has every flag false and
 * MillisecondsTimeout at zero. Both message texts start as empty strings rather than null, so
 * readers can test them without null checks.
 */
namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// integration test switches read from the input json
    /// </summary>
    public class ApplicationIntegrationData
    {
        public bool IsIntegrationTest { get; set; }

        public bool IsStartDebuggerDuringMsgHandle { get; set; }

        public string TestMessage { get; set; } = string.Empty;

        public string ContextSwitchMsgVerification { get; set; } = string.Empty;

        public int MillisecondsTimeout { get; set; }

        public bool IsContextSwitch { get; set; }

        public bool IsContextSwitchShow { get; set; }

        public bool IsKillProcess { get; set; }

        public bool IsViewStateChangeNoPipeMsg { get; set; }
    }
}
