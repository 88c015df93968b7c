using System;


namespace NorsaRio.Abstract.Activity;

/// <summary>
/// Interface for starting a watch - dog for killed windows
/// </summary>
public interface IXEP_ProcessActivityWatcher
{
    #region Interface

    /// <summary>
    /// Starts the watch dog for an observed process inside current application
    /// </summary>
    /// <param name="watchCallback4KilledProcess">Done if the process dies</param>
    void WatchProcess(long processID, Action watchCallback4KilledProcess, int timePeriod = 10000);

    #endregion //Interface
}
