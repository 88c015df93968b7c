/*
 * Polls on a System.Timers.Timer whether one process ID is still running; once it is not, the
 * timer is stopped and a callback is invoked. MonitorProcess stores the ID and the callback and
 * starts the timer. The Elapsed handler runs on a thread-pool thread and asks IProcessService
 * about the process. Dispose stops and releases the timer if one was created.
 */
using System;
using System.Timers;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class ProcessMonitorService : IProcessMonitorService
    {
        private readonly IProcessService processService;
        private readonly IApiLogger apiLogger;
        private Action monitoredProcessNoLongerRunningCallback;
        private Timer monitoringTimer;
        private int processIdToMonitor = -1;

        public ProcessMonitorService(IProcessService processService, IApiLogger apiLogger)
        {
            this.processService = processService;
            this.apiLogger = apiLogger;
        }

        public void MonitorProcess(int processId, Action monitoredProcessNoLongerRunningCallback, int pollingIntervalInMilliseconds)
        {
            // A negative ID only logs an error: no timer is created, so Dispose later has nothing
            // to release.
            if (processId < 0)
            {
                apiLogger.Error($"Process ID to monitor is invalid ({processId}), will not be monitoring this process.");
                return;
            }
            
            apiLogger.Info($"Start monitor of process {processId} every {pollingIntervalInMilliseconds}ms");

            processIdToMonitor = processId;
            this.monitoredProcessNoLongerRunningCallback = monitoredProcessNoLongerRunningCallback;
            // An interval of 500, for example, checks the process about twice a second until it
            // exits.
            this.monitoringTimer = new Timer(pollingIntervalInMilliseconds);
            this.monitoringTimer.Elapsed += MonitoringTimerOnElapsed;
            this.monitoringTimer.Start();
        }

        private void MonitoringTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            if (IsProcessRunning(processIdToMonitor))
            {
                return;
            }
            
            apiLogger.Info("Monitored process is no longer running. Triggering callback now.");
            
            this.monitoringTimer.Elapsed -= MonitoringTimerOnElapsed;
            this.monitoringTimer.Stop();
            
            // The callback runs on the timer's thread-pool thread, not on the thread that called
            // MonitorProcess.
            this.monitoredProcessNoLongerRunningCallback();
        }

        private bool IsProcessRunning(int processId)
        {
            // -1 processId is a way to say monitor is not set.
            return processId != -1 && processService.IsProcessExecuting(processId);
        }

        public void Dispose()
        {
            if (monitoringTimer == null)
            {
                return;
            }

            monitoringTimer.Stop();
            monitoringTimer.Elapsed -= MonitoringTimerOnElapsed;
            monitoringTimer.Dispose();
        }
    }
}
