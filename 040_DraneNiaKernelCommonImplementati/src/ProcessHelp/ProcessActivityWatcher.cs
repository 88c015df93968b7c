using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using DraneNia.Kernel.Common.Contracts.ProcessHelp;

namespace DraneNia.Kernel.Common.Implementation.ProcessHelp
{
    /// <summary>
    /// Polls the process list on a timer. On the first tick where no process has the stored id,
    /// the timer stops and the callback runs, once.
    /// </summary>
    internal sealed class ProcessActivityWatcher : IProcessActivityWatcher
    {
        private long processId = -1;
        private Action killProcessCallBack;
        private Timer timer;
        private int period;

        public void WatchProcess(long processId, Action killProcessCallBack, int timePeriod = 5000)
        {
            this.processId = processId;
            this.killProcessCallBack = killProcessCallBack;
            this.period = timePeriod;
            // A non-positive id keeps the settings but starts no timer, so the callback never
            // runs.
            if (processId <= 0)
            {
                return;
            }
            // The first check comes after one period, then one every period. The default 5000 ms
            // gives a check every five seconds.
            timer = new Timer(InternalCallBack, null, period, period);
        }

        private void InternalCallBack(object obj)
        {
            if (IsProcessActive())
            {
                return;
            }
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            killProcessCallBack();
        }

        private bool IsProcessActive()
        {
            if (Process.GetProcesses().FirstOrDefault(process => process.Id == processId) == null)
            {
                return false;
            }
            return true;
        }
    }
}
