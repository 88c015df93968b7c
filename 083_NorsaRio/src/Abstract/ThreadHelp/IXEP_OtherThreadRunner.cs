using System;

namespace NorsaRio.Abstract.ThreadHelp;

/// <summary>
/// Defines new task that will be run on seperate/other thread
/// </summary>
public interface IXEP_OtherThreadRunner
{
    #region Interface

    /// <summary>
    /// Whether to wait until the started task finishes.
    /// </summary>
    bool Wait4TaskResult { set; }

    /// <summary>
    /// Handles actions in other - treads
    /// </summary>
    /// <param name="action4Job">The action4 job.</param>
    /// <param name="timePeriod">Time period (in miliseconds) to wait before running the action</param>
    void RunActionOnOtherThread(Action action4Job, int timePeriod = 0);

   #endregion //Interface
}
