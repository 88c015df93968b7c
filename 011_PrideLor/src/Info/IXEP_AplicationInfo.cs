/*
 * Contract for application-wide state. Callbacks are registered under a name and run by that name.
 * Read-only flags describe how the process is running. Named operations can be activated,
 * deactivated and queried.
 */
using System;

namespace PrideLor.Info
{
    public interface IXEP_AplicationInfo
    {
        void RegisterAppCallback(string actionName, params Action[] callBacks);

        void RunAppCallback(string actionName);

        bool IsDebugRun { get; }

        bool IsConsoleRun { get; }

        bool IsUnitTest { get; }
        bool IsBusy { get; }
        bool IsApplicationPreStart { set; get; }

        string OperationType { get; }

        bool IsOperationActive(string operationName);
        void DeActivateOperation(string operationName);
        void ActivateOperation(string operationName);
    }
}
