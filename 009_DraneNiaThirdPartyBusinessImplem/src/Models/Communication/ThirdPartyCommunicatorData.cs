/*
 * Run state for one third-party application: the input it was created with, which cannot be
 * replaced, plus a readiness flag and a Process handle that callers set after construction.
 */
using System.Diagnostics;
using DraneNia.ThirdParty.Business.Implementation.Models.Input;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Communication
{
    internal sealed class ThirdPartyCommunicatorData
    {
        public ThirdPartyCommunicatorData(ThirdPartyCommunicatorInput thirdPartyInput)
        {
            ThirdPartyInput = thirdPartyInput;
        }

        public ThirdPartyCommunicatorInput ThirdPartyInput { get; }

        public bool IsThirdPartyReady { get; set; }

        public Process ThirdPartyProcess { get; set; }
    }
}
