using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorsaRio.Concrete.ThreadHelp;

/// <summary>
/// Implements interface for starting new action on a separate task
/// </summary>
public class OBVOLOR_OtherThreadRunner : Abstract.ThreadHelp.IXEP_OtherThreadRunner
{
    #region Ctor

    /// <summary>
    /// Ctor
    /// </summary>
    public OBVOLOR_OtherThreadRunner() 
    {
        Wait4TaskResult = false;
    }

    #endregion

    #region Properties

    public bool Wait4TaskResult { get; set; }

    #endregion

    #region IXEP_OtherThreadRunner Members

    /// <summary>
    /// Loader 
    /// </summary>
    /// <param name="action4Job"></param>
    /// <param name="timePeriod">Time period (in miliseconds) for waiting</param>
    public void RunActionOnOtherThread(Action action4Job, int timePeriod = 0)
    {
        // The token source is never cancelled here, so the token only gives a handle to wait on
        // for the delay.
        var source = new CancellationTokenSource();
        var token = source.Token;

        var task = CreateTask(token, action4Job, timePeriod);
        task.Start();
        // When Wait4TaskResult is false the call returns at once and any exception from the action
        // stays inside the task.
        if (Wait4TaskResult)
        {
            task.Wait();
        }
    }

    #endregion

    #region Helpers

    private Task CreateTask(CancellationToken token, Action action4Job, int timePeriod)
    {
        return new Task(() =>
        {
            if (timePeriod > 0)
            {
                // The wait always runs for the full timePeriod, because nothing signals the handle
                // early; zero or a negative value skips the delay.
                token.WaitHandle.WaitOne(timePeriod);
            }
            // A null action is allowed and simply makes the task do nothing after the delay.
            action4Job?.Invoke();
        }, token);
    }

    #endregion //Helpers
}
