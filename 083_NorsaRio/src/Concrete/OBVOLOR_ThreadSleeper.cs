using System;
using System.Threading;
using PrideLor.Exceptions;

namespace NorsaRio.Concrete;

/// <summary>
/// Threads Sleeping instement is not completely safe -> we can implement thread-sleeper instead
/// </summary>
public class OBVOLOR_ThreadSleeper
{
    #region Ctor

    /// <summary>
    /// Initializes a new instance: Interval = 20; MaxTicks = 250
    /// </summary>
    public OBVOLOR_ThreadSleeper() 
    {
        // Defaults give at most 250 ticks of 20 ms each, so one Sleep call waits roughly 5 seconds
        // before giving up.
        Interval = 20;
        MaxTicks = 250;
        Ticks = 0;
    }

    #endregion //Ctor

    #region Properties

    /// <summary>
    /// Quantum time -> 20ms
    /// </summary>
    public int Interval { private get; set; }

    /// <summary>
    /// End of sleeping -> Ticks greather than MaxTicks
    /// </summary>
    public int MaxTicks { private get; set; }

    /// <summary>
    /// Reached ticks 
    /// </summary>
    public int Ticks { get; private set; }

    #endregion //Properties

    #region IXEP_ThreadSleeper Members

    public void Sleep(Func<bool> waitCondition)
    {
        XEP_Exceptions.CheckNull<ArgumentNullException>(waitCondition);

        // Ticks restarts at zero on every call, so it reports the ticks of the latest Sleep only.
        Ticks = 0;
        // The condition is checked before each tick, so it returns at once if the condition is
        // already false; Ticks equal to MaxTicks afterwards means it timed out.
        while (waitCondition() && (Ticks < MaxTicks))
        {
            ++Ticks;
            Thread.Sleep(Interval);
        }
    }

    #endregion //IXEP_ThreadSleeper Members
}
