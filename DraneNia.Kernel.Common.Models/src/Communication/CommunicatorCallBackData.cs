using System;
using System.Threading.Tasks;

namespace DraneNia.Kernel.Common.Models.Communication
{
    /// <summary>
    /// callback run for one pipe message; it gets the message and returns an answer
    /// </summary>
    public class CommunicatorCallBackData
    {
        public CommunicatorCallBackData(Func<string, string> callBack)
        {
            CallBack = callBack;
        }

        public CommunicatorCallBackData(Func<string, Task<string>> callBackAsync)
        {
            CallBackAsync = callBackAsync;
        }

        public Func<string, string> CallBack { get; }

        public Func<string, Task<string>> CallBackAsync { get; }
    }
}
