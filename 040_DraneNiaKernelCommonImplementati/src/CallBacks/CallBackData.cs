using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DraneNia.Kernel.Common.Models.App;

namespace DraneNia.Kernel.Common.Implementation.CallBacks
{
    /// <summary>
    /// holds callback
    /// </summary>
    internal class CallBackData
    {
        /// <summary>
        /// sync action
        /// </summary>
        public Func<ApplicationPayload, ApplicationCallBackResult> SyncAction { get; set; }

        /// <summary>
        /// async action
        /// </summary>
        public Func<ApplicationPayload, Task> AsyncAction { get; set; }
    }
}
