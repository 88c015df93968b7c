/*
 * Contract typed by the input json a host hands to its child and the output json it reads back.
 * The new() constraints let an implementation create empty instances of either type. The start,
 * wait and read calls all return the output object.
 */
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.Integration;

namespace DraneNia.Kernel.Common.Contracts.Integration
{
    /// <summary>
    /// drives a child application: start, switch, messages, stop
    /// </summary>
    public interface IProcessIntegratorServiceEasy<TSingleton, TInput, TOutput>
        where TInput : ApplicationInputJsonBase, new()
        where TOutput : ApplicationOutputJsonBase, new()
    {
        TInput ApplicationInput { get; set; }

        TOutput Start();

        TOutput StartSwitchWait();

        TOutput StartSwitchShow();

        TOutput StartSwitchShowWait();

        TOutput WaitForMessageWithContextSwitch(UserWaitAction userAction);

        TOutput GetOutputData();

        bool WriteMessage(string outString);

        bool WriteProgress(string progressMsg);

        bool IsExecutingProcessWorking();

        void Stop();
    }
}
