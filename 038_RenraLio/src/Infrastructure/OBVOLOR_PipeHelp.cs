using System;
using System.IO.Pipes;

namespace RenraLio.Infrastructure
{
    /// <summary>
    /// Wire format is "&lt;code&gt;$&lt;header&gt;NAME:value&amp;NAME:value&lt;--". Parsing splits
    /// on "&amp;" and ":" and strips "$", the headers and "&lt;--" everywhere. None of these may
    /// appear inside a value, or it will be cut or lost.
    /// </summary>
    public static class OBVOLOR_PipeHelp
    {

        /// <summary>
        /// End of the message code , example $<br />
        /// </summary>
        public const string c_pipeMessageCodeEnd = "$";

        /// <summary>
        /// The command result percentage and master task name is given here !<br />
        /// </summary>
        public const string c_pipeProgressMessage = "OBVOLOR_PROGRESS->";

        /// <summary>
        /// The command attribute value<br />
        /// </summary>
        public const string c_pipeAttValue = ":";

        /// <summary>
        /// The attribute divider" => &" <br />
        /// </summary>
        public const string c_pipeAttDivider = "&";

        /// <summary>
        /// The command result percentage name is "PERCENTAGE"<br />
        /// </summary>
        public const string c_pipePercentageAtt = "PERCENTAGE";

        /// <summary>
        /// The command type name is "COMMAND"<br />
        /// </summary>
        public const string c_pipeCommandTypeAtt = "COMMAND";

        /// <summary>
        /// The command message name is "MESSAGE"<br />
        /// </summary>
        public const string c_pipeMessageAtt = "MESSAGE";

        /// <summary>
        /// Instead of this value in the command result sent from child => <br />
        /// this is an info !
        /// </summary>
        public const string c_pipeInfoMessage = "OBVOLOR_INFO->";

        /// <summary>
        /// Instead of this value in the command result sent from child => <br />
        /// this is an info !
        /// </summary>
        public const string c_pipeInfoMessageCalcStarted = "CalculationStarted";

        /// <summary>
        /// Instead of this value in the command result sent from child => <br />
        /// this is an info !
        /// </summary>
        public const string c_pipeInfoMessageCalcEnded = "CalculationEnded";

        /// <summary>
        /// The end of the command result message is "<--"
        /// </summary>
        public const string c_pipeMessageEnd = "<--";

        /// <summary>
        /// Pipes keep each write a message on Windows; where the platform has byte pipes only,
        /// they are byte streams.
        /// </summary>
        public static PipeTransmissionMode TransmissionMode =>
            Environment.OSVersion.Platform == PlatformID.Win32NT ? PipeTransmissionMode.Message : PipeTransmissionMode.Byte;

        /// <summary>
        /// Waits until the other end has read everything written, where the platform can tell.
        /// </summary>
        public static void WaitForPipeDrain(PipeStream pipe)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                pipe.WaitForPipeDrain();
            }
        }
    }
}
