using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Application = System.Windows.Application;


namespace NorsaRio.Concrete.Activity;

/// <summary>
/// Watchdog to check if an other process (dependency) is alive - if not - > set IsBackground - > application leaves in the background
/// </summary>
public class OBVOLOR_ProcessActivityWatcher : Abstract.Activity.IXEP_ProcessActivityWatcher
{
    //syncronization callback
    private Action<object>? m_internalCallBack;
    /// <summary>
    /// A null user callback means a dead process is found but no action is taken.
    /// </summary>
    private Action? m_userCallBack;

    /// <summary>
    /// The observed process ID
    /// </summary>
    private long m_processID;

    //holds the timer
    private System.Threading.Timer? m_refreshTimer;
    private int m_timePeriod;

    public OBVOLOR_ProcessActivityWatcher()
    {
        // -1 marks that no process is being watched yet, and IsProcessActive then reports false.
        m_processID = -1;
        // The default period is 10 seconds, the same as the WatchProcess default.
        m_timePeriod = 10000;
    }

    #region IXEP_ProcessActivityWatcher Members

    /// <summary>
    /// Starts the watchdog for an observed process inside current application
    /// </summary>
    /// <param name="watchCallback4KilledProcess">Done if the process dies</param>
    public void WatchProcess(long processID, Action watchCallback4KilledProcess, int timePeriod = 10000)
    {
        m_processID = processID;

        m_userCallBack = watchCallback4KilledProcess;
        m_internalCallBack = InternalCallBack;

        m_timePeriod = timePeriod;
        // The first check happens one full period after the start and then repeats; calling this
        // again creates a new timer without disposing the earlier one.
        m_refreshTimer = new System.Threading.Timer(m_internalCallBack!.Invoke, null, m_timePeriod, m_timePeriod);
    }

    #endregion //IXEP_ProcessActivityWatcher Members

    private bool IsProcessActive()
    {
        //check if managed properly
        if ((m_refreshTimer == null) || (m_processID == -1))
        {
            // With no timer or no process ID the process counts as inactive, so the user callback
            // fires.
            return false;
        }

        // This lists every process on each tick; the Process objects it returns are not disposed.
        var activeProcess = Process.GetProcesses().Where(q => q.Id == m_processID).FirstOrDefault();
        return activeProcess != null;
    }

    //-----------------------------------------------------------
    // ReSharper disable UnusedParameter.Local
    private void InternalCallBack(object? obj)
    {
        //check if process is alive
        if (IsProcessActive())
        {
            // The timer is stopped once the process dies, so the callback runs only once.
            return;
        }

        m_refreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);

        if ((Application.Current != null) && (Application.Current.Dispatcher != null) && (m_userCallBack != null))
        {
            // The timer runs on a thread-pool thread, so in WPF the callback is sent to the UI
            // thread and blocks until it finishes.
            Application.Current.Dispatcher.Invoke(m_userCallBack);
        }

        // console subscribing
        if ((Application.Current == null) && (m_userCallBack != null))
        {
            // Without a WPF application the callback runs directly on the timer's thread.
            m_userCallBack.Invoke();
        }
    }

    //-----------------------------------------------------------

    // ReSharper restore UnusedParameter.Local
}
