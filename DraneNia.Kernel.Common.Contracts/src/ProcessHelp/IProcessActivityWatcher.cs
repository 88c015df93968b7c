/*
 * Watches a process by its id, taking a kill callback and a period that defaults to 5000.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.ProcessHelp
{
    public interface IProcessActivityWatcher
    {
        void WatchProcess(long processId, Action killProcessCallBack, int timePeriod = 5000);
    }
}
