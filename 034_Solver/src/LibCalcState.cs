/*
 * Calculation states; LibWorker records Exception here when the calculation throws.
 */
using System;

namespace Solver
{
    public enum LibCalcState
    {
        End,
        Calculating,
        Canceled,
        Pause,
        CompleteIteration,
        ShowDataTableNonlinear,
        Exception,
        CompleteTimeIteration,
    }
}
