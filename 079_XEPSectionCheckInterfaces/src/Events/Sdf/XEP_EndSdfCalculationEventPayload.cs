using System;

namespace XEP_SectionCheckInterfaces.Events.Sdf
{
    /// <summary>
    /// Payload sent when a calculation ends, whether finished, cancelled or failed.
    /// </summary>
    public class XEP_EndSdfCalculationEventPayload
    {
        /// <summary>
        /// Calculation was started, but cancled.
        /// </summary>
        public bool CancledCalc { get; set; }
        /// <summary>
        /// Exception reeference. Null if no exception was cactched in calculation thread.
        /// </summary>
        public Exception CatchedException { get; set; }
    }
}
